/*
 * Feature categories; General is also the fallback for untagged fields.
 */
namespace CertifiedVersionEngine.Client.UsageData
{
    public enum FeatureCategory
    {
        General,
        Scan,
        Certify,        
    }
}
