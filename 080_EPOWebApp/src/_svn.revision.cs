using System;

/// <summary>
/// Fixed build stamp; the private constructor means all access is static.
/// </summary>
internal sealed class SubversionInfo
{
    private SubversionInfo() { }

    /// <summary>
    ///   Gets the version based on the revision number of the working copy.
    /// </summary>
    public static Version Version { get { return new Version(12, 5, 1, WCRevision); } }

    /// <summary>
    ///   Gets a value indicating whether this version is a beta version.
    /// </summary>
    public static bool IsBeta { get { return false; } }

    /// <summary>
    ///   Gets the version string based on the working copy revision number.
    /// </summary>
    /// <value>The version string of the working copy (including prefix for beta versions).</value>
    public static string VersionString
    {
        // With IsBeta false this returns "12.5.1 revision 5078". ToString(3) drops the fourth
        // component, which is the same revision.
        get
        {
            Version version = Version;
            if (IsBeta)
            {
                return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0} beta revision {1}", version.ToString(3), WCRevision);
            }
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "{0} revision {1}", version.ToString(3), WCRevision);
        }
    }

    /// <summary>
    ///   Gets the working copy path of the checked out commit.
    /// </summary>
    /// <value>
    ///   The working copy path.
    /// </value>
    public static string WCUrl { get { return @"https://svn.example/svn/EPO/branches/7.0"; } }

    /// <summary>
    ///   Gets the working copy revision number.
    /// </summary>
    public static int WCRevision { get { return 5078; } }

    /// <summary>
    ///   Gets a value indicating whether the working copy has local modifications.
    /// </summary>
    public static bool LocalMods { get { return true; } }

    /// <summary>
    ///   Gets a value indicating whether the working copy has mixed revisions.
    /// </summary>
    public static bool MixedRevisions { get { return true; } }

    /// <summary>
    /// Gets the .net target framework.
    /// </summary>
    public static string TargetFramework { get { return @".Net 4.7"; } }
}
