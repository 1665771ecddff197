using System;
using System.Linq;
using UnityEngine;

namespace Moon.Extensions
{
    /// <summary>Convience utilities for AnimationCurves and MinMaxCurves.</summary>
    public static class AnimationCurveExtensions
    {
        public enum TangentMode { Editable, Smooth, Linear, Stepped }

        /// <summary> Helper method that returns the maximum duration of multiple provided animation curves. </summary>
        public static float GetMaxAnimationCurveDuration(params AnimationCurve[] curves)
        {
            // Starts at float.MinValue, which is also the result when no curves are passed.
            var maxAnimationTime = float.MinValue;
            foreach (var curve in curves)
            {
                var thisDuration = curve.CurveDuration();
                if (thisDuration > maxAnimationTime)
                    maxAnimationTime = thisDuration;
            }

            return maxAnimationTime;
        }

        /// <summary> Helper method that returns the minimum duration of multiple provided animation curves. </summary>
        public static float GetMinAnimationCurveDuration(params AnimationCurve[] curves)
        {
            // Starts at float.MaxValue, which is also the result when no curves are passed.
            var minAnimationTime = float.MaxValue;
            foreach (var curve in curves)
            {
                var thisDuration = curve.CurveDuration();
                if (thisDuration < minAnimationTime)
                    minAnimationTime = thisDuration;
            }

            return minAnimationTime;
        }

        /// <summary>
        /// The multiplier of 1 makes the particle curve use the curve values unchanged.
        /// </summary>
        public static ParticleSystem.MinMaxCurve AsMinMaxCurve(this AnimationCurve animationCurve) => new(1.0f, animationCurve);

        /// <summary> Curve duration - the time from first to last keyframe </summary>
        public static float CurveDuration(this AnimationCurve curve) => Mathf.Abs(curve.FirstKeyTime() - curve.LastKeyTime());

        /// <summary> Time of first keyframe </summary>
        public static float FirstKeyTime(this AnimationCurve curve)
        {
            // Throws when the curve has no keys.
            return curve.keys[0].time;
        }

        /// <summary> Time of last keyframe </summary>
        public static float LastKeyTime(this AnimationCurve curve)
        {
            // Throws when the curve has no keys.
            return curve.keys[^1].time;
        }

        /// <summary> Scale the time of an animation from its first keyframe/point to the duration. </summary>
        public static void SetCurveDuration(
            this AnimationCurve curve, float start, float duration, bool scaleInnerKeys = true)
        {
            var frames = curve.keys;
            // The old start and duration are read before any key is changed, because each remap
            // depends on them.
            var oldStart = curve.FirstKeyTime();
            var oldDuration = curve.CurveDuration();

            frames[0] = CopyKeyframeWithTime(frames[0], start);

            // A zero-length curve has no span to scale from, so inner keys keep their times and no
            // division by zero happens.
            if (scaleInnerKeys && oldDuration > 0f)
            {
                int last = frames.Length - 1, i = 1;
                while (i < last)
                {
                    var t = frames[i].time;
                    frames[i] = CopyKeyframeWithTime(frames[i],
                        (t - oldStart) / oldDuration * duration + start);
                    i++;
                }
            }

            // A single-key curve only moves that key to start and ignores duration.
            if (frames.Length > 1)
                frames[frames.Length - 1] = CopyKeyframeWithTime(frames[frames.Length - 1], start + duration);

            // The keys property returns a copy, so the changes take effect only when the array is
            // assigned back.
            curve.keys = frames;
        }

        /// <summary>
        /// Weights and tangent modes are not copied and fall back to the Keyframe defaults.
        /// </summary>
        private static Keyframe CopyKeyframeWithTime(Keyframe frameToCopy, float time)
            => new(time, frameToCopy.value, frameToCopy.inTangent, frameToCopy.outTangent);

        /// <summary>Returns a new keyframe, with all fields the same except value,
        /// which is set to the value passed</summary>
        public static Keyframe KeyframeWithValue(this AnimationCurve curve, int index, float value)
        {
            // Returns a modified copy; the curve itself is not changed.
            var key = curve.keys[index];
            key.value = value;
            return key;
        }

        /// <summary> Returns true if the first and last keys are the same value and in the same slope direction. </summary>
        public static bool IsLooping(this AnimationCurve curve) =>
            curve.length > 0 && Math.Abs(curve[0].value - curve.Evaluate(curve.LastKeyTime())) < float.Epsilon &&
            Math.Sign(curve.EvaluateSlope(curve.FirstKeyTime())) == Math.Sign(curve.EvaluateSlope(curve.LastKeyTime()));

        /// <summary> Evaluates the first derivative of the curve. </summary>
        public static float EvaluateSlope(this AnimationCurve curve, float time, float delta = 0.01f)
        {
            // Uses a central difference over ±delta. Near the ends, Evaluate samples beyond the
            // curve's range.
            float dy = curve.Evaluate(time + delta) - curve.Evaluate(time - delta);
            float dx = 2 * delta;
            return dy / dx;
        }

