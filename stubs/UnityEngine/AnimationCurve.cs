// A stand-in for the Unity engine: keyframes, curves evaluated as cubic Hermite segments, and the
// particle MinMaxCurve, with only the members that the library calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WeightedMode { None, In, Out, Both }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;
        public float inWeight;
        public float outWeight;
        public WeightedMode weightedMode;
        public int tangentMode;

        public Keyframe(float time, float value, float inTangent, float outTangent) : this()
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        readonly List<Keyframe> _keys;

        public AnimationCurve(params Keyframe[] keys) => _keys = new List<Keyframe>(keys);

        public Keyframe[] keys
        {
            get => _keys.ToArray();
            set
            {
                _keys.Clear();
                _keys.AddRange(value);
            }
        }

        public int length => _keys.Count;

        public Keyframe this[int index] => _keys[index];

        /// <summary>
        /// Hermite between the keys around time, with the left key's outTangent and the right
        /// key's inTangent; the end keys' values hold outside the curve.
        /// </summary>
        public float Evaluate(float time)
        {
            if (_keys.Count == 0)
                return 0f;
            var next = _keys.FindIndex(k => k.time > time);
            if (next == 0)
                return _keys[0].value;
            if (next < 0)
                return _keys[^1].value;

            Keyframe a = _keys[next - 1], b = _keys[next];
            var dt = b.time - a.time;
            var t = (time - a.time) / dt;
            float t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent +
                   (3 * t2 - 2 * t3) * b.value + (t3 - t2) * dt * b.inTangent;
        }

        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value, 0f, 0f));

        /// <summary>Inserts in time order and returns the index, or -1 without adding when a key has that time.</summary>
        public int AddKey(Keyframe key)
        {
            if (_keys.Exists(k => k.time == key.time))
                return -1;
            var index = _keys.FindLastIndex(k => k.time < key.time) + 1;
            _keys.Insert(index, key);
            return index;
        }

        public void RemoveKey(int index) => _keys.RemoveAt(index);

        public int MoveKey(int index, Keyframe key)
        {
            _keys[index] = key;
            return index;
        }

        /// <summary>Both tangents become the slope between the key's neighbours (or the key and its one neighbour).</summary>
        public void SmoothTangents(int index, float weight)
        {
            Keyframe previous = _keys[Math.Max(index - 1, 0)], next = _keys[Math.Min(index + 1, _keys.Count - 1)];
            var key = _keys[index];
            key.inTangent = key.outTangent =
                next.time == previous.time ? 0f : (next.value - previous.value) / (next.time - previous.time);
            _keys[index] = key;
        }
    }

    public class ParticleSystem
    {
        public struct MinMaxCurve
        {
            public MinMaxCurve(float multiplier, AnimationCurve curve)
            {
                curveMultiplier = multiplier;
                this.curve = curve;
            }

            public float curveMultiplier { get; }
            public AnimationCurve curve { get; }
        }
    }
}
