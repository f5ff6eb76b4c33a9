// A stand-in for the Unity engine: vectors, rotations, colours and random numbers; the maths is System.Numerics'.
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => default;
		public static implicit operator N.Vector3 (Vector3 v) => new (v.x, v.y, v.z);
		public static implicit operator Vector3 (N.Vector3 v) => new (v.X, v.Y, v.Z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => N.Vector3.Add (a, b);
		public static Vector3 operator - (Vector3 a, Vector3 b) => N.Vector3.Subtract (a, b);
		public static Vector3 operator * (Vector3 a, float d) => N.Vector3.Multiply (a, d);
		public static Vector3 operator / (Vector3 a, float d) => N.Vector3.Divide (a, d);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion {
		public float x, y, z, w;

		public static implicit operator N.Quaternion (Quaternion q) => new (q.x, q.y, q.z, q.w);
		public static implicit operator Quaternion (N.Quaternion q) => new () { x = q.X, y = q.Y, z = q.Z, w = q.W };
		public static Quaternion identity => N.Quaternion.Identity;
		public static Quaternion operator * (Quaternion a, Quaternion b) => N.Quaternion.Multiply (a, b);
		public static Vector3 operator * (Quaternion q, Vector3 v) => N.Vector3.Transform (v, q);

		public static Quaternion Euler (float x, float y, float z) {
			return N.Quaternion.CreateFromYawPitchRoll (y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return N.Quaternion.Slerp (a, b, Math.Clamp (t, 0, 1));
		}

		public static Quaternion LookRotation (Vector3 forward) {
			return N.Quaternion.CreateFromRotationMatrix (N.Matrix4x4.CreateWorld (N.Vector3.Zero, -(N.Vector3)forward, N.Vector3.UnitY));
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp (t, 0, 1);
			return new Color (a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Random {
		static System.Random random = new ();

		public static void InitState (int seed) {
			random = new System.Random (seed);
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}

		/// <summary>
		/// Draws three whole-degree Euler angles, which, unlike Unity's Random.rotation, does not
		/// spread rotations uniformly.
		/// </summary>
		public static Quaternion rotation => Quaternion.Euler (random.Next (360), random.Next (360), random.Next (360));
	}
}
