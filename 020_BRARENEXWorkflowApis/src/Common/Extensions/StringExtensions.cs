/*
 * Provides string helpers, chiefly turning phone numbers into tel: URIs.
 */
using System.Linq;

namespace BRARENEX.Workflow.Apis.Common.Extensions
{
    public static class StringExtensions
    {
        public const string EmptyString = "";

        /// <summary>A phone number as a line URI ("+1 (555) 010-0199" gives "tel:+15550100199").</summary>
        public static string ToULinuri(this string phoneNumber)
        {
            // Blank input and strings that already start with tel: come back unchanged.
            if (string.IsNullOrWhiteSpace(phoneNumber) || phoneNumber.StartsWith("tel:"))
                return phoneNumber;
            var digits = new string(phoneNumber.Where(char.IsDigit).ToArray());
            // A leading plus survives; every other non-digit character is dropped.
            return "tel:" + (phoneNumber.TrimStart().StartsWith("+") ? "+" : "") + digits;
        }
    }
}
