namespace Installer.Resources {
    
    /// <summary>
    /// The installer's texts (strings.resx), looked up in the current UI culture.
    /// </summary>
    public class strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Installer.Resources.strings", typeof(strings).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string rs64InstallerOn86ArchErrorAndGetSupport {
            get { return ResourceManager.GetString("rs64InstallerOn86ArchErrorAndGetSupport", resourceCulture); }
        }

        public static string rsAppCannotbeActivated {
            get { return ResourceManager.GetString("rsAppCannotbeActivated", resourceCulture); }
        }

        public static string rsCheckingInProgress {
            get { return ResourceManager.GetString("rsCheckingInProgress", resourceCulture); }
        }

        public static string rsConflictMissingDotNet45PlusPrerequisite {
            get { return ResourceManager.GetString("rsConflictMissingDotNet45PlusPrerequisite", resourceCulture); }
        }

        public static string rsConflictMutualExclusive {
            get { return ResourceManager.GetString("rsConflictMutualExclusive", resourceCulture); }
        }

        public static string rsCorruptLicenseMsg {
            get { return ResourceManager.GetString("rsCorruptLicenseMsg", resourceCulture); }
        }

        public static string rsCreatingRestorePoint {
            get { return ResourceManager.GetString("rsCreatingRestorePoint", resourceCulture); }
        }

        public static string rsDestinationSelectionHeader {
            get { return ResourceManager.GetString("rsDestinationSelectionHeader", resourceCulture); }
        }

        public static string rsFatalMsg {
            get { return ResourceManager.GetString("rsFatalMsg", resourceCulture); }
        }

        public static string rsFinalHeader {
            get { return ResourceManager.GetString("rsFinalHeader", resourceCulture); }
        }

        public static string rsFinish {
            get { return ResourceManager.GetString("rsFinish", resourceCulture); }
        }

        public static string rsFinished {
            get { return ResourceManager.GetString("rsFinished", resourceCulture); }
        }

        public static string rsGeneralSolution {
            get { return ResourceManager.GetString("rsGeneralSolution", resourceCulture); }
        }

        public static string rsHTTPInterruptedError {
            get { return ResourceManager.GetString("rsHTTPInterruptedError", resourceCulture); }
        }

        public static string rsHTTPSolution {
            get { return ResourceManager.GetString("rsHTTPSolution", resourceCulture); }
        }

        public static string rsHowtoInstallToadforOracle {
            get { return ResourceManager.GetString("rsHowtoInstallToadforOracle", resourceCulture); }
        }

        public static string rsHowtofindandinstallToadforDB2client {
            get { return ResourceManager.GetString("rsHowtofindandinstallToadforDB2client", resourceCulture); }
        }

        public static string rsHttpsError {
            get { return ResourceManager.GetString("rsHttpsError", resourceCulture); }
        }

        public static string rsInstall {
            get { return ResourceManager.GetString("rsInstall", resourceCulture); }
        }

        public static string rsInstallerAlreadyRunning {
            get { return ResourceManager.GetString("rsInstallerAlreadyRunning", resourceCulture); }
        }

        public static string rsInstallerTitle {
            get { return ResourceManager.GetString("rsInstallerTitle", resourceCulture); }
        }

        public static string rsInsufficientDiskSpace {
            get { return ResourceManager.GetString("rsInsufficientDiskSpace", resourceCulture); }
        }

        public static string rsLicenseAgreementHeader {
            get { return ResourceManager.GetString("rsLicenseAgreementHeader", resourceCulture); }
        }

        public static string rsNext {
            get { return ResourceManager.GetString("rsNext", resourceCulture); }
        }

        public static string rsNoOracleClientExists {
            get { return ResourceManager.GetString("rsNoOracleClientExists", resourceCulture); }
        }

        public static string rsPackageConflictSolution {
            get { return ResourceManager.GetString("rsPackageConflictSolution", resourceCulture); }
        }

        public static string rsPackageConflitError {
            get { return ResourceManager.GetString("rsPackageConflitError", resourceCulture); }
        }

        public static string rsPackageError {
            get { return ResourceManager.GetString("rsPackageError", resourceCulture); }
        }

        public static string rsPackageErrorSolution {
            get { return ResourceManager.GetString("rsPackageErrorSolution", resourceCulture); }
        }

        public static string rsPackageRequiredSpace {
            get { return ResourceManager.GetString("rsPackageRequiredSpace", resourceCulture); }
        }

        public static string rsPleaseWait {
            get { return ResourceManager.GetString("rsPleaseWait", resourceCulture); }
        }

        public static string rsPrerequisiteChecksHeader {
            get { return ResourceManager.GetString("rsPrerequisiteChecksHeader", resourceCulture); }
        }

        public static string rsPrerequisiteFailedNotInstalled {
            get { return ResourceManager.GetString("rsPrerequisiteFailedNotInstalled", resourceCulture); }
        }

        public static string rsPrerequisiteFailedVersionNotCoexist {
            get { return ResourceManager.GetString("rsPrerequisiteFailedVersionNotCoexist", resourceCulture); }
        }

        public static string rsPrerequisiteFailedWithError {
            get { return ResourceManager.GetString("rsPrerequisiteFailedWithError", resourceCulture); }
        }

        public static string rsPrerequisiteFailedWithWarning {
            get { return ResourceManager.GetString("rsPrerequisiteFailedWithWarning", resourceCulture); }
        }

        public static string rsPrerequisitePassed {
            get { return ResourceManager.GetString("rsPrerequisitePassed", resourceCulture); }
        }

        public static string rsPrerequisitesFailedOnError {
            get { return ResourceManager.GetString("rsPrerequisitesFailedOnError", resourceCulture); }
        }

        public static string rsPrerequisitesFailedOnWarning {
            get { return ResourceManager.GetString("rsPrerequisitesFailedOnWarning", resourceCulture); }
        }

        public static string rsPrerequisitesPassed {
            get { return ResourceManager.GetString("rsPrerequisitesPassed", resourceCulture); }
        }

        public static string rsProduct {
            get { return ResourceManager.GetString("rsProduct", resourceCulture); }
        }

        public static string rsProductLicensingHeader {
            get { return ResourceManager.GetString("rsProductLicensingHeader", resourceCulture); }
        }

        public static string rsProductRemovalTotalProgress {
            get { return ResourceManager.GetString("rsProductRemovalTotalProgress", resourceCulture); }
        }

        public static string rsProductSelectRemove {
            get { return ResourceManager.GetString("rsProductSelectRemove", resourceCulture); }
        }

        public static string rsProductSelectionCancelText {
            get { return ResourceManager.GetString("rsProductSelectionCancelText", resourceCulture); }
        }

        public static string rsProductSelectionCancelTitle {
            get { return ResourceManager.GetString("rsProductSelectionCancelTitle", resourceCulture); }
        }

        public static string rsProductSelectionHeader {
            get { return ResourceManager.GetString("rsProductSelectionHeader", resourceCulture); }
        }

        public static string rsProductUninstallationDone {
            get { return ResourceManager.GetString("rsProductUninstallationDone", resourceCulture); }
        }

        public static string rsProductUninstallationHeader {
            get { return ResourceManager.GetString("rsProductUninstallationHeader", resourceCulture); }
        }

        public static string rsProductUninstallationInstallingXofY {
            get { return ResourceManager.GetString("rsProductUninstallationInstallingXofY", resourceCulture); }
        }

        public static string rsSecureCacheError {
            get { return ResourceManager.GetString("rsSecureCacheError", resourceCulture); }
        }

        public static string rsSecureCacheSolution {
            get { return ResourceManager.GetString("rsSecureCacheSolution", resourceCulture); }
        }

        public static string rsSystemSecurityFailure {
            get { return ResourceManager.GetString("rsSystemSecurityFailure", resourceCulture); }
        }

        public static string rsUninstall {
            get { return ResourceManager.GetString("rsUninstall", resourceCulture); }
        }

        public static string rsUnkownError {
            get { return ResourceManager.GetString("rsUnkownError", resourceCulture); }
        }

        public static string rsVCredist2017URL {
            get { return ResourceManager.GetString("rsVCredist2017URL", resourceCulture); }
        }

        public static string rsVCredist2017URLName {
            get { return ResourceManager.GetString("rsVCredist2017URLName", resourceCulture); }
        }

        public static string rsVCredistPrerequisite {
            get { return ResourceManager.GetString("rsVCredistPrerequisite", resourceCulture); }
        }

        public static string rsWelcomeHeader {
            get { return ResourceManager.GetString("rsWelcomeHeader", resourceCulture); }
        }

        public static string rsWhatImpacttoYou {
            get { return ResourceManager.GetString("rsWhatImpacttoYou", resourceCulture); }
        }
    }
}
