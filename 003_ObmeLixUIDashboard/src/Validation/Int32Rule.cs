/*
 * Accepts a value only if it is a string that parses as an Int32 within the inclusive Min to Max
 * range. Any other input is invalid, with an empty message.
 */
using System;
using System.Windows.Controls;
using System.Net.Sockets;
using System.Globalization;

namespace ObmeLix.UI.Dashboard.Validation
{
    public class Int32Rule : ValidationRule
    {
        public int Max { get; set; }
        public int Min { get; set; }

        public override ValidationResult Validate(Object value, CultureInfo cultureInfo)
        {
            int newint;
            try
            {
                // A non-string value, null, bad format or overflow all throw here and are caught
                // as invalid.
                newint = Int32.Parse((string)value);
            }
            catch
            {
                return new ValidationResult(false, "");
            }

            // Both bounds default to 0, so only "0" passes until they are set. With Min 1 and Max
            // 10, "10" passes and "11" fails.
            if ((newint < Min) || (newint > Max))
            {
                return new ValidationResult(false, "");
            }
            return new ValidationResult(true, null);
        }
    }
}
