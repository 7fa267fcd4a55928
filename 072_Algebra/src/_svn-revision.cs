using System;
using System.Globalization;

/// <summary>
/// Subversion Versioning Information
/// http://sourceforge.net/projects/automaticsvnvers/
/// http://svn.collab.net/repos/svn/trunk/contrib/tools/examine-checkout/
/// </summary>
sealed class SubversionInfo {

	/// <summary>
	/// The private constructor and static members mean no instance is ever created.
	/// </summary>
	private SubversionInfo() { }

	// The version, with the working copy revision as its last part
    public static Version Version { get{ return new Version(5, 4, 1, WCRevision); } }
    
  
    public static bool IsBeta { get{ return (false); } }

	// Generates a fully spelled out version string nicely formated for human consumption
    public static string VersionString { get {
        Version version = Version;

        // IsBeta is constant false, so only the second format is ever produced.
        if(IsBeta)
            return string.Format(CultureInfo.InvariantCulture, "{0} beta revision {1}", version.ToString(3), WCRevision);

        else
            return string.Format(CultureInfo.InvariantCulture, "{0} revision {1}", version.ToString(3), WCRevision);
    } }
    
        
    /// <summary>
    /// URL of your repository, (not your working copy, or else you'd have different
    /// wrong urls on different systems)
    /// </summary>
    public static string WCUrl { get{ return "http://svn.example/svn/project/trunk"; } }

    /// <summary>
    /// Revision number at which the system was compiled
    /// </summary>
    public static int WCRevision { get{ return 3170; } }

    /// <summary>
    /// Denotes whether any modifications (outstanding adds, deletes, or edits)
    /// exist in the working copy from which the system was compiled
    /// </summary>
    public static bool LocalMods { get{ return true; } }

    /// <summary>
    /// Denotes whether mixed revisions exist in the working copy from
    /// which the system was compiled.
    /// </summary>
    public static bool MixedRevisions { get{ return true; } }

    /// <summary>
    /// Describes what the target of compilation was, i.e. build for ".Net
    /// 1.1" or build for ".Net 2.0"
    /// </summary>
    public static string TargetFramework { get{ return ".Net 2.0"; } }
}
