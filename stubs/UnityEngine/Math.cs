// A stand-in for the Unity engine: vectors, matrices, quaternions and colours, with only the
// members that the library calls.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z + w * w);
    }

    public struct Matrix4x4
    {
        public float m00, m10, m20, m30;
        public float m01, m11, m21, m31;
        public float m02, m12, m22, m32;
        public float m03, m13, m23, m33;

        /// <summary>
        /// An index outside 0 to 3 throws ArgumentOutOfRangeException here, where Unity throws
        /// IndexOutOfRangeException.
        /// </summary>
        public Vector4 GetColumn(int index) => index switch
        {
            0 => new Vector4 { x = m00, y = m10, z = m20, w = m30 },
            1 => new Vector4 { x = m01, y = m11, z = m21, w = m31 },
            2 => new Vector4 { x = m02, y = m12, z = m22, w = m32 },
            3 => new Vector4 { x = m03, y = m13, z = m23, w = m33 },
            _ => throw new ArgumentOutOfRangeException(nameof(index))
        };
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>The rotation whose Z axis points along forward and whose Y axis lies nearest upwards.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // A zero forward vector gives NaN components here through division by a zero length,
            // where Unity logs that the viewing vector is zero and returns the identity rotation.
            var axisZ = Normalize(forward);
            var axisX = Normalize(Cross(upwards, axisZ));
            var axisY = Cross(axisZ, axisX);
            // The three axes are the columns of a rotation matrix, turned here into a quaternion.
            var trace = axisX.x + axisY.y + axisZ.z;
            if (trace > 0f)
            {
                var s = (float)Math.Sqrt(trace + 1f) * 2f;
                return new((axisY.z - axisZ.y) / s, (axisZ.x - axisX.z) / s, (axisX.y - axisY.x) / s, s / 4f);
            }

            if (axisX.x > axisY.y && axisX.x > axisZ.z)
            {
                var s = (float)Math.Sqrt(1f + axisX.x - axisY.y - axisZ.z) * 2f;
                return new(s / 4f, (axisY.x + axisX.y) / s, (axisZ.x + axisX.z) / s, (axisY.z - axisZ.y) / s);
            }

            if (axisY.y > axisZ.z)
            {
                var s = (float)Math.Sqrt(1f + axisY.y - axisX.x - axisZ.z) * 2f;
                return new((axisY.x + axisX.y) / s, s / 4f, (axisZ.y + axisY.z) / s, (axisZ.x - axisX.z) / s);
            }

            var s2 = (float)Math.Sqrt(1f + axisZ.z - axisX.x - axisY.y) * 2f;
            return new((axisZ.x + axisX.z) / s2, (axisZ.y + axisY.z) / s2, s2 / 4f, (axisX.y - axisY.x) / s2);
        }

        /// <summary>The conjugate, which inverts a unit quaternion.</summary>
        public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 axis = new(q.x, q.y, q.z), t = Cross(axis, v);
            t = new(2f * t.x, 2f * t.y, 2f * t.z);
            var u = Cross(axis, t);
            return new(v.x + q.w * t.x + u.x, v.y + q.w * t.y + u.y, v.z + q.w * t.z + u.z);
        }

        static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        static Vector3 Normalize(Vector3 v)
        {
            var length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            return new(v.x / length, v.y / length, v.z / length);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
}
