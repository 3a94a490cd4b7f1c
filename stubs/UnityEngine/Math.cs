// Stand-in for the Unity engine, written from what this project calls: vectors, rotations kept as
// their angles, transforms and the plain values that the GUI and gizmos take.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(), forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float this[int i] => i == 0 ? x : i == 1 ? y : z;

		public float magnitude => (float) Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

		public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);

		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;

		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public override bool Equals(object o) => o is Vector3 v && this == v;

		/// <summary>
		/// Every vector hashes to 0 in this stub, unlike Unity, whose hash comes from the
		/// components.
		/// </summary>
		public override int GetHashCode() => 0;

		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d / d.magnitude * maxDistanceDelta;
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static readonly Quaternion identity = new Quaternion();

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

		/// Turns v about z, then x (positive pitches forward down), then y (positive turns forward to +x).
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = Math.PI / 180, x = q.eulerAngles.x * r, y = q.eulerAngles.y * r, z = q.eulerAngles.z * r;
			double a = v.x * Math.Cos(z) - v.y * Math.Sin(z), b = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double b2 = b * Math.Cos(x) - v.z * Math.Sin(x), c = b * Math.Sin(x) + v.z * Math.Cos(x);
			return new Vector3((float) (a * Math.Cos(y) + c * Math.Sin(y)), (float) b2, (float) (c * Math.Cos(y) - a * Math.Sin(y)));
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;

		/// <summary>
		/// These are the angles as set or summed by Rotate, not brought into 0 to 360 as Unity
		/// reports them.
		/// </summary>
		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);

		public void LookAt(Vector3 target)
		{
			var d = target - position;
			double deg = 180 / Math.PI;
			rotation = Quaternion.Euler((float) (-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float) (Math.Atan2(d.x, d.z) * deg), 0);
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		public static float LerpAngle(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Math.Clamp(t, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Holds only a scale in this stub, unlike Unity's full four-by-four matrix.
	/// </summary>
	public struct Matrix4x4
	{
		public Vector3 scale;

		public static Matrix4x4 Scale(Vector3 v) => new Matrix4x4 { scale = v };
	}

	public struct Color
	{
		public float r, g, b, a;
		public static readonly Color red = new Color { r = 1, a = 1 };

		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}
}
