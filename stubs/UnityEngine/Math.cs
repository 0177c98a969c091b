// Stand-in for the Unity engine's math types: plain values, with the members the scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 of(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float deg = (float)(Math.PI / 180);
		N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }
		static Quaternion of(N.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }
		public static Quaternion identity { get { return of(N.Quaternion.Identity); } }

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return of(N.Quaternion.CreateFromYawPitchRoll(y * deg, x * deg, z * deg)); }
		public Vector3 eulerAngles {
			get {
				float sx = Math.Clamp(-2 * (y * z - w * x), -1f, 1f);
				float ax = (float)Math.Asin(sx), ay, az = 0;
				if (Math.Abs(sx) < 0.9999f) {
					ay = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				} else {
					ay = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				}
				return new Vector3(Mathf.Repeat(ax / deg, 360), Mathf.Repeat(ay / deg, 360), Mathf.Repeat(az / deg, 360));
			}
		}
		public static Quaternion Inverse(Quaternion q) { return of(N.Quaternion.Inverse(q.n)); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 up) {
			if (forward.magnitude == 0) return identity;
			N.Vector3 f = N.Vector3.Normalize(forward.n), r = N.Vector3.Normalize(N.Vector3.Cross(up.n, f)), u = N.Vector3.Cross(f, r);
			return of(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = (float)Math.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(from.n, to.n)), 1f)) * 2 / deg;
			if (angle <= maxDegreesDelta) return to;
			return of(N.Quaternion.Slerp(from.n, to.n, maxDegreesDelta / angle));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) { return of(a.n * b.n); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.of(N.Vector3.Transform(v.n, q.n)); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 min, max;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float MoveTowards(float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		// A critically damped spring that reaches the target angle, by the shorter way round, in about smoothTime.
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime) {
			float change = Repeat(current - target + 180, 360) - 180;
			float omega = 2 / smoothTime, e = (float)Math.Exp(-omega * Time.deltaTime);
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * e;
			return current - change + (change + temp) * e;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}
}
