/*
 * Spins its object one degree about z each frame, so the spin rate follows the frame rate.
 */
using UnityEngine;

public class RadarSpin : MonoBehaviour
{
	public RadarSpin()
	{
	}

	public void Update()
	{
		this.transform.Rotate(0, 0, 1);
	}

	public void Main()
	{
	}
}
