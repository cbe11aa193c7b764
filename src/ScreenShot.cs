/*
 * Clicking this object's collider saves a screenshot named Screenshot.png.
 */
using UnityEngine;

public class ScreenShot : MonoBehaviour
{
	public ScreenShot()
	{
	}

	public void OnMouseDown()
	{
		Application.CaptureScreenshot ("Screenshot.png");
	}

	public void Main()
	{
	}
}
