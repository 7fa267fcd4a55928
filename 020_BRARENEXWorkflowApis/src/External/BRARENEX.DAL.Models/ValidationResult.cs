using System;
using System.Linq;
using BRARENEX.Workflow.Apis.Helper.Enums;

namespace BRARENEX.DAL.Models
{
    /// <summary>
    /// Outcome of a subscription validation step.
    /// </summary>
    public enum ValidationResult
    {
        [StringValue("Passed")]
        Passed,
        [StringValue("Failed")]
        Failed
    }

    public static class StringValueExtensions
    {
        /// <summary>The StringValue an enum member is marked with, else its name.</summary>
        public static string GetStringValue(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(StringValueAttribute), false).OfType<StringValueAttribute>().FirstOrDefault();
            return attribute?.Value ?? value.ToString();
        }
    }
}
