/*
 * Describes the detected operating system as data for rules. The base type holds only the
 * processor architecture. Windows adds version numbers as uints and build, release and
 * installation details as strings.
 */
using CertifiedVersionEngine.DataModel.Enums;

namespace CertifiedVersionEngine.DataModel
{
    /// <summary>
    /// The detected operating system; rules see it as input1.
    /// </summary>
    public abstract class OperatingSystem
    {
        public Architecture Architecture { get; set; }
    }

    public class Windows : OperatingSystem
    {
        public uint MajorVersionNumber { get; set; }
        public uint MinorVersionNumber { get; set; }
        /// <summary>
        /// Held as text, unlike the numeric version parts beside it.
        /// </summary>
        public string BuildNumber { get; set; }
        public string ReleaseId { get; set; }
        public uint UpdateBuildRevision { get; set; }
        public string InstallationType { get; set; }
    }
}
