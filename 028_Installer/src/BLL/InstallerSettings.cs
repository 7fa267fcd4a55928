#region APPLICATION NAMESPACES

#endregion

namespace Installer.BLL
{
    /// <summary>
    /// This class present the Installer Appsettings. This class put into the Logic assembly otherwise it will not accessing from it.
    /// </summary>
    public class InstallerSettings
    {
        /// <summary>
        /// Gets or sets the language and culture.
        /// </summary>
        public Business.Cultures Culture { get; set; }
    }
}
