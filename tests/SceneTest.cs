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

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component =>
		Make(name, tag, typeof(T)).GetComponent<T>();

	protected static Transform Prefab(string name, string tag = "Untagged", params Type[] components)
	{
		GameObject prefab = Host.Prefab(name, components);
		prefab.tag = tag;
		return prefab.transform;
	}

	protected static void Play(float seconds, float frame = 0.02f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += frame)
			Host.Frame(frame);
	}

	/// <summary>The other object enters this trigger (OnTriggerEnter), as the host delivers contacts.</summary>
	protected static void Touch(Component trigger, GameObject other) =>
		trigger.gameObject.SendMessage("OnTriggerEnter", other.collider);

	protected static void Hit(Component target, GameObject other) =>
		target.gameObject.SendMessage("OnCollisionEnter", new Collision(other));

	protected static int Count(string name) => Array.FindAll(UnityEngine.Object.FindObjectsOfType(typeof(Transform)), t => t.name == name).Length;
}
