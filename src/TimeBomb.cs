using UnityEngine;

/// <summary>
/// Set once the satellite's time bomb goes off.
/// </summary>
public class TimeBomb : MonoBehaviour
{
	public static bool blow = false;

	public void Main()
	{
	}
}
