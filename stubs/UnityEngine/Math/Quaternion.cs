// Stand-in for UnityEngine.Quaternion: rotation quaternion using Unity's conventions (degrees, Euler order Z then X then Y).
using System;
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// Rotation quaternion with x, y, z and w fields. Unlike Unity's Quaternion, the stub has no
	/// Slerp, Lerp, LookRotation, RotateTowards, Angle, Normalize, normalized, SetFromToRotation or
	/// this[int] indexer.
	/// </summary>
	public struct Quaternion : IEquatable<Quaternion> {
		public const float kEpsilon = 0.000001f;

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Unity applies the Euler rotations around Z, then X, then Y: q = qY * qX * qZ.
		public static Quaternion Euler(float x, float y, float z) {
			double hx = x * Math.PI / 360.0;
			double hy = y * Math.PI / 360.0;
			double hz = z * Math.PI / 360.0;
			double sx = Math.Sin(hx), cx = Math.Cos(hx);
			double sy = Math.Sin(hy), cy = Math.Cos(hy);
			double sz = Math.Sin(hz), cz = Math.Cos(hz);
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		// Euler angles in degrees, each in [0, 360), matching Euler's Z-X-Y order.
		public Vector3 eulerAngles {
			get {
				double n = Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);
				if (n == 0.0) {
					return Vector3.zero;
				}
				double qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				double m12 = 2.0 * (qy * qz - qx * qw);
				double ex, ey, ez;
				if (m12 < -0.999999) {
					ex = Math.PI / 2.0;
					ey = Math.Atan2(-2.0 * (qx * qz - qy * qw), 1.0 - 2.0 * (qy * qy + qz * qz));
					ez = 0.0;
				} else if (m12 > 0.999999) {
					ex = -Math.PI / 2.0;
					ey = Math.Atan2(-2.0 * (qx * qz - qy * qw), 1.0 - 2.0 * (qy * qy + qz * qz));
					ez = 0.0;
				} else {
					ex = Math.Asin(-m12);
					ey = Math.Atan2(2.0 * (qx * qz + qy * qw), 1.0 - 2.0 * (qx * qx + qy * qy));
					ez = Math.Atan2(2.0 * (qx * qy + qz * qw), 1.0 - 2.0 * (qx * qx + qz * qz));
				}
				return new Vector3(WrapDegrees(ex), WrapDegrees(ey), WrapDegrees(ez));
			}
			set {
				this = Euler(value);
			}
		}

		static float WrapDegrees(double radians) {
			double d = radians * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0.0) {
				d += 360.0;
			}
			float f = (float)d;
			if (f >= 360f || f == 0f) {
				// Also turns -0 into +0.
				f = 0f;
			}
			return f;
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			double mag = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
			if (mag < 1e-6) {
				return identity;
			}
			double half = angle * Math.PI / 360.0;
			double s = Math.Sin(half) / mag;
			return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			double fl = Math.Sqrt((double)fromDirection.x * fromDirection.x + (double)fromDirection.y * fromDirection.y + (double)fromDirection.z * fromDirection.z);
			double tl = Math.Sqrt((double)toDirection.x * toDirection.x + (double)toDirection.y * toDirection.y + (double)toDirection.z * toDirection.z);
			if (fl < 1e-6 || tl < 1e-6) {
				return identity;
			}
			double fx = fromDirection.x / fl, fy = fromDirection.y / fl, fz = fromDirection.z / fl;
			double tx = toDirection.x / tl, ty = toDirection.y / tl, tz = toDirection.z / tl;
			double d = fx * tx + fy * ty + fz * tz;
			if (d >= 1.0 - 1e-7) {
				return identity;
			}
			double qx, qy, qz, qw;
			if (d <= -1.0 + 1e-7) {
				// Opposite directions: half turn around any axis perpendicular to from.
				qx = 0.0;
				qy = -fz;
				qz = fy;
				if (qy * qy + qz * qz < 1e-12) {
					qx = fz;
					qy = 0.0;
					qz = -fx;
				}
				qw = 0.0;
			} else {
				qx = fy * tz - fz * ty;
				qy = fz * tx - fx * tz;
				qz = fx * ty - fy * tx;
				qw = 1.0 + d;
			}
			double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
			return new Quaternion((float)(qx / n), (float)(qy / n), (float)(qz / n), (float)(qw / n));
		}

		public static Quaternion Inverse(Quaternion rotation) {
			float n = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;
			if (n == 0f) {
				return identity;
			}
			return new Quaternion(-rotation.x / n, -rotation.y / n, -rotation.z / n, rotation.w / n);
		}

		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) {
			return new Quaternion(
				lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
				lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
				lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
				lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
		}

		// Rotates the point by the rotation: v' = v + 2w(q x v) + 2q x (q x v).
		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			float tx = 2f * (rotation.y * point.z - rotation.z * point.y);
			float ty = 2f * (rotation.z * point.x - rotation.x * point.z);
			float tz = 2f * (rotation.x * point.y - rotation.y * point.x);
			return new Vector3(
				point.x + rotation.w * tx + rotation.y * tz - rotation.z * ty,
				point.y + rotation.w * ty + rotation.z * tx - rotation.x * tz,
				point.z + rotation.w * tz + rotation.x * ty - rotation.y * tx);
		}

		public static bool operator ==(Quaternion lhs, Quaternion rhs) { return Dot(lhs, rhs) > 1f - kEpsilon; }
		public static bool operator !=(Quaternion lhs, Quaternion rhs) { return !(lhs == rhs); }

		public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
		public override bool Equals(object other) { return other is Quaternion && Equals((Quaternion)other); }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }

		public override string ToString() { return ToString("F1"); }

		public string ToString(string format) {
			CultureInfo c = CultureInfo.InvariantCulture;
			return "(" + x.ToString(format, c) + ", " + y.ToString(format, c) + ", " + z.ToString(format, c) + ", " + w.ToString(format, c) + ")";
		}
	}
}
