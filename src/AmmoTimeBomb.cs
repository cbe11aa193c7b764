using UnityEngine;

/// <summary>
/// Set once the ammo dump's bomb goes off.
/// </summary>
public class AmmoTimeBomb : MonoBehaviour
{
	public static bool blow = false;

	public void Main()
	{
	}
}
