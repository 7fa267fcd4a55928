/*
 * Validates a node name pattern by rejecting any string that contains a character from a fixed
 * set. It returns a localized error message on the first match.
 */
using System;
using System.Windows.Controls;
using System.Globalization;

using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Validation
{
    class NodeNamePatternValidationRule : ValidationRule
    {
        /// <summary>
        /// Characters such as *, ?, %, ., -, _ and space are not in this set, so "web*01" passes
        /// while "web#01" fails.
        /// </summary>
        static string invalidChars = "`~!@#$^&()=+[]{}\\|;:'\",<>/";
        
        public NodeNamePatternValidationRule()
            : base()
        { }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string str = (string)value;

            for (int i = 0; i < str.Length; i++)
            {
                if (IsCharacterInString(str[i], invalidChars))
                {
                    return new ValidationResult(false, WPFDashboard.Message_NodeNamePatternContainsInvalidChars); 
                }
            }

            return new ValidationResult(true, null);
        }

        private bool IsCharacterInString(char ch, string str)
        {
             // A result of -1 from LastIndexOf means the character is absent from the set.
             return (str.LastIndexOf(ch)==-1)? false:true ;
        }
    }
}
