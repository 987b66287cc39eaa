// Engine stand-in: UnityEngine.Quaternion, the rotation value behind Transform rotations.
namespace UnityEngine {
  public struct Quaternion {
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

    // Degrees in [0, 360), applied z first, then x, then y (Unity's order).
    public Vector3 eulerAngles {
      get {
        float m00 = 1f - 2f * (y * y + z * z);
        float m02 = 2f * (x * z + w * y);
        float m10 = 2f * (x * y + w * z);
        float m11 = 1f - 2f * (x * x + z * z);
        float m12 = 2f * (y * z - w * x);
        float m20 = 2f * (x * z - w * y);
        float m22 = 1f - 2f * (x * x + y * y);
        float cosX = Mathf.Sqrt(m02 * m02 + m22 * m22);
        float ex = Mathf.Atan2(-m12, cosX);
        float ey;
        float ez;
        if (cosX > 0.001f) {
          ey = Mathf.Atan2(m02, m22);
          ez = Mathf.Atan2(m10, m11);
        } else {
          ey = Mathf.Atan2(-m20, m00);
          ez = 0f;
        }
        return new Vector3(Mathf.Repeat(ex * Mathf.Rad2Deg, 360f), Mathf.Repeat(ey * Mathf.Rad2Deg, 360f),
          Mathf.Repeat(ez * Mathf.Rad2Deg, 360f));
      }
      set { this = Euler(value); }
    }

    public static Quaternion AngleAxis(float angle, Vector3 axis) {
      Vector3 n = axis.normalized;
      float half = angle * Mathf.Deg2Rad * 0.5f;
      float s = Mathf.Sin(half);
      return new Quaternion(n.x * s, n.y * s, n.z * s, Mathf.Cos(half));
    }

    public static Quaternion Euler(float x, float y, float z) {
      return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    }

    public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

    // The rotation whose forward (z) axis points along forward, with its up axis towards upwards.
    public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
      Vector3 f = forward.normalized;
      // A zero forward gives identity here without any message; Unity also returns identity in
      // this case but logs a warning to the console.
      if (f == Vector3.zero) {
        return identity;
      }
      Vector3 r = Vector3.Cross(upwards, f).normalized;
      Vector3 u = Vector3.Cross(f, r);
      float trace = r.x + u.y + f.z;
      if (trace > 0f) {
        float s = Mathf.Sqrt(trace + 1f) * 2f;
        return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
      }
      if (r.x > u.y && r.x > f.z) {
        float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
        return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
      }
      if (u.y > f.z) {
        float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
        return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
      }
      float sz = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
      return new Quaternion((f.x + r.z) / sz, (f.y + u.z) / sz, 0.25f * sz, (r.y - u.x) / sz);
    }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    public static Quaternion operator *(Quaternion lhs, Quaternion rhs) {
      return new Quaternion(
        lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
        lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
        lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
        lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
    }

    // Rotates the point by the rotation.
    public static Vector3 operator *(Quaternion q, Vector3 v) {
      float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z;
      float xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z;
      float wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
      return new Vector3(
        (1f - 2f * (yy + zz)) * v.x + 2f * (xy - wz) * v.y + 2f * (xz + wy) * v.z,
        2f * (xy + wz) * v.x + (1f - 2f * (xx + zz)) * v.y + 2f * (yz - wx) * v.z,
        2f * (xz - wy) * v.x + 2f * (yz + wx) * v.y + (1f - 2f * (xx + yy)) * v.z);
    }
  }
}
