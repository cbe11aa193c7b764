using UnityEngine;

/// <summary>
/// Whether the tank shoots; set once the player takes the rocket pickup.
/// </summary>
public class SmoothTankFollow : MonoBehaviour
{
	public static bool CanShoot = false;

	public void Main()
	{
	}
}
