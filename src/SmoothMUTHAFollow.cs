using UnityEngine;

/// <summary>
/// Whether the boss follows its target; MUTHA_AI halts while it is cleared.
/// </summary>
public class SmoothMUTHAFollow : MonoBehaviour
{
	public static bool CanShoot = true;

	public void Main()
	{
	}
}
