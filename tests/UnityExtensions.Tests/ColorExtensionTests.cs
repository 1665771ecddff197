/*
 * Checks that SetA returns a colour with only the alpha replaced, red, green and blue unchanged.
 */
using seldaNo.extensions;
using UnityEngine;
using Xunit;

namespace UnityExtensions.Tests
{
    public class ColorExtensionTests
    {
        [Fact]
        public void SetAReplacesOnlyAlpha()
        {
            var color = new Color(0.1f, 0.2f, 0.3f, 1f).SetA(0.5f);

            Assert.Equal((0.1f, 0.2f, 0.3f, 0.5f), (color.r, color.g, color.b, color.a));
        }
    }
}
