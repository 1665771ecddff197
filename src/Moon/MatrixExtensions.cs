/*
 * Adds and subtracts matrices element by element and splits a transform matrix into rotation,
 * position and scale. The extractors read Unity's column layout: columns 0–2 hold the scaled x, y
 * and z axes, and column 3 holds the translation. TransformExtensions uses them to apply a matrix
 * to a Transform.
 */
using UnityEngine;

namespace Moon
{
    public static class MatrixExtensions
    {
        public static Matrix4x4 Add(this Matrix4x4 mat, Matrix4x4 other) => new()
        {
            m00 = mat.m00 + other.m00,
            m01 = mat.m01 + other.m01,
            m02 = mat.m02 + other.m02,
            m03 = mat.m03 + other.m03,
            m10 = mat.m10 + other.m10,
            m11 = mat.m11 + other.m11,
            m12 = mat.m12 + other.m12,
            m13 = mat.m13 + other.m13,
            m20 = mat.m20 + other.m20,
            m21 = mat.m21 + other.m21,
            m22 = mat.m22 + other.m22,
            m23 = mat.m23 + other.m23,
            m30 = mat.m30 + other.m30,
            m31 = mat.m31 + other.m31,
            m32 = mat.m32 + other.m32,
            m33 = mat.m33 + other.m33
        };

        public static Matrix4x4 Substract(this Matrix4x4 mat, Matrix4x4 other) => new()
        {
            m00 = mat.m00 - other.m00,
            m01 = mat.m01 - other.m01,
            m02 = mat.m02 - other.m02,
            m03 = mat.m03 - other.m03,
            m10 = mat.m10 - other.m10,
            m11 = mat.m11 - other.m11,
            m12 = mat.m12 - other.m12,
            m13 = mat.m13 - other.m13,
            m20 = mat.m20 - other.m20,
            m21 = mat.m21 - other.m21,
            m22 = mat.m22 - other.m22,
            m23 = mat.m23 - other.m23,
            m30 = mat.m30 - other.m30,
            m31 = mat.m31 - other.m31,
            m32 = mat.m32 - other.m32,
            m33 = mat.m33 - other.m33
        };

        public static Quaternion ExtractRotation(this Matrix4x4 matrix)
        {
            // Column 2 is the z axis and column 1 is the y axis; LookRotation uses only their
            // directions, so scaling these columns does not change the rotation.
            Vector3 forward = new(matrix.m02, matrix.m12, matrix.m22);
            Vector3 up = new(matrix.m01, matrix.m11, matrix.m21);
            return Quaternion.LookRotation(forward, up);
        }

        /// <summary>
        /// The translation sits in the last column (m03, m13, m23).
        /// </summary>
        public static Vector3 ExtractPosition(this Matrix4x4 matrix) => new(matrix.m03, matrix.m13, matrix.m23);

        /// <summary>
        /// Each axis scale is the length of its column, so a matrix built with scale (2, 3, 4)
        /// under any rotation gives (2, 3, 4); these lengths are never negative.
        /// </summary>
        public static Vector3 ExtractScale(this Matrix4x4 matrix) => new(matrix.GetColumn(0).magnitude, matrix.GetColumn(1).magnitude, matrix.GetColumn(2).magnitude);
    }
}
