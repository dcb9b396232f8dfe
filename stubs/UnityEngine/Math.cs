// Stand-in for the Unity engine's value types and math helpers (Vector3, Vector2, Quaternion,
// Color, Mathf, Random, KeyCode): only the members the game's scripts use, plain arithmetic.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public override string ToString()
		{
			return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		public static Quaternion Euler(Vector3 euler)
		{
			return Euler(euler.x, euler.y, euler.z);
		}

		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * System.Math.PI / 360, hy = y * System.Math.PI / 360, hz = z * System.Math.PI / 360;
			double cx = System.Math.Cos(hx), sx = System.Math.Sin(hx);
			double cy = System.Math.Cos(hy), sy = System.Math.Sin(hy);
			double cz = System.Math.Cos(hz), sz = System.Math.Sin(hz);
			return new Quaternion {
				w = (float)(cy * cx * cz + sy * sx * sz),
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz)
			};
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator -(Color left, Color right)
		{
			return new Color(left.r - right.r, left.g - right.g, left.b - right.b, left.a - right.a);
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return System.Math.Abs(f);
		}

		public static float Lerp(float a, float b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return a + (b - a) * t;
		}

		public static float Min(params float[] values)
		{
			float min = values.Length > 0 ? values[0] : 0;
			foreach (float value in values)
			{
				if (value < min)
					min = value;
			}
			return min;
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		/// <summary>An integer from min up to, but not including, max (min when max is not above it).</summary>
		public static int Range(int min, int max)
		{
			return max > min ? source.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)source.NextDouble() * (max - min);
		}
	}
}
