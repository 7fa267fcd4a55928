/*
 * Lists the features whose usage is reported. Each member is tagged with a FeatureCategory
 * attribute, which GetCategory reads by reflection to set the category string sent with each
 * event.
 */
namespace CertifiedVersionEngine.Client.UsageData
{
    public enum Feature
    {
        [FeatureCategory(FeatureCategory.Scan)]
        DidDownloadProductPolicy,

        [FeatureCategory(FeatureCategory.Scan)]
        DidScanOs,

        [FeatureCategory(FeatureCategory.Certify)]
        DidCheckOsCompliance,

        [FeatureCategory(FeatureCategory.Certify)]
        DidCheckDatabaseServerCompliance,

        [FeatureCategory(FeatureCategory.Certify)]
        DataRetrieveOSPolicy,

        [FeatureCategory(FeatureCategory.Certify)]
        DataRetrieveDbServerPolicy,

        /// <summary>
        /// Test is tagged General explicitly; a member without the attribute would also come out as
        /// General.
        /// </summary>
        [FeatureCategory(FeatureCategory.General)]
        Test,
    }
}
