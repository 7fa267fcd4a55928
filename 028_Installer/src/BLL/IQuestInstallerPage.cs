namespace Installer.BLL {

    /// <summary>
    /// Common interface for all Installer pages
    /// </summary>
    public interface IQuestInstallerPage {
        /// <summary>
        /// Page initialization hook. It takes no arguments and returns nothing.
        /// </summary>
        void Setup();
    }
}
