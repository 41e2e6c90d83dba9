// Stand-in for the Unity engine (UnityEngine): Quaternion, a rotation (Unity's Z, then X, then Y Euler order).
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Multiply(Multiply(AxisHalf(0, y), AxisHalf(1, x)), AxisHalf(2, z));
        }

        // Rotation of fDegrees about a single axis (0: y, 1: x, 2: z).
        static Quaternion AxisHalf(int iAxis, float fDegrees)
        {
            double dHalf = fDegrees * Math.PI / 360.0;
            float s = (float)Math.Sin(dHalf);
            float c = (float)Math.Cos(dHalf);
            if (iAxis == 0) return new Quaternion(0f, s, 0f, c);
            if (iAxis == 1) return new Quaternion(s, 0f, 0f, c);
            return new Quaternion(0f, 0f, s, c);
        }

        static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2.0 * (y * z - w * x);
                double dX, dY, dZ;
                if (Math.Abs(m12) < 0.999999)
                {
                    dX = Math.Asin(-m12);
                    dY = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
                    dZ = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
                }
                else
                {
                    dX = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
                    dY = Math.Atan2(-2.0 * (x * z - w * y), 1.0 - 2.0 * (y * y + z * z));
                    dZ = 0.0;
                }
                return new Vector3(Wrap(dX), Wrap(dY), Wrap(dZ));
            }
        }

        static float Wrap(double dRadians)
        {
            double dDegrees = dRadians * 180.0 / Math.PI % 360.0;
            if (dDegrees <= 0.0) dDegrees += 360.0;
            if (dDegrees >= 360.0) dDegrees -= 360.0;
            return (float)dDegrees;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}
