/*
 * Builds slash-separated hierarchy paths for transforms, converts rotations between world space
 * and a transform's frame, applies decomposed matrices to transforms, and tests ancestry. Path
 * building walks parent links up to the root, then reverses the collected names. Matrix
 * application relies on the decomposition in MatrixExtensions.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Moon
{
    public static class TransformExtensions
    {
        static readonly StringBuilder s_fullNameBuilder = new(255);

        public static string FullName(this Transform @this)
        {
            var parts = new List<string>();
            var parent = @this;
            while (parent != null)
            {
                parts.Add(parent.name);
                parent = parent.parent;
            }

            // Names are collected leaf first, so reversing them gives root-to-leaf order: C under
            // B under root A becomes "A/B/C".
            parts.Reverse();
            var result = s_fullNameBuilder.Length > 0 ? s_fullNameBuilder.Clear() : new StringBuilder(255);
            for (var i = 0; i < parts.Count; i++)
            {
                result.Append(parts[i]);
                // Slashes go only between names, never after the last one.
                if (i != parts.Count - 1) result.Append('/');
            }

            return result.ToString();
        }

        public static string FullNameWithScene(this Transform @this)
        {
            var parts = new List<string>();
            var parent = @this;
            while (parent != null)
            {
                parts.Add(parent.name);
                parent = parent.parent;
            }

            parts.Reverse();
            var result = s_fullNameBuilder.Length > 0 ? s_fullNameBuilder.Clear() : new StringBuilder(255);
            // The scene name and a colon come before the path, for example "Main:A/B/C".
            result.Append(@this.gameObject.scene.name);
            result.Append(':');
            for (var i = 0; i < parts.Count; i++)
            {
                result.Append(parts[i]);
                if (i != parts.Count - 1) result.Append('/');
            }

            return result.ToString();
        }

        public static string FullName(this GameObject @this) => @this.transform.FullName();
        public static string FullName(this Component @this) => @this.transform.FullName();

        public static Quaternion TransformRotation(this Transform @this, Quaternion rotation)
        {
            // Applies a rotation given in this transform's frame on top of its world rotation,
            // which yields that rotation in world space.
            return @this.rotation * rotation;
        }

        public static Quaternion InverseTransformRotation(this Transform @this, Quaternion rotation)
        {
            // This is the inverse of TransformRotation, so
            // InverseTransformRotation(TransformRotation(q)) gives back q.
            return Quaternion.Inverse(@this.rotation) * rotation;
        }

        public static void FromLocalMatrix(this Transform transform, Matrix4x4 matrix)
        {
            transform.localRotation = matrix.ExtractRotation();
            transform.localPosition = matrix.ExtractPosition();
            transform.localScale = matrix.ExtractScale();
        }

        public static void FromMatrix(this Transform transform, Matrix4x4 matrix)
        {
            // Rotation and position are set in world space, but scale still goes to localScale
            // because Transform has no settable world scale.
            transform.rotation = matrix.ExtractRotation();
            transform.position = matrix.ExtractPosition();
            transform.localScale = matrix.ExtractScale();
        }

        public static bool IsAncestorOf(this Transform potentialAncestor, Transform child)
        {
            // The search starts at the parent, so a transform is never its own ancestor, and a
            // root transform always returns false.
            var current = child.parent;
            while (current != null)
            {
                if (current == potentialAncestor)
                {
                    return true;
                }

                current = current.parent;
            }

            return false;
        }
    }
}
