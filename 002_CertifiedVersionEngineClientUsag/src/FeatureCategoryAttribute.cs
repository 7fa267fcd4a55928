/*
 * An attribute limited to fields, which tags each Feature enum member with its category;
 * GetCategory reads it back by reflection.
 */
using System;

namespace CertifiedVersionEngine.Client.UsageData
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FeatureCategoryAttribute : Attribute
    {
        public FeatureCategory Category { get; set; }
        public FeatureCategoryAttribute(FeatureCategory category)
        {
            Category = category;
        }
    }
}
