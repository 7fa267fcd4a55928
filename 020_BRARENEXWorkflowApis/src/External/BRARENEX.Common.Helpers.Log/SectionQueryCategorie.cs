namespace BRARENEX.Common.Helpers.Log
{
    /// <summary>
    /// The settings sections by id.
    /// </summary>
    public enum SectionQueryCategorie
    {
        DiskUsage = 1,
        PasswordComplexity = 2,
        GeneralSettings = 3,
        AdditionalServices = 4,
        BandwidthUsage = 5
    }
}