        /// <summary> Sets a tangent on a keyframe, based on the supplied method. </summary>
        public static void SetTangent(this AnimationCurve curve, TangentMode tangentMode, int keyframe)
        {
            // Sets the key's left and then right tangent mode bits from tangentMode, then smooths
            // with weight 0.
            var key = curve[keyframe];
            key.tangentMode = GetNewTangentKeyMode(key.tangentMode, TangentDirection.Left, tangentMode);
            key.tangentMode = GetNewTangentKeyMode(key.tangentMode, TangentDirection.Right, tangentMode);
            curve.MoveKey(keyframe, key);
            curve.SmoothTangents(keyframe, 0);
        }

        public static void SynchronizeTransitionInto(this AnimationCurve pad, AnimationCurve source)
        {
            // Trims or pads pad to the same key count as source. Padded keys are added at time 0,
            // or after the last key when time 0 already has one, and are then retimed by the loop below.
            while (pad.length > source.length)
            {
                pad.RemoveKey(pad.length - 1);
            }

            while (pad.length < source.length)
            {
                if (pad.AddKey(0f, 0f) < 0)
                    pad.AddKey(pad.LastKeyTime() + 1f, 0f);
            }

            for (int i = 0; i < pad.length; i++)
            {
                // Keeps pad's values but takes the time, tangents, weights and modes from source.
                // MoveKey may reorder keys when their times cross.
                pad.MoveKey(i, new Keyframe()
                {
                    time = source.keys[i].time, value = pad.keys[i].value, inTangent = source.keys[i].inTangent,
                    outTangent = source.keys[i].outTangent,
                    inWeight = source.keys[i].inWeight, outWeight = source.keys[i].outWeight,
                    weightedMode = source.keys[i].weightedMode,
                    tangentMode = source.keys[i].tangentMode
                });
            }
        }

        public static void SynchronizeTransitionFrom(this AnimationCurve pad, AnimationCurve source)
        {
            // Keeps pad's timing and tangents and takes the values from source. source must have
            // at least as many keys as pad.
            for (int i = 0; i < pad.length; i++)
            {
                pad.MoveKey(i, new Keyframe()
                {
                    time = pad.keys[i].time, value = source.keys[i].value, inTangent = pad.keys[i].inTangent,
                    outTangent = pad.keys[i].outTangent,
                    inWeight = pad.keys[i].inWeight, outWeight = pad.keys[i].outWeight,
                    weightedMode = pad.keys[i].weightedMode,
                    tangentMode = pad.keys[i].tangentMode
                });
            }
        }

        public static float[] GetUniqueKeyframeTimes(params AnimationCurve[] curves)
        {
            // Curves with no keys are skipped. The result is sorted ascending with exact duplicate
            // times removed.
            var validCurves = curves.Where(x => x.length > 0).ToList();
            var allKeyframeTimes = validCurves.Select(x => x.keys.Select(y => y.time));
            return allKeyframeTimes.SelectMany(x => x).Distinct().OrderBy(x => x).ToArray();
        }

        public enum TangentDirection { Left, Right }

        /// <summary>
        /// Bit 0 holds the left tangent mode and bits 1 and 2 hold the right tangent mode.
        /// </summary>
        private static int GetNewTangentKeyMode(int currentTangentMode, TangentDirection leftRight, TangentMode mode)
        {
            return
                (leftRight == TangentDirection.Left) // Setting for left or right tangent
                    ? (mode == TangentMode.Editable)
                        ? (currentTangentMode & ~1) // Clear left tangent bits for editable left tangent
                        : (currentTangentMode & ~1) |
                          1 // Clear left tangent bit and set left tangent to auto for non editable
                    : (mode == TangentMode.Editable)
                        ? (currentTangentMode & ~6) // Clear right tangent bits for editable right tangent
                        : (currentTangentMode & ~6) | 6; // Clear right tangent bit and set right tangent to auto
        }

        /// <summary>
        /// Returns the index of the first key at or after time, or -1 when every key lies before
        /// it.
        /// </summary>
        public static int GetKeyFrameIndexAtTime(this AnimationCurve curve, float time)
        {
            var index = -1;
            var closestTime = float.MaxValue;
            for (var i = 0; i < curve.keys.Length; i++)
            {
                var diff = curve.keys[i].time - time;

                if (diff < 0)
                    continue;

                if (diff >= closestTime)
                    continue;

                index = i;
                closestTime = diff;
            }

            return index;
        }

        public static void AddValue(this AnimationCurve curve, float value)
        {
            if (curve.keys.Length <= 0)
                return;

            // Appends a key one time unit after the last key, with its value raised by value.
            var key = curve[curve.length - 1];
            key.value += value;
            key.time += 1;
            curve.AddKey(key);
        }

        public static void AddTime(this AnimationCurve curve, float time)
        {
            if (curve.keys.Length <= 0)
                return;

            // Appends a key time later than the last key, with its value raised by 1.
            var key = curve[curve.length - 1];
            key.time += time;
            key.value += 1;
            curve.AddKey(key);
        }
    }
}
