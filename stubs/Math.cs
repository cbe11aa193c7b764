// Stand-in for the Unity engine (not Unity's code): vectors, rotations, colours and Mathf. Unity's
// axes: y up, z forward; Euler angles turn about z, then x, then y, as System.Numerics' yaw-pitch-roll.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		internal N.Vector3 Numeric => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public float magnitude => Numeric.Length();
		public float sqrMagnitude => Numeric.LengthSquared();
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.Numeric + b.Numeric);
		public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.Numeric - b.Numeric);
		public static Vector3 operator *(Vector3 a, float d) => From(a.Numeric * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;

		/// <summary>
		/// Prints at most two decimals and drops trailing zeros, as in (1, 0, 120.5); Unity prints
		/// a fixed number of decimals for each component.
		/// </summary>
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		N.Quaternion value;

		const float Deg = MathF.PI / 180;

		public static Quaternion identity => new Quaternion { value = N.Quaternion.Identity };

		internal static Quaternion Euler(float x, float y, float z) =>
			new Quaternion { value = N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg) };

		internal static Quaternion Inverse(Quaternion r) => new Quaternion { value = N.Quaternion.Inverse(r.value) };

		/// <summary>Faces along forward with y up.</summary>
		internal static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			return Euler(MathF.Asin(-f.y) / Deg, MathF.Atan2(f.x, f.z) / Deg, 0);
		}

		/// <summary>The angles that Euler turns back into this rotation, each in 0..360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * new Vector3(1, 0, 0), u = this * new Vector3(0, 1, 0);
				static float Degrees(float radians) => (radians / Deg + 360) % 360;
				return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(r.y, u.y)));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { value = a.value * b.value };
		public static Vector3 operator *(Quaternion r, Vector3 v) => Vector3.From(N.Vector3.Transform(v.Numeric, r.value));
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black => new Color { a = 1 };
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

	public static class Mathf
	{
		public static float Floor(float f) => MathF.Floor(f);
		public static int Max(int a, int b) => Math.Max(a, b);

		/// <summary>Critically damped smoothing toward target over Time.deltaTime.</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			// Unlike Unity's SmoothDamp, this has no maxSpeed limit and no lower bound on
			// smoothTime, so zero makes omega infinite. It also lacks the step that stops at the
			// target when the result would pass it.
			float omega = 2f / smoothTime;
			float x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}
}
