// Stand-in for the Unity engine (not Unity's code): the host's part. It wakes, starts and updates the
// scripts frame by frame, runs coroutines, removes destroyed objects and loads levels, and keeps the
// time, input and application state that the scripts read. Contacts come from the host program
// through GameObject.SendMessage, since there is no physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static int? levelToLoad;

		// Game time is kept in double; this slack stops float sums of frame lengths from missing a due time.
		const double Slack = 1e-6;

		/// <summary>Empties the scene and sets time, input, GUI and application state back to a fresh start.</summary>
		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			levelToLoad = null;
			Time.now = 0;
			Time.frameCount = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.down.Clear();
			Input.axes.Clear();
			GUI.shown.Clear();
			GUI.clicks.Clear();
			Application.calls.Clear();
			Application.loadedLevel = 0;
			RenderSettings.fog = false;
			RenderSettings.fogColor = RenderSettings.ambientLight = new Color { r = 0.2f, g = 0.2f, b = 0.2f, a = 1 };
		}

		/// <summary>An object kept out of the scene, to be cloned by Instantiate: not found and not run.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			var prefab = new GameObject(name, components);
			scene.Remove(prefab);
			return prefab;
		}

		/// <summary>Plays one frame of the given length in real seconds.</summary>
		public static void Frame(float seconds = 0.02f)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			foreach (GameObject g in scene.ToList())
				if (!g.woken)
					Wake(g);
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				foreach (Rigidbody body in scene.SelectMany(g => g.components).OfType<Rigidbody>())
					if (!body.isKinematic)
					{
						body.velocity += body.force * Time.deltaTime;
						body.force = Vector3.zero;
						body.transform.position += body.velocity * Time.deltaTime;
					}
			}
			Send("Update");
			foreach (Routine r in routines.ToList())
				if (r.owner == null)
					routines.Remove(r);
				else if (r.frame < Time.frameCount && Time.now + Slack >= r.wake)
					Step(r);
			Send("LateUpdate");
			GUI.shown.Clear();
			Send("OnGUI");
			GUI.clicks.Clear();
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (var d in doomed.ToList())
				if (d.at <= Time.now + Slack)
				{
					doomed.Remove(d);
					Remove(d.obj);
				}
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				foreach (GameObject g in scene.ToList())
					if (!g.kept)
						Remove(g);
				Application.loadedLevel = level;
			}
			Input.down.Clear();
		}

		static void Remove(Object o)
		{
			if (o.destroyed)
				return;
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			var g = (GameObject)o;
			scene.Remove(g);
			foreach (Component part in g.components)
				part.destroyed = true;
			foreach (Transform child in g.transform.children.ToList())
				Remove(child.gameObject);
		}

		internal static void Wake(GameObject g)
		{
			g.woken = true;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				Wake(b);
		}

		/// <summary>Awake, then Main (UnityScript's top-level code).</summary>
		internal static void Wake(MonoBehaviour b)
		{
			Call(b, "Awake");
			Call(b, "Main");
		}

		static List<MonoBehaviour> Behaviours() => scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.started)
					Call(b, message);
		}

		/// <summary>Calls a message by name, with or without its argument; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Call(MonoBehaviour b, string message, object argument = null)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
			if (method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine)
				Run(b, routine);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>Runs to the next yield: null waits a frame, WaitForSeconds that much game time.</summary>
		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = Time.frameCount;
			r.wake = Time.now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double wake;
		}
	}

	public static class Time
	{
		internal static double now;
		internal static int frameCount;

		public static float timeScale = 1;
		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
	}

	/// <summary>Keys and axes as the host sets them.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) => held.Contains(key) || down.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		/// <summary>Host: the key goes down for the next frame only.</summary>
		public static void Press(KeyCode key) => down.Add(key);

		/// <summary>Host: the key stays held until released.</summary>
		public static void Hold(KeyCode key, bool held = true)
		{
			if (held)
				Input.held.Add(key);
			else
				Input.held.Remove(key);
		}

		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }

		/// <summary>What was asked of the browser, page or renderer, in order, for the host to read.</summary>
		public static readonly List<string> calls = new List<string>();

		/// <summary>Loads at the frame's end: every object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadLevel(int index) => Host.levelToLoad = index;

		public static void OpenURL(string url) => calls.Add("OpenURL " + url);
		public static void ExternalCall(string functionName, params object[] args) => calls.Add(functionName + "(" + string.Join(", ", args) + ")");
		public static void ExternalEval(string script) => calls.Add("ExternalEval " + script);
		public static void CaptureScreenshot(string filename) => calls.Add("CaptureScreenshot " + filename);
	}
}
