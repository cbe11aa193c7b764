using UnityEngine;

/// <summary>
/// Set when the earthquake brings the pillars down.
/// </summary>
public class PillarFall : MonoBehaviour
{
	public static bool fall = false;

	public void Main()
	{
	}
}
