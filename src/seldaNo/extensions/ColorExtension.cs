/*
 * Returns a copy of a color with only its alpha replaced.
 */
using UnityEngine;

namespace seldaNo.extensions
{
    public static class ColorExtension
    {
        public static Color SetA(this Color color, float alpha) => new (color.r, color.g, color.b, alpha);
    }
}
