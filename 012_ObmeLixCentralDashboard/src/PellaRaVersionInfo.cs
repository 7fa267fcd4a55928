/// <summary>
/// Summary description for PellaRaVersionInfo.
/// </summary>
public class PellaRaVersionInfo
{
    /// <summary>
    /// Major version number
    /// </summary>
    public int MajorVersion { get; set; }

    /// <summary>
    /// Minor version number
    /// </summary>
    public int MinorVersion { get; set; }

    /// <summary>
    /// PellaRa build number.
    /// </summary>
    public int BuildNumber { get; set; }
}
