using System;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time 0, with the scripts' shared values at their level-start state.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Host.Reset();
		Score.score = Score.lvlScore = Score.lvlStartPoints = 0;
		Score.show = true;
		ExplodeOnImpact.dead = ExplodeOnImpact.IsDone = false;
		GlobalVar.canMove = true;
	}

	protected static GameObject Make(string name, string tag, params Type[] components) =>
		new GameObject(name, components) { tag = tag };

	protected static T Add<T>(string name, string tag = "Untagged", params Type[] others) where T : Component =>
		Make(name, tag, others).AddComponent(typeof(T)) as T;

	protected static Transform Prefab(string name, string tag = "Untagged", params Type[] components)
	{
		GameObject prefab = Host.Prefab(name, components);
		prefab.tag = tag;
		return prefab.transform;
	}

	protected static GameObject Player() => Make("Engine", "Player", typeof(Collider), typeof(AudioSource), typeof(Light));

	protected static void Play(float seconds, float frame = 0.02f)
	{
		for (int i = (int)Math.Round(seconds / frame); i > 0; i--)
			Host.Frame(frame);
	}

	/// <summary>The other object enters this trigger (OnTriggerEnter), as the host delivers contacts.</summary>
	protected static void Touch(Component trigger, GameObject other) =>
		trigger.gameObject.SendMessage("OnTriggerEnter", other.collider);

	protected static void Hit(Component target, GameObject other) =>
		target.gameObject.SendMessage("OnCollisionEnter", new Collision(other));

	protected static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, was {actual}");

	/// <summary>How many objects of that name are in the scene.</summary>
	protected static int Count(string name) =>
		Array.FindAll((Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.gameObject.name == name).Length;

	/// <summary>Clicks the button with that text in the next frame, and plays the frame.</summary>
	protected static void Click(string text)
	{
		GUI.Click(text);
		Host.Frame();
	}
}
