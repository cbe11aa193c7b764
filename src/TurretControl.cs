using UnityEngine;

/// <summary>
/// Whether the turret may shoot; the elevator stops it during a ride.
/// </summary>
public class TurretControl : MonoBehaviour
{
	public static bool canShoot = false;

	public void Main()
	{
	}
}
