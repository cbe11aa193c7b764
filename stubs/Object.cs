// Stand-in for the Unity engine (not Unity's code): the scene's objects, components and transforms,
// with only the members that the game's scripts call, plus what the host (Host.cs) needs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Gone(Object o) => (object)o == null || o.destroyed;

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Gone(o);

		internal static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

		/// <summary>Removes the object at the end of the frame, or t seconds of game time later.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if ((object)obj != null)
				Host.doomed.Add((obj, Time.now + t));
		}

		public static void DontDestroyOnLoad(Object target) => GameObjectOf(target).kept = true;

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Host.scene.SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			Array.Copy(found, typed, found.Length);
			return (Object[])typed;
		}

		/// <summary>Clones the original's object with its components at the given place and wakes it.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = GameObjectOf(original);
			var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// Only this object's components are copied, as shallow member-wise clones; its child
			// objects are not. Unity copies the whole hierarchy.
			foreach (Component c in source.components.Skip(1))
				clone.Attach(c.CloneFor(clone));
			Host.Wake(clone);
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool woken, kept;

		public string tag { get; set; } = "Untagged";

		/// <summary>A new object joins the scene and is woken at the next frame's start.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Attach(new Transform());
			Host.scene.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (woken && c is MonoBehaviour b)
				Host.Wake(b);
			return c;
		}

		public Component AddComponent(string className) => AddComponent(AppDomain.CurrentDomain.GetAssemblies()
			.Select(a => a.GetType("UnityEngine." + className) ?? a.GetType(className)).First(t => t != null));

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Calls the named method on each of the object's scripts, with the value if it takes one.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// With no script having the method, nothing happens; Unity's default RequireReceiver
			// option logs an error then.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Host.Call(b, methodName, value);
		}

		/// <summary>
		/// Matches the name exactly; Unity also reads a name with slashes as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name);
		/// <summary>
		/// Any tag string is accepted, and an unmatched one gives null; Unity throws for a tag not
		/// defined in the project.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Host.scene.FirstOrDefault(g => g.tag == tag);

		public static GameObject CreatePrimitive(PrimitiveType type) =>
			new GameObject(type.ToString(), typeof(Renderer), typeof(Collider));
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Collider collider => gameObject.collider;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Light light => gameObject.GetComponent<Light>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component CloneFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour b)
				b.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		/// <summary>Setting the parent keeps the world pose; children then follow the parent's moves.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

		/// <summary>
		/// Looks only at direct children by exact name; Unity also accepts a slash-separated path.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}
}
