/*
 * Turns an enum value into the category and name strings sent with usage events. GetCategory finds
 * the enum field by its name and reads its FeatureCategoryAttribute, falling back to General.
 */
using System;
using System.Reflection;

namespace CertifiedVersionEngine.Client.UsageData
{
    public static class FeatureExtensions
    {
        public static FeatureCategory GetCategory(this Enum value)
        {
            var type = value.GetType();
            // For a value that matches no named member, such as a cast integer, the name is null
            // and GetField then throws.
            var name = Enum.GetName(type, value);
            // Example: Feature.DidScanOs gives Scan, while a field without the attribute gives
            // General.
            return type.GetField(name).GetCustomAttribute<FeatureCategoryAttribute>()?.Category ?? FeatureCategory.General;
        }

        public static string GetCategoryString(this Enum value)
        {
            FeatureCategory category = value.GetCategory();
            return category.ToString();
        }

        public static string GetName(this Enum value)
        {
            return value.ToString();
        }        
    }
}
