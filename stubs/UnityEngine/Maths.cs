// Stand-in for the Unity engine: vectors, rotations, rects, colours and ray casts against sphere colliders.
// Rotations follow the engine's conventions (left-handed, Euler angles applied Z, then X, then Y);
// System.Numerics does the quaternion work.
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public float magnitude { get { return (float) Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { var m = magnitude; return m > 1e-6f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Reflect(Vector3 direction, Vector3 normal) { return direction - 2 * Dot(direction, normal) * normal; }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		/// <summary>
		/// Prints whole numbers only, unlike Unity, which shows decimals.
		/// </summary>
		public override string ToString() { return string.Format("({0:0}, {1:0})", x, y); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		N.Quaternion Unit { get { var q = new N.Quaternion(x, y, z, w); return q.LengthSquared() < 1e-12f ? N.Quaternion.Identity : N.Quaternion.Normalize(q); } }
		static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		const float Rad = (float) (Math.PI / 180);
		public static Quaternion Euler(float x, float y, float z) { return From(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad)); }
		public Vector3 eulerAngles {
			get {
				var q = Unit;
				float m02 = 2 * (q.X * q.Z + q.W * q.Y), m22 = 1 - 2 * (q.X * q.X + q.Y * q.Y), m12 = 2 * (q.Y * q.Z - q.W * q.X);
				float m10 = 2 * (q.X * q.Y + q.W * q.Z), m11 = 1 - 2 * (q.X * q.X + q.Z * q.Z);
				return new Vector3(Wrap(Math.Asin(Math.Clamp(-m12, -1, 1))), Wrap(Math.Atan2(m02, m22)), Wrap(Math.Atan2(m10, m11)));
			}
		}
		static float Wrap(double radians) { var d = (float) (radians / Rad) % 360; return d < 0 ? d + 360 : d + 0f; }
		/// <summary>Turns forward (0, 0, 1) onto the direction; a zero direction gives identity.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			var f = forward.normalized;
			if (f.magnitude == 0) return identity;
			var r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0) r = new Vector3(1, 0, 0);
			var u = Vector3.Cross(f, r);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return From(N.Quaternion.Slerp(a.Unit, b.Unit, Mathf.Clamp01(t))); }
		/// <summary>
		/// Both factors are normalized first, and a near-zero quaternion counts as identity; Unity
		/// multiplies the components as given.
		/// </summary>
		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Unit * b.Unit); }
		public static Vector3 operator *(Quaternion q, Vector3 v) {
			// The rotation is normalized before it is applied, which Unity does not do.
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Unit);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public static class Mathf {
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		/// <summary>The upper bound is left out.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray { origin = origin, direction = direction }, out hitInfo, float.PositiveInfinity); }
		/// <summary>The nearest sphere collider of an active object on the ray; one that holds the ray's start is passed over.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			var d = ray.direction.normalized;
			var best = maxDistance;
			foreach (var c in Engine.Colliders()) {
				var toStart = ray.origin - c.transform.position;
				var cc = Vector3.Dot(toStart, toStart) - c.radius * c.radius;
				if (cc <= 0) continue;
				var b = Vector3.Dot(toStart, d);
				var disc = b * b - cc;
				if (disc < 0) continue;
				var t = -b - (float) Math.Sqrt(disc);
				if (t < 0 || t > best) continue;
				best = t;
				hitInfo.collider = c;
				hitInfo.point = ray.origin + d * t;
				hitInfo.normal = (hitInfo.point - c.transform.position).normalized;
			}
			return hitInfo.collider != null;
		}
	}
}
