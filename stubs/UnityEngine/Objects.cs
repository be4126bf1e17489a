// Stand-in for the game engine's object model (the engine is not available here): objects,
// components and behaviours, written from what the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object tests false.
		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		// Clones a GameObject and its components; the clone gets its Start like any new object.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			foreach (Component c in source.components.Skip (1)) {
				var clone = (Component)c.MemberwiseClone ();
				clone.started = false;
				copy.Attach (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0) => PlayerLoop.destroys.Add ((obj, Time.time + t));
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; internal set; } = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			PlayerLoop.objects.Add (this);
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		public Animation animation => GetComponent<Animation> ();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem> ();

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		// As the engine does, null public fields of [Serializable] plain classes get new instances.
		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T ();
			foreach (FieldInfo f in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
				if (f.GetValue (c) == null && f.FieldType.IsDefined (typeof (SerializableAttribute), false)
					&& !typeof (Object).IsAssignableFrom (f.FieldType) && f.FieldType.GetConstructor (Type.EmptyTypes) != null)
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			return Attach (c);
		}

		internal T Attach<T> (T c) where T : Component
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SetActive (bool value)
		{
			if (value != activeSelf)
				Debug.Log ("active " + name + " " + (value ? "true" : "false"));
			activeSelf = value;
		}

		public static GameObject Find (string name) => PlayerLoop.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.GetComponent<AudioSource> ();
		public Camera camera => gameObject.GetComponent<Camera> ();
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody> ();
	}

	// Objects have no parents here, so local and world positions are one.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localPosition { get => position; set => position = value; }
		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 forward {
			get => rotation * new Vector3 (0, 0, 1);
			set {
				Vector3 f = value.normalized;
				rotation = Quaternion.Euler (-MathF.Asin (f.y) * Mathf.Rad2Deg, MathF.Atan2 (f.x, f.z) * Mathf.Rad2Deg, 0);
			}
		}

		public void Translate (Vector3 translation) => position += rotation * translation;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, 0);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			PlayerLoop.calls.Add (new PlayerLoop.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate });

		public void CancelInvoke (string methodName) => PlayerLoop.calls.RemoveAll (c => c.target == this && c.method == methodName);

		// Runs the routine up to its first yield now, as the engine does.
		public void StartCoroutine (IEnumerator routine) => PlayerLoop.Resume (new PlayerLoop.Call { target = this, routine = routine });

		public static void print (object message) => Debug.Log (message);
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type) { }
	}

	// The log: every line is printed as it happens.
	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}
