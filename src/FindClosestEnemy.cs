using UnityEngine;

/// <summary>
/// Whether the tank may shoot at the closest enemy; cleared once it reaches the escape portal.
/// </summary>
public class FindClosestEnemy : MonoBehaviour
{
	public static bool CanShoot = true;

	public void Main()
	{
	}
}
