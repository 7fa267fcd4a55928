/*
 * Orders values that both parse as numbers by numeric value, so "9" comes before "10", and falls
 * back to case-insensitive text order otherwise.
 */
using System.Collections;
using System.Globalization;

namespace Alvovio.UI.Controls
{
    /// <summary>Compares two numbers by value, anything else as text ignoring case.</summary>
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
    {
        /// <summary>
        /// This hides the base method rather than overriding it, so calls made through IComparer or
        /// the base type use plain text order.
        /// </summary>
        public new int Compare(object x, object y)
        {
            double a, b;
            if (x != null && y != null
                && double.TryParse(x.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out a)
                && double.TryParse(y.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out b))
            {
                return a.CompareTo(b);
            }
            return base.Compare(x, y);
        }
    }
}
