// Stand-in for the Unity engine (not Unity's code): the math types that the scripts use, as Unity
// defines them (Euler angles applied z, then x, then y; eulerAngles read back in 0..360).
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		/// <summary>
		/// t is not clamped here, so values outside 0..1 extrapolate; Unity's Vector3.Lerp clamps t
		/// to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion Euler(float x, float y, float z) {
			float r = MathF.PI / 360;
			Quaternion qx = new Quaternion(MathF.Sin(x * r), 0, 0, MathF.Cos(x * r));
			Quaternion qy = new Quaternion(0, MathF.Sin(y * r), 0, MathF.Cos(y * r));
			Quaternion qz = new Quaternion(0, 0, MathF.Sin(z * r), MathF.Cos(z * r));
			return qy * qx * qz;
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles {
			get {
				float d = 180 / MathF.PI;
				float sx = Math.Clamp(2 * (w * x - y * z), -1f, 1f);
				Vector3 e;
				if (MathF.Abs(sx) > 0.99999f)
					e = new Vector3(MathF.Asin(sx), MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)), 0) * d;
				else
					e = new Vector3(MathF.Asin(sx), MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)),
						MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))) * d;
				return new Vector3(Grados(e.x), Grados(e.y), Grados(e.z));
			}
			set { this = Euler(value.x, value.y, value.z); }
		}

		static float Grados(float a) {
			a %= 360;
			return a < 0 ? a + 360 : a;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
		public static Color white => new Color(1, 1, 1, 1);
		/// <summary>
		/// There is no clamp on t here either, unlike Unity's Color.Lerp, which clamps it to 0..1.
		/// </summary>
		public static Color Lerp(Color p, Color q, float t) =>
			new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
		public static float Floor(float f) => MathF.Floor(f);
		public static float LerpAngle(float a, float b, float t) {
			float d = ((b - a) % 360 + 360) % 360;
			if (d > 180) d -= 360;
			return a + d * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		static readonly System.Random generador = new System.Random();
		/// <summary>
		/// Gives values from 0 up to but not including 1, from an unseeded generator; Unity's
		/// Random.value can also return 1.
		/// </summary>
		public static float value => (float)generador.NextDouble();
	}
}
