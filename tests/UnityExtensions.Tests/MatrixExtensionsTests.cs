/*
 * Shares fixtures with the transform tests, a TRS matrix, a quarter turn about Y and tolerant
 * comparisons, and checks matrix sums, differences and extraction.
 */
using Moon;
using UnityEngine;
using Xunit;

namespace UnityExtensions.Tests
{
    public class MatrixExtensionsTests
    {
        /// <summary>Rotation 90° about Y, scale (2, 3, 4), translation (5, 6, 7).</summary>
        internal static readonly Matrix4x4 Trs = new()
        {
            m02 = 4f, m11 = 3f, m20 = -2f,
            m03 = 5f, m13 = 6f, m23 = 7f, m33 = 1f
        };

        /// <summary>
        /// Components (0, sin 45°, 0, cos 45°) give a 90° turn about Y.
        /// </summary>
        internal static readonly Quaternion QuarterTurnY = new(0f, 0.70710678f, 0f, 0.70710678f);

        /// <summary>
        /// Compares component by component within 1e-4, so q and -q, the same rotation, still count
        /// as different.
        /// </summary>
        internal static void Near(Quaternion expected, Quaternion actual) =>
            Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w },
                (a, b) => System.Math.Abs(a - b) < 1e-4f);

        internal static void Near(Vector3 expected, Vector3 actual) =>
            Assert.Equal(new[] { expected.x, expected.y, expected.z }, new[] { actual.x, actual.y, actual.z },
                (a, b) => System.Math.Abs(a - b) < 1e-4f);

        [Fact]
        public void AddAndSubstract()
        {
            var a = new Matrix4x4 { m00 = 1f, m12 = 2f, m33 = 3f };
            var b = new Matrix4x4 { m00 = 4f, m12 = 5f, m31 = 6f };

            var sum = a.Add(b);
            var difference = a.Substract(b);

            Assert.Equal((5f, 7f, 6f, 3f), (sum.m00, sum.m12, sum.m31, sum.m33));
            Assert.Equal((-3f, -3f, -6f, 3f), (difference.m00, difference.m12, difference.m31, difference.m33));
        }

        [Fact]
        public void ExtractPositionScaleAndRotation()
        {
            Near(new Vector3(5f, 6f, 7f), Trs.ExtractPosition());
            // The expected scale matches the lengths of Trs's first three columns: (0, 0, -2), (0,
            // 3, 0) and (4, 0, 0).
            Near(new Vector3(2f, 3f, 4f), Trs.ExtractScale());
            Near(QuarterTurnY, Trs.ExtractRotation());
        }
    }
}
