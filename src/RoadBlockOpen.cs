/*
 * When an object tagged Player enters this trigger, RBBar and RBCube are moved to fixed world
 * positions and rotations. Awake finds those two scene objects once.
 */
using UnityEngine;

public class RoadBlockOpen : MonoBehaviour
{
	public Transform bar;
	public Transform cube;

	public RoadBlockOpen()
	{
	}

	public void Awake()
	{
		this.bar = GameObject.Find("RBBar").transform;
		this.cube = GameObject.Find("RBCube").transform;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// These are hard-coded world coordinates, so they must be changed if the barrier moves
			// in the scene.
			this.bar.transform.position = new Vector3(163.7261f, 29.64557f, 1644.763f);
			this.bar.transform.eulerAngles = new Vector3(292.7805f, 270.4604f, 5.291958f);
			this.cube.transform.position = new Vector3(169.2145f, 16.57679f, 1644.719f);
			this.cube.transform.eulerAngles = new Vector3(337.2195f, 90.46046f, 180f);
		}
	}

	public void Main()
	{
	}
}
