/*
 * Holds constants for finding the stsadm tool through a registry value, naming an environment
 * export file and a product version, and wrapping text in XML CDATA sections.
 */
namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Contains common SharePoint installation and XML string constants
    /// </summary>
    public static class CommonStrings
    {
        public const string StsRootDirRegKeyName  = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Shared Tools\Web Server Extensions\12.0";
        public const string StsRootDirRegValName  = "Location";
        /// <summary>
        /// This path is relative to the directory stored in the Location registry value above.
        /// </summary>
        public const string StsAdmBinRelativePath = "bin\\stsadm.exe";
        public const string EnvironmentInfoFile   = "ExportEnvironment.xml";
        public const string WSSVersion            = "12.0.10.0";
        public const int	EnglishLCID		      = 1033;
        public const string XmlCDataPrefix  	  = "<![CDATA[";
        /// <summary>
        /// This closes what XmlCDataPrefix opens, so text placed between them must not itself
        /// contain this sequence.
        /// </summary>
        public const string XmlCDataPosix	 	  = "]]>";
    }
}
