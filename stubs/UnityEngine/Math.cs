// Stand-in for the game engine's math types (the engine is not available here), in its left-handed
// conventions, with System.Numerics doing the work.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
		public float magnitude => System.MathF.Sqrt (x * x + y * y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2 (a.x - b.x, a.y - b.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3 (0, 0, 0);
		/// <summary>
		/// System.Numerics turns a zero vector into NaN components here, while Unity gives the zero
		/// vector for any vector shorter than about 1e-5.
		/// </summary>
		public Vector3 normalized => N.Vector3.Normalize (this);
		public static Vector3 operator + (Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
		public static Vector3 operator - (Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
		public static Vector3 operator * (Vector3 a, float d) => (N.Vector3)a * d;
		public static implicit operator N.Vector3 (Vector3 v) => new N.Vector3 (v.x, v.y, v.z);
		public static implicit operator Vector3 (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		// Rolls about z, then pitches about x, then turns about y, as the engine does.
		public static Quaternion Euler (float x, float y, float z) =>
			new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };

		public static Quaternion FromToRotation (Vector3 from, Vector3 to)
		{
			N.Vector3 a = N.Vector3.Normalize (from), b = N.Vector3.Normalize (to), axis = N.Vector3.Cross (a, b);
			float w = 1 + N.Vector3.Dot (a, b);
			if (w < 1e-6f) {
				axis = N.Vector3.Normalize (N.Vector3.Cross (a, System.MathF.Abs (a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY));
				w = 0;
			}
			return new Quaternion { q = N.Quaternion.Normalize (new N.Quaternion (axis, w)) };
		}

		public Vector3 eulerAngles {
			get {
				N.Vector3 f = N.Vector3.Transform (N.Vector3.UnitZ, q), r = N.Vector3.Transform (N.Vector3.UnitX, q), u = N.Vector3.Transform (N.Vector3.UnitY, q);
				return new Vector3 (Degrees (System.MathF.Asin (Mathf.Clamp (-f.Y, -1, 1))), Degrees (System.MathF.Atan2 (f.X, f.Z)), Degrees (System.MathF.Atan2 (r.Y, u.Y)));
			}
		}

		static float Degrees (float radians) => (radians * Mathf.Rad2Deg + 360) % 360;

		public static Vector3 operator * (Quaternion rotation, Vector3 v) => N.Vector3.Transform (v, rotation.q);
	}

	public struct Matrix4x4
	{
		N.Matrix4x4 m;

		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale) =>
			new Matrix4x4 { m = N.Matrix4x4.CreateScale (scale) * N.Matrix4x4.CreateFromQuaternion (rotation.q) * N.Matrix4x4.CreateTranslation (position) };

		public Matrix4x4 inverse { get { N.Matrix4x4.Invert (m, out N.Matrix4x4 i); return new Matrix4x4 { m = i }; } }

		public Vector3 MultiplyVector (Vector3 v) => N.Vector3.TransformNormal (v, m);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180, Rad2Deg = 180 / System.MathF.PI;
		public static float Sign (float f) => f >= 0 ? 1 : -1;
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		public static int Range (int min, int max) => random.Next (min, max);
	}
}
