// Stand-in for Unity's Quaternion (Unity's Euler order: z, then x, then y; eulerAngles in 0..360).
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            double d = Math.PI / 360.0;
            Quaternion qx = new Quaternion((float)Math.Sin(x * d), 0f, 0f, (float)Math.Cos(x * d));
            Quaternion qy = new Quaternion(0f, (float)Math.Sin(y * d), 0f, (float)Math.Cos(y * d));
            Quaternion qz = new Quaternion(0f, 0f, (float)Math.Sin(z * d), (float)Math.Cos(z * d));
            return qy * qx * qz;
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2.0 * (y * z - w * x);
                double ax, ay, az;
                if (Math.Abs(m12) < 0.999999)
                {
                    ax = Math.Asin(-m12);
                    ay = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
                    az = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
                }
                else
                {
                    ax = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
                    ay = Math.Atan2(-2.0 * (x * z - w * y), 1.0 - 2.0 * (y * y + z * z));
                    az = 0.0;
                }
                return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
            }
        }

        static float Degrees(double radians)
        {
            float v = (float)(radians * 180.0 / Math.PI) % 360f;
            if (v < 0f) v += 360f;
            if (v >= 360f || v == 0f) v = 0f;
            return v;
        }

        public static Quaternion operator *(Quaternion l, Quaternion r)
        {
            return new Quaternion(
                l.w * r.x + l.x * r.w + l.y * r.z - l.z * r.y,
                l.w * r.y + l.y * r.w + l.z * r.x - l.x * r.z,
                l.w * r.z + l.z * r.w + l.x * r.y - l.y * r.x,
                l.w * r.w - l.x * r.x - l.y * r.y - l.z * r.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 p)
        {
            float x2 = q.x * 2f, y2 = q.y * 2f, z2 = q.z * 2f;
            float xx = q.x * x2, yy = q.y * y2, zz = q.z * z2;
            float xy = q.x * y2, xz = q.x * z2, yz = q.y * z2;
            float wx = q.w * x2, wy = q.w * y2, wz = q.w * z2;
            return new Vector3(
                (1f - (yy + zz)) * p.x + (xy - wz) * p.y + (xz + wy) * p.z,
                (xy + wz) * p.x + (1f - (xx + zz)) * p.y + (yz - wx) * p.z,
                (xz - wy) * p.x + (yz + wx) * p.y + (1f - (xx + yy)) * p.z);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w); }
    }
}
