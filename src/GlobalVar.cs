using UnityEngine;

/// <summary>
/// Values shared across the level's scripts.
/// </summary>
public class GlobalVar : MonoBehaviour
{
	// Counted up by each yellow cavern button; CavernButtons resets it when the scene loads.
	public static int cavernButtonCount = 0;

	// True so that a level with no briefing can be driven at once; a briefing lowers it until Ok.
	public static bool canMove = true;

	// Howitzers still standing; HowitzerFire only shells while this is above zero.
	public static int howitzerCount = 1;

	public void Main()
	{
	}
}
