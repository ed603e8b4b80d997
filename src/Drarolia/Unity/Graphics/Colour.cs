/*
 * Provides fixed UI colours as static properties and one ten-entry palette array. Each property
 * builds a new Color on every read, so a caller can change the struct it gets back without
 * touching the original. The palette is a public array field, so a write to one of its elements is
 * seen by every later reader.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Drarolia.Unity.Graphics
{
    public static class Colour
    {
        #region Color Types and Colors

        /// <summary>
        /// Each channel is written as a byte value over 255 to give a 0–1 float; 200/255 is about
        /// 0.784 grey, at half alpha.
        /// </summary>
        public static Color DisableColor { get { return new Color(200.0f / 255.0f, 200.0f / 255.0f, 200.0f / 255.0f, 0.50f); } }
        public static Color BetOn { get { return new Color(1.0f, 0.40f, 0.40f, 1.0f); } }
        public static Color BetOff { get { return Color.white; } }
        public static Color BetHighlighted { get { return new Color(0.40f, 1.0f, 0.40f, 1.0f); } }
        public static Color BetTemp { get { return new Color(1.0f, 1.0f, 0.40f, 1.0f); } }

        public static Color GameseriesHeighLight { get { return Color.black; } }
        public static Color GameseriesNormal { get { return new Color(33.0f / 255.0f, 181.0f / 255.0f, 241.0f / 255.0f, 1.0f); } }

        /// <summary>
        /// Red 1, green about 0.994, blue 0, fully opaque.
        /// </summary>
        public static Color Ip_HiglightTextColor { get { return new Color(255.0f / 255.0f, 0.9937819f, 0.0f / 255.0f, 1.0f); } }
        public static Color Ip_NormalTextColor { get { return new Color(0.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f, 1.0f); } }

        /// <summary>
        /// Every entry uses the three-argument constructor, so each alpha is 1.
        /// </summary>
        public static Color[] COLOR = new Color[10]{
            new Color(164.0f / 255.0f, 77.0f / 255.0f, 107.0f / 255.0f),
            new Color(101.0f / 255.0f, 115.0f / 255.0f, 110.0f / 255.0f),
            new Color(93.0f / 255.0f, 134.0f / 255.0f, 187.0f / 255.0f),
            new Color(107.0f / 255.0f, 146.0f / 255.0f, 132.0f / 255.0f),
            new Color(184.0f / 255.0f, 118.0f / 255.0f, 138.0f / 255.0f),
            new Color(161.0f / 255.0f, 157.0f / 255.0f, 196.0f / 255.0f),
            new Color(184.0f / 255.0f, 160.0f / 255.0f, 163.0f / 255.0f),
            new Color(163.0f / 255.0f, 174.0f / 255.0f, 167.0f / 255.0f),
            new Color(169.0f / 255.0f, 191.0f / 255.0f, 148.0f / 255.0f),
            new Color(84.0f / 255.0f, 188.0f / 255.0f, 207.0f / 255.0f)
};

        #endregion

    }
}
