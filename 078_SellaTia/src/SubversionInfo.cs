/// <summary>
/// Supplies fixed build details as static read-only properties; VersionString joins Version with a
/// revision label and adds "beta" when IsBeta is true.
/// </summary>
internal sealed class SubversionInfo
{
    /// <summary>
    /// The private constructor blocks instances, since every member is static.
    /// </summary>
    private SubversionInfo()
    {
    }

    public static System.Version Version { get { return new System.Version(12, 5, 2, 1); } }
    public static bool IsBeta { get { return false; } }
    public static string VersionString
    {
        get
        {
            System.Version version = Version;
            if (IsBeta)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} beta revision {1}", version.ToString(3), "12.5.2-1-g6e7ac96a4");
            }
            else
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} revision {1}", version.ToString(3), "12.5.2-1-g6e7ac96a4");
            }
        }
    }
    public static string WCUrl { get { return @""; } }
    public static string WCRevision { get { return @"1-g6e7ac96a4"; } }
    public static string TargetFramework { get { return @".Net 4.7"; } }
}
