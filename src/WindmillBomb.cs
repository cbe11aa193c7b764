using UnityEngine;

/// <summary>
/// Set once the windmill's bomb goes off.
/// </summary>
public class WindmillBomb : MonoBehaviour
{
	public static bool blow = false;

	public void Main()
	{
	}
}
