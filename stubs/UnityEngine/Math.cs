// Stand-in for the Unity engine's vector and math types: the members that the scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

		/// <summary>
		/// Trailing zeros are dropped here, unlike Unity, which prints a fixed number of decimals.
		/// </summary>
		public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// The rotation about z, then x, then y, by the given degrees.
		public static Quaternion Euler(Vector3 euler)
		{
			double hx = euler.x * System.Math.PI / 360, hy = euler.y * System.Math.PI / 360, hz = euler.z * System.Math.PI / 360;
			double cx = System.Math.Cos(hx), sx = System.Math.Sin(hx), cy = System.Math.Cos(hy), sy = System.Math.Sin(hy), cz = System.Math.Cos(hz), sz = System.Math.Sin(hz);
			return new Quaternion
			{
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)System.Math.Round(f); }
		public static float Floor(float f) { return (float)System.Math.Floor(f); }

		// 1 for zero and above.
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	}
}
