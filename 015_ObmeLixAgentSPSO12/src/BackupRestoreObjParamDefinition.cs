/*
 * Holds parameter names as internal static strings. Four of them contain a {0} placeholder and are
 * templates to fill with string.Format, while the rest are used as they stand.
 */
namespace ObmeLix.Agent.SPSO12
{
    using System.Runtime.CompilerServices;
    using System.Management;

    /// <summary>
    /// An class contains the paramenter name which will be used by backup and restore when expose object.
    /// </summary>
    internal class BackupRestoreObjParamDefinition
    {      

        /// <summary>
        /// These fields are not readonly, so any code in the assembly can reassign them, and every
        /// later reader would see the new name.
        /// </summary>
        internal static string SPInternalLogLocation = "SPInternalLogLocation";
        internal static string SqlFilegroups = "SqlFilegroups";
        /// <summary>
        /// For example, string.Format(SqlPhysicalFile, 2) gives "SqlPhysicalFile2".
        /// </summary>
        internal static string SqlPhysicalFile = "SqlPhysicalFile{0}";
        internal static string SqlFileStreams = "SqlFileStreams";
        internal static string SqlFileStreamPhysicalFile = "SqlFileStreamPhysicalFile{0}";
        internal static string WHostHeader = "WHostHeader";
        internal static string WHostHeaderPort = "WHostHeaderPort";
        /// <summary>
        /// Formatting these two with a value X gives "WHostHeaderX" and "WHostHeaderXPort", which
        /// share their prefix with the plain WHostHeader keys.
        /// </summary>
        internal static string WHostHeaderZone = "WHostHeader{0}";
        internal static string WHostHeaderZonePort = "WHostHeader{0}Port";
        internal static string WHostHeaderZoneDict = "WHostHeaderZoneDict";
        internal static string WHostHeaderZonePortDict = "WHostHeaderZonePortDict";
        internal static string SearchServiceApplicationName = "SearchServiceApplicationName";
       
    }
}
