// Stand-in for the game engine's player loop (the engine is not available here): levels, frames,
// messages, invokes, coroutines and delayed destroys, and the application and input the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		// Level builders by index, registered by the host as the engine's scenes.
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> calls = new List<Call> ();
		internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)> ();
		internal static int? levelToLoad;

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public float due, rate;
		}

		public static void Frame ()
		{
			Time.frameCount++;
			var behaviours = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (var b in behaviours.Where (b => Live (b) && !b.started)) {
				b.started = true;
				Send (b, "OnEnable");
				Send (b, "Start");
			}
			Send (behaviours, "Update");
			foreach (var c in calls.Where (c => c.due <= Time.time).ToList ())
				if (calls.Remove (c) && c.target) {
					if (c.routine != null) {
						Resume (c);
						continue;
					}
					if (c.rate > 0) {
						c.due += c.rate;
						calls.Add (c);
					}
					Send (c.target, c.method);
				}
			Send (behaviours, "LateUpdate");
			GUI.drawn.Clear ();
			Send (behaviours, "OnGUI");
			foreach (var d in destroys.Where (d => d.due <= Time.time).ToList ()) {
				destroys.Remove (d);
				if (d.obj) {
					Debug.Log ("destroyed " + d.obj.name);
					Unload ((GameObject)d.obj);
				}
			}
			if (levelToLoad is int level) {
				levelToLoad = null;
				objects.ToList ().ForEach (Unload);
				calls.Clear ();
				destroys.Clear ();
				Debug.Log ("level " + level);
				levels[level] ();
			}
		}

		internal static void Resume (Call c)
		{
			if (!c.routine.MoveNext ())
				return;
			c.due = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
			calls.Add (c);
		}

		static bool Live (Behaviour b) => b && b.enabled && b.gameObject.activeSelf;

		static void Send (List<MonoBehaviour> behaviours, string message)
		{
			foreach (var b in behaviours.Where (Live))
				Send (b, message);
		}

		static void Send (MonoBehaviour b, string message) =>
			b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);

		static void Unload (GameObject o)
		{
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			objects.Remove (o);
		}
	}

	public static class Time
	{
		public static int frameCount;
		/// <summary>
		/// This stub fixes each frame at a thirtieth of a second, while Unity measures how long
		/// each frame really took.
		/// </summary>
		public const float deltaTime = 1 / 30f;
		public static float time => frameCount * deltaTime;
	}

	public enum RuntimePlatform { Android, WindowsEditor }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool isQuitting;
		public static void LoadLevel (int index) => PlayerLoop.levelToLoad = index;
		/// <summary>
		/// This stub only logs the address, while Unity opens it in the system's browser or
		/// handler.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log ("url " + url);

		public static void Quit ()
		{
			isQuitting = true;
			Debug.Log ("quit");
		}
	}

	public static class Screen
	{
		/// <summary>
		/// This stub fixes the screen at 800 by 480, while Unity reports the real display or window
		/// size.
		/// </summary>
		public const int width = 800, height = 480;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		/// <summary>
		/// This stub ignores the style, while Unity sets the indicator that StartActivityIndicator
		/// shows.
		/// </summary>
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator () => Debug.Log ("activity indicator");
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	// Set by the host for each frame; positions are screen pixels from the bottom-left.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseButton;
		public static KeyCode keyDown;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		/// <summary>
		/// This stub ignores the button index, while Unity reports each mouse button on its own.
		/// </summary>
		public static bool GetMouseButton (int button) => mouseButton;
		public static bool GetKeyDown (KeyCode key) => key == keyDown;
		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0;
	}

	public static class iPhoneInput
	{
		// A device lying face up.
		public static Vector3 acceleration = new Vector3 (0, 0, -1);
	}
}
