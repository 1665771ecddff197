/*
 * Exercises the curve extensions against the stub AnimationCurve, building curves from (time,
 * value) pairs and checking key times, values, tangents and modes after each call, including empty
 * curves, single keys, times between or past keys, and curves with differing key counts.
 */
using System;
using System.Threading.Tasks;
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

            // Durations are last key time minus first: 3 - 1 = 2 for shorter and 5 - 0 = 5 for
            // longer.
            Assert.Equal(5f, AnimationCurveExtensions.GetMaxAnimationCurveDuration(shorter, longer));
            Assert.Equal(2f, AnimationCurveExtensions.GetMinAnimationCurveDuration(shorter, longer));
            Assert.Equal(2f, shorter.CurveDuration());
            Assert.Equal(1f, shorter.FirstKeyTime());
            Assert.Equal(3f, shorter.LastKeyTime());
            // An empty curve has no first key to read.
            Assert.Throws<IndexOutOfRangeException>(() => new AnimationCurve().FirstKeyTime());
        }

        [Fact]
        public void SetCurveDurationMovesAndScalesKeys()
        {
            var curve = Curve((0f, 1f), (1f, 2f), (2f, 3f));
            curve.SetCurveDuration(10f, 4f);
            Assert.Equal(new[] { 10f, 12f, 14f }, Array.ConvertAll(curve.keys, k => k.time));
            Assert.Equal(new[] { 1f, 2f, 3f }, Array.ConvertAll(curve.keys, k => k.value));

            var unscaled = Curve((0f, 1f), (1f, 2f), (2f, 3f));
            // Without scaling, only the end keys move to 10 and 14; the inner key keeps its time
            // of 1.
            unscaled.SetCurveDuration(10f, 4f, scaleInnerKeys: false);
            Assert.Equal(new[] { 10f, 1f, 14f }, Array.ConvertAll(unscaled.keys, k => k.time));

            var single = Curve((3f, 1f));
            single.SetCurveDuration(10f, 4f);
            Assert.Equal(10f, single[0].time);
        }

        [Fact]
        public void KeyframeWithValueLeavesCurveUnchanged()
        {
            var curve = Curve((0f, 1f), (1f, 2f));

            var key = curve.KeyframeWithValue(1, 5f);

            Assert.Equal((1f, 5f), (key.time, key.value));
            Assert.Equal(2f, curve[1].value);
        }

        [Fact]
        public void IsLoopingAndEvaluateSlope()
        {
            Assert.True(Curve((0f, 0f), (1f, 1f), (2f, -1f), (3f, 0f)).IsLooping());
            Assert.False(Curve((0f, 0f), (1f, 1f), (2f, 0f)).IsLooping());
            Assert.False(new AnimationCurve().IsLooping());

            var line = new AnimationCurve(new Keyframe(0f, 0f, 3f, 3f), new Keyframe(2f, 6f, 3f, 3f));
            Assert.Equal(3f, line.EvaluateSlope(1f), 3);
        }

        [Fact]
        public void SetTangentSetsModeBitsAndSmooths()
        {
            var curve = Curve((0f, 0f), (1f, 2f), (2f, 4f));

            curve.SetTangent(AnimationCurveExtensions.TangentMode.Smooth, 1);
            // Smooth sets the mode bits to 7, and the stub's SmoothTangents gives both tangents
            // the slope between neighbours (0, 0) and (2, 4), which is 4 / 2 = 2.
            Assert.Equal(7, curve[1].tangentMode);
            Assert.Equal(2f, curve[1].inTangent);
            Assert.Equal(2f, curve[1].outTangent);

            curve.SetTangent(AnimationCurveExtensions.TangentMode.Editable, 1);
            Assert.Equal(0, curve[1].tangentMode);
        }

        [Fact]
        public async Task SynchronizeTransition()
        {
            var source = new AnimationCurve(new Keyframe(0f, 1f, 0f, 0f), new Keyframe(10f, 2f, 4f, 5f), new Keyframe(20f, 3f, 0f, 0f));

            var longer = Curve((0f, 5f), (1f, 6f), (2f, 7f), (3f, 8f));
            // A longer target keeps its first three values at the source's times 0, 10 and 20,
            // with the source's middle tangents.
            longer.SynchronizeTransitionInto(source);
            Assert.Equal(new[] { 0f, 10f, 20f }, Array.ConvertAll(longer.keys, k => k.time));
            Assert.Equal(new[] { 5f, 6f, 7f }, Array.ConvertAll(longer.keys, k => k.value));
            Assert.Equal((4f, 5f), (longer[1].inTangent, longer[1].outTangent));

            var shorter = Curve((1f, 6f), (2f, 7f));
            // Two keys not starting at 0 are expected to gain a leading value of 0 and keep 6 and
            // 7.
            shorter.SynchronizeTransitionInto(source);
            Assert.Equal(new[] { 0f, 10f, 20f }, Array.ConvertAll(shorter.keys, k => k.time));
            Assert.Equal(new[] { 0f, 6f, 7f }, Array.ConvertAll(shorter.keys, k => k.value));

            var padFromZero = Curve((0f, 5f), (1f, 6f));
            // The five-second limit fails the test if the call never returns, instead of hanging
            // the run.
            await Task.Run(() => padFromZero.SynchronizeTransitionInto(source)).WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal(new[] { 0f, 10f, 20f }, Array.ConvertAll(padFromZero.keys, k => k.time));
            // With a first key already at 0, the missing third value is expected to be 0 at the
            // end.
            Assert.Equal(new[] { 5f, 6f, 0f }, Array.ConvertAll(padFromZero.keys, k => k.value));

            var pad = Curve((0f, 5f), (1f, 6f));
            // SynchronizeTransitionFrom keeps this curve's times 0 and 1 and takes the source's
            // first two values, 1 and 2.
            pad.SynchronizeTransitionFrom(source);
            Assert.Equal(new[] { 0f, 1f }, Array.ConvertAll(pad.keys, k => k.time));
            Assert.Equal(new[] { 1f, 2f }, Array.ConvertAll(pad.keys, k => k.value));
        }

        [Fact]
        public void GetUniqueKeyframeTimesMergesAndSorts()
        {
            var times = AnimationCurveExtensions.GetUniqueKeyframeTimes(
                Curve((1f, 0f), (3f, 0f)), new AnimationCurve(), Curve((0f, 0f), (1f, 0f), (2f, 0f)));

            Assert.Equal(new[] { 0f, 1f, 2f, 3f }, times);
        }

        [Fact]
        public void GetKeyFrameIndexAtTime()
        {
            var curve = Curve((0f, 0f), (1f, 0f), (2f, 0f));

            Assert.Equal(1, curve.GetKeyFrameIndexAtTime(1f));
            // A time between keys gives the index of the next key, and one past the last key gives
            // -1.
            Assert.Equal(2, curve.GetKeyFrameIndexAtTime(1.5f));
            Assert.Equal(-1, curve.GetKeyFrameIndexAtTime(3f));
        }

        [Fact]
        public void AddValueAndAddTimeAppendKeys()
        {
            var curve = Curve((0f, 1f), (1f, 2f));

            curve.AddValue(3f);
            Assert.Equal((2f, 5f), (curve[2].time, curve[2].value));
            curve.AddTime(4f);
            Assert.Equal((6f, 6f), (curve[3].time, curve[3].value));

            var empty = new AnimationCurve();
            empty.AddValue(3f);
            empty.AddTime(4f);
            Assert.Equal(0, empty.length);
        }

        [Fact]
        public void AsMinMaxCurveKeepsTheCurve()
        {
            var curve = Curve((0f, 1f));

            var minMax = curve.AsMinMaxCurve();

            Assert.Equal(1f, minMax.curveMultiplier);
            Assert.Same(curve, minMax.curve);
        }
    }
}
