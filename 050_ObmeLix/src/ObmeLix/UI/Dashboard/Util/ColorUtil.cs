using System.Linq;
using System.Windows.Media;
using System.Windows;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// Provide color utilities for color generation
    /// </summary>
    public static class ColorUtil
    {
        /// <summary>
        /// max value of the color, which is [249,210,217]
        /// </summary>
        public const int RGB_MAX = 0xF9D2D9;
        /// <summary>
        /// min value of the color, which is [53,56,49]
        /// </summary>
        public const int RGB_MIN = 0x353831;

        /// <summary>
        /// Get color by the index from 0 to total
        /// </summary>
        /// <param name="total">the total count</param>
        /// <param name="index">the index from 0 to total</param>
        public static Brush GetColor(int total, int index)
        {
            // Clamping total keeps the step at least 1, so each index below total gives a distinct
            // packed value, and total never reaches zero before the division.
            if (total > RGB_MAX - RGB_MIN)
            {
                total = RGB_MAX - RGB_MIN;
            }
            else if (total < 1)
            {
                total = 1;
            }
            // An index equal to total is still accepted, and it gives RGB_MAX - (RGB_MAX -
            // RGB_MIN), which is RGB_MIN.
            if (index < 0 || index > total)
            {
                index = 0;
            }

            // The step is a span of the packed 24-bit integer, not a per-channel step, so borrows
            // carry between channels and the hue changes unevenly. For example, total 2 gives step
            // 0x5ECD54, and index 1 gives 0x9A0585.
            int step = (RGB_MAX - RGB_MIN) / total;
            int color = RGB_MAX - index * step;

            // The colours stay within 0x353831..0xF9D2D9, so shifting by 16 leaves only the red
            // byte.
            int r = (color >> 16);
            int g = (color >> 8 & 0xff);
            int b = (color & 0xff);

            return new SolidColorBrush(Color.FromRgb((byte)r, (byte)g, (byte)b));
        }

        /// <summary>
        /// A list of priority color.
        /// </summary>
        public static int[] PRIORITYCOLOR = new int[]{
            0x3C6494,               
            0x963D3B, 
            0x799244, 
            0x634D7E, 
            0x39869B, 
            0xC27535, 
            0x4978B1, 
            0xB34A47,
            0x91AF53, 
            0x8D71AF};

        /// <summary>
        /// Get brush by the index, the first 10 index are predefined color defined in PRIORITYCOLOR
        /// </summary>
        public static Brush GetPriorityColor(int index)
        {
            int color;
            if (index < PRIORITYCOLOR.Length)
            {
                color = PRIORITYCOLOR[index];
            }
            else
            {
                // Past the palette, indexes cycle through entries 1..9 and skip entry 0, so the
                // first colour is never reused. For example, index 10 maps to 10 % 9 + 1 = 2.
                color = PRIORITYCOLOR[index % (PRIORITYCOLOR.Length -1)+ 1];
            }


            int r = (color >> 16);
            int g = (color >> 8 & 0xff);
            int b = (color & 0xff);

            return new SolidColorBrush(Color.FromRgb((byte)r, (byte)g, (byte)b));
        }

        /// <summary>
        /// get the color for te data point by index
        /// </summary>
        public static Brush GetDataPointColor(int count, int indx)
        {
            if (indx < PRIORITYCOLOR.Length)
            {
                return GetPriorityColor(indx);
            }

            // Beyond the palette, the remaining count and index are rebased to zero, so the
            // computed range starts again at RGB_MAX.
            return GetColor(count - PRIORITYCOLOR.Length, indx - PRIORITYCOLOR.Length);
        }
    }
}
