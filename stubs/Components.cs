// Stand-in for the Unity engine (not Unity's code): the built-in components, contacts and script base
// classes that the game's scripts use. Nothing is rendered or heard; each part keeps its state.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now; the host resumes it in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

		public static void print(object message) => Debug.Log(message);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		internal Vector3 force;

		/// <summary>Taken into the velocity at the next physics step (unit mass).</summary>
		public void AddForce(Vector3 force) => this.force += force;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class CharacterController : Collider
	{
		/// <summary>Moves by speed over this frame's time; nothing blocks it here.</summary>
		public void SimpleMove(Vector3 speed) => transform.position += speed * Time.deltaTime;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Light : Behaviour
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		/// <summary>How many times Play was called, for the host to read.</summary>
		public int plays { get; private set; }

		public void Play()
		{
			isPlaying = true;
			plays++;
		}

		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class Texture2D : Object
	{
	}

	/// <summary>What the host hands to OnCollisionEnter: the other object.</summary>
	public class Collision
	{
		public Collision(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
	}

	/// <summary>What the host hands to OnControllerColliderHit: the object that the controller hit.</summary>
	public class ControllerColliderHit
	{
		public ControllerColliderHit(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) => type = requiredComponent;
	}

	public enum PrimitiveType { Cube }

	public enum Space { World, Self }

	public enum KeyCode { Space, Escape, X, Z }
}
