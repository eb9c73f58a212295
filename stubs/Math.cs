// Stand-in for Unity's value types and small static classes (UnityEngine): vectors, rotations,
// colours, Mathf, Random, Time, Debug, layers. Written from how the game's scripts call them;
// System.Numerics does the rotation math.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; } }
		public void Normalize() { this = normalized; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		// Turns current toward target by at most maxRadiansDelta, keeping its length.
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			N.Vector3 c = current.Num, g = target.Num;
			float angle = (float)Math.Acos(Math.Clamp(N.Vector3.Dot(N.Vector3.Normalize(c), N.Vector3.Normalize(g)), -1, 1));
			var axis = N.Vector3.Cross(c, g);
			if (axis.LengthSquared() < 1e-12f)
				axis = N.Vector3.UnitY;
			// maxMagnitudeDelta is ignored and current's length is kept, unlike Unity, which also
			// moves the length toward target's by up to that amount.
			return From(N.Vector3.Transform(c, N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis), Math.Min(maxRadiansDelta, angle))));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Compares exactly, unlike Unity, where == also holds for vectors within a tiny distance
		/// of each other.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

		internal N.Vector3 Num { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion a, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.Num, a.q)); }

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			// A zero forward gives NaN components here, where Unity returns the identity rotation.
			var z = N.Vector3.Normalize(forward.Num);
			var x = N.Vector3.Cross(upwards.Num, z);
			x = x.LengthSquared() < 1e-12f ? N.Vector3.UnitX : N.Vector3.Normalize(x);
			var y = N.Vector3.Cross(z, x);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}

		// Unity's order: z, then x, then y, in degrees.
		internal static Quaternion Euler(Vector3 e)
		{
			const float rad = (float)(Math.PI / 180);
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad));
		}

		/// <summary>
		/// Takes radians, unlike Unity's AngleAxis, which takes degrees.
		/// </summary>
		internal static Quaternion AngleAxis(float radians, Vector3 axis) { return new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized.Num, radians)); }
		internal static Quaternion Inverse(Quaternion a) { return new Quaternion(N.Quaternion.Inverse(a.q)); }
		internal static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.q, b.q, t)); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }

		internal static Color Lerp(Color p, Color q, float t)
		{
			return new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
		}

		public override string ToString() { return FormattableString.Invariant($"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// Never returns max, unlike Unity, whose float Range can return both bounds.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		// The upper bound is left out; with the bounds swapped, values run from max + 1 to min.
		public static int Range(int min, int max)
		{
			return min < max ? random.Next(min, max) : max < min ? random.Next(max + 1, min + 1) : min;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		// One frame lasts a fiftieth of a second of real time.
		internal const float unscaledDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		internal static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
	}

	public static class LayerMask
	{
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "EnemyDead" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
	}

	public enum ForceMode { Force }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
