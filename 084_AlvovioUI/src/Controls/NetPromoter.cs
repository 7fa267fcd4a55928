/*
 * Holds a score clamped to 0–10 and maps each score to a red-to-green color through a table built
 * once in the static constructor; ShiftColor lightens or darkens any color by a fixed 45 percent.
 */
using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

namespace Alvovio.UI.Controls
{
    /// <summary>
    ///  NetPromoteScore takes an integer value between 0 and 10 and offers
    ///  services to convert these values to colors and shades.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1724")]
    public class NetPromoter
    {
        #region Constants
        public const int MIN_VALUE = 0;
        public const int MAX_VALUE = 10;
        public const int NEUTRAL_VALUE = 5;
        /// <summary>
        /// Eleven slots, one per whole score from 0 to 10, sizing the ColorForValue table.
        /// </summary>
        public const int RANGE = MAX_VALUE - MIN_VALUE + 1;
        public const int POSITIVE_COLOR_INCREMENT = 51;
        public const int NEGATIVE_COLOR_INCREMENT = 51;
        public const int DEFAULT_VALUE = MAX_VALUE;
        #endregion

        #region Direction
        public enum Shift
        {
            Lighter,
            Darker
        }
        #endregion

        #region Fields
        public static readonly Color[] ColorForValue;
        #endregion

        #region Properties
        /// <summary>
        /// The value, constrained between 0 and 10
        /// </summary>
        public int Value
        {
            get { return mValue; }
            // Out-of-range input is clamped rather than rejected, so Value always stays within 0
            // to 10.
            set { mValue = ConstrainValue(value); }
        }
        #endregion

        #region Methods
        public static int ConstrainValue(int value)
        {
            // Clamps to the nearest bound: -3 gives 0 and 12 gives 10.
            return Math.Max(MIN_VALUE, Math.Min(MAX_VALUE, value));
        }

        public static Color ShiftColor(Color c, Shift direction)
        {
            // Scales each RGB channel by 1.45 or 0.55 and keeps alpha; lightening is capped at
            // 255, e.g. R 200 becomes 255 when lighter or 110 when darker.
            double factor = 1.0 + ((Shift.Lighter == direction) ? 0.45 : -0.45);

            return Color.FromArgb(
                c.A,
                Math.Min((int)(c.R * factor), 255),
                Math.Min((int)(c.G * factor), 255),
                Math.Min((int)(c.B * factor), 255)
            );
        }
        #endregion

        #region Constructors
        public NetPromoter()
        {
            Value = DEFAULT_VALUE;
        }

        public NetPromoter(int val)
        {
            Value = val;
        }
        #endregion

        #region Static Constructors
        static NetPromoter()
        {
            ColorForValue = new Color[RANGE];

            for (int i = 0; i <= MAX_VALUE; i++)
            {
                int r = 255;
                int g = 255;

                // Above 5 red drops by 51 per step, otherwise green does, so 0 gives (255,0,0), 5
                // gives yellow (255,255,0) and 10 gives (0,255,0).
                if (i > NEUTRAL_VALUE)
                    r = 255 - (POSITIVE_COLOR_INCREMENT * (i - NEUTRAL_VALUE));
                else
                    g = 255 - (NEGATIVE_COLOR_INCREMENT * (NEUTRAL_VALUE - i));

                ColorForValue[i] = Color.FromArgb(r, g, 0);
            }
        }
        #endregion

        #region Instance Fields
        private int mValue = DEFAULT_VALUE;
        #endregion
    }
}
