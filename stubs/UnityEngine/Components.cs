// Stand-in for the game engine's built-in components (the engine is not available here): camera and
// raycasts against sphere colliders, timed animation states, sound and particles that log what they
// play, and player preferences kept in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main => PlayerLoop.objects.Where (o => o.activeSelf).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		// Viewport (0,0) is the bottom-left of the screen and (1,1) the top-right.
		public Ray ViewportPointToRay (Vector3 position)
		{
			float h = System.MathF.Tan (fieldOfView * Mathf.Deg2Rad / 2);
			var local = new Vector3 ((2 * position.x - 1) * h * Screen.width / Screen.height, (2 * position.y - 1) * h, 1);
			return new Ray (transform.position, (transform.rotation * local).normalized);
		}
	}

	public class Collider : Component { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		// The nearest sphere that the ray meets ahead of its origin.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (var o in PlayerLoop.objects.Where (o => o.activeSelf)) {
				var sphere = o.GetComponent<SphereCollider> ();
				if (sphere == null)
					continue;
				N.Vector3 offset = ray.origin - o.transform.position;
				float b = N.Vector3.Dot (offset, ray.direction);
				float disc = b * b - offset.LengthSquared () + sphere.radius * sphere.radius;
				if (disc < 0)
					continue;
				float t = -b - System.MathF.Sqrt (disc);
				if (t < 0)
					t = -b + System.MathF.Sqrt (disc);
				if (t >= 0 && t < hit.distance)
					hit = new RaycastHit { collider = sphere, point = ray.origin + ray.direction * t, distance = t };
			}
			return hit.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public class CharacterController : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public int layer;
		public float speed = 1, length, end;
	}

	// Named states, each playing for its clip's length over its speed.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public AnimationState this[string name] => states[name];
		public bool isPlaying => states.Values.Any (s => s.end > Time.time);
		public bool IsPlaying (string name) => states[name].end > Time.time;
		public void AddClip (AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };

		// Stops the other states of the same layer, as the engine's default play mode does.
		public void Play (string animation)
		{
			AnimationState state = states[animation];
			foreach (var s in states.Values.Where (s => s.layer == state.layer))
				s.end = 0;
			state.end = Time.time + state.length / state.speed;
			Debug.Log ("anim " + gameObject.name + " " + animation);
		}
	}

	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip, float volumeScale) => PlayClipAtPoint (clip, transform.position);

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume > 0)
				Debug.Log ("sound " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play () => Debug.Log ("particles " + gameObject.name);
	}

	// Strings and ints, written to a file by Save and read back at the next start.
	public static class PlayerPrefs
	{
		static string file = Path.Combine (System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> prefs = Read ();

		public static string path {
			get => file;
			set {
				file = value;
				prefs = Read ();
			}
		}

		static Dictionary<string, string> Read () =>
			File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();

		public static string GetString (string key) => prefs.TryGetValue (key, out string value) ? value : "";
		public static int GetInt (string key) => int.TryParse (GetString (key), out int value) ? value : 0;
		public static void SetString (string key, string value) => prefs[key] = value;
		public static void SetInt (string key, int value) => prefs[key] = value.ToString ();
		public static void Save () => File.WriteAllLines (file, prefs.Select (p => p.Key + "\t" + p.Value));
	}
}
