using System;
using Moon.Extensions;
using UnityEngine;
using Xunit;

namespace UnityExtensions.Tests
{
    public class AnimationCurveExtensionsTests
    {
        static AnimationCurve Curve(params (float time, float value)[] keys) =>
            new(Array.ConvertAll(keys, k => new Keyframe(k.time, k.value, 0f, 0f)));

        [Fact]
        public void Durations()
        {
            var shorter = Curve((1f, 0f), (3f, 1f));
            var longer = Curve((0f, 0f), (5f, 1f));

            Assert.Equal(5f, AnimationCurveExtensions.GetMaxAnimationCurveDuration(shorter, longer));
            Assert.Equal(2f, AnimationCurveExtensions.GetMinAnimationCurveDuration(shorter, longer));
            Assert.Equal(1f, shorter.FirstKeyTime());
            Assert.Equal(3f, shorter.LastKeyTime());
            Assert.Throws<IndexOutOfRangeException>(() => new AnimationCurve().FirstKeyTime());
        }

        [Fact]
        public void SetTangentSetsModeBitsAndSmooths()
        {
            var curve = Curve((0f, 0f), (1f, 2f), (2f, 4f));

            curve.SetTangent(AnimationCurveExtensions.TangentMode.Smooth, 1);
            Assert.Equal(7, curve[1].tangentMode);
            Assert.Equal(2f, curve[1].inTangent);
            Assert.Equal(2f, curve[1].outTangent);

            curve.SetTangent(AnimationCurveExtensions.TangentMode.Editable, 1);
            Assert.Equal(0, curve[1].tangentMode);
        }
    }
}
