/*
 * Drives a WiX bootstrapper application from start to finish. Run snapshots the installed Windows
 * Installer products, takes a named mutex so a second instance shows a message and quits, and
 * reads suite variables. It then builds the ordered wizard steps for the launch action, hooks the
 * engine events and shows the main form in a loop that rebuilds the form while UIReloadRequest is
 * set. UpdatePanel turns currentStep into a page and, at some steps, starts engine Detect or Plan;
 * DoNext and DoBack move along Steps. Detect handlers build Packages with conflicts and
 * prerequisites, plan handlers adjust requested states and shortcut arguments, and PlanComplete
 * calls Apply. Cache and execute handlers drive the page's progress, and non-zero statuses
 * collected in EventStatuses make the final step show the error page.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Deployment.WindowsInstaller;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Drawing;
using Quest.Licensing;

using Installer.Resources;
using ErrorEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs;

namespace Installer.BLL
{
    /// <summary>
    /// Derives from the bootstrapper base class, so the engine calls Run on its own thread and
    /// raises the events that HookEvents subscribes to. Wizard state, the package model and the
    /// license cache all live on this one instance, which is shared by the UI pages and the engine
    /// callbacks.
    /// </summary>
    public class Business : BootstrapperApplication
    {
        /// <summary>
        /// Name of the mutex that Run acquires so that only one installer instance runs at a time.
        /// Only its stability matters: any instance built with a different value would not block
        /// this one.
        /// </summary>
        private static string mutextrap      = "{C59AC91C-8F0B-4C69-A3AE-3373CAC7AE1C}";
        
        #region Constants

        /// <summary>
        /// Suffixes added to a package's short name to form engine variable names. For example, a
        /// short name "ABC" with PostfixInstall becomes "ABC_INSTALL", which DoSelection writes,
        /// and with PostfixInstallDir it becomes "ABC_INSTALLDIR", which DoSelection writes and
        /// DetectPackageBegin reads.
        /// </summary>
        public const string PostfixPackage = "_PACKAGE";
        public const string PostfixPackageDefine = "_PACKAGE_DEFINE";
        public const string PostfixInstall = "_INSTALL";
        /// <summary>
        /// Combined with an upper-cased short name in DetectPackageBegin, so the bundle variable
        /// must exist in upper case, for example "ABC_TAGS".
        /// </summary>
        public const string PostfixTags = "_TAGS";
        public const string PostfixInstallDir = "_INSTALLDIR";
        public const string PostfixTargetDir = "_TARGETDIR";
        /// <summary>
        /// Forms per-culture display-name variables. For a multi-language package it is spliced in
        /// after the culture name, giving "&lt;prefix&gt;_EN_DISPLAYNAME".
        /// </summary>
        public const string PostfixDisplayName = "_DISPLAYNAME";
        public const string PostfixLang = "_LANG";
        /// <summary>
        /// Compared against upper-cased SuiteArchitecture and package architecture strings, so
        /// these tokens must stay upper case for the switch in Run and the checks in
        /// DetectPackageComplete to match.
        /// </summary>
        public const string ArchitectureX86 = "X86";
        public const string ArchitectureX64 = "X64";
        /// <summary>
        /// LanguageMultilang is the token that DetectPackageBegin replaces in a multi-language
        /// short name with each culture name plus the display-name suffix.
        /// </summary>
        public const string LanguageEnglish = "EN";
        public const string LanguageChinese = "CHS";
        public const string LanguageMultilang = "MULTILANG";
        /// <summary>
        /// Package and payload id of the .NET Framework 4.5 redistributable. Detect handlers skip
        /// it, ResolveSource only logs it and leaves its source alone, and progress pages show a
        /// fixed name for it.
        /// </summary>
        public const string NetFx45Redist = "NetFx45Redist";
        /// <summary>
        /// Win32 values sent through SendMessage to ask a window to close. They are used while
        /// execute progress runs, when one external installer window is still open.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;

        #endregion
        #region DllImport

        /// <summary>
        /// Returns the window handle as an int, with zero when no top-level window matches both the
        /// class and the title. Callers send the message only when the result is greater than zero.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int FindWindow(string ClassName, string WindowName);

        /// <summary>
        /// Synchronous Win32 SendMessage. Here it is only called with WM_SYSCOMMAND and SC_CLOSE,
        /// which asks the found window to close as if its close box were clicked.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hwnd, uint Message, int wParam, int vParam);
        #endregion Dllimport

        #region Global Variables
        /// <summary>
        /// Set in Run from the SuiteArchitecture variable. It stays false unless that variable
        /// upper-cases to X64.
        /// </summary>
        public bool Is64BitInstaller;

        public string[] PossibleVersions;

        /// <summary>
        /// Pairs an engine event name with the non-zero status it reported. LogEventStatus creates
        /// one for each failing completion event, and any entry makes the Final step load the error
        /// page instead of the normal final page.
        /// </summary>
        public class EventInfo
        {
            public EventInfo(string name, int status)
            {
                Name = name;
                Status = status;
            }
            public string Name { get; private set; }
            public int Status { get; private set; }

        }
        #endregion Global Variables


        #region Internal Variables
        /// <summary>
        /// Read from the executing assembly on every access rather than cached. LogTelemetry writes
        /// it to the engine log at startup.
        /// </summary>
        public Version Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        /// Directory of the executing assembly. BootstrapperApplicationData.xml is opened from here
        /// both by LoadBootstrapperApplicationData and by the XPath lookup in
        /// GetProductCodeFromBAData.
        /// </summary>
        public string Location
        {
            get
            {
                return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }
        }

        /// <summary>
        /// Rebuilt by each GetValidLicenses call. It holds distinct "KeyType-Edition" strings, or
        /// "KeyType-Edition-Platform" for one product, and is null until licenses have been loaded
        /// once.
        /// </summary>
        public List<string> KeyTypesFound { get; private set; }

        #endregion Internal Variables
        #region Public Properties
        /// <summary>
        /// The wizard step on screen. UpdatePanel builds the page for it, DoNext and DoBack move it
        /// along Steps, and ApplyComplete jumps it to Final after a successful install apply.
        /// </summary>
        public InstallerSteps currentStep          { get; private set; }
        /// <summary>
        /// True from DetectBegin until DetectComplete, which lets callers tell whether an engine
        /// detection pass is still running.
        /// </summary>
        public bool           DetectStarted        { get; private set; }
        /// <summary>
        /// When set as the dialog closes, Run's loop builds a new main form at the old position and
        /// size. If this happens on the selection step, the product choices and the selected row
        /// are carried into the new page.
        /// </summary>
        public bool           UIReloadRequest      { get; set;         }
        /// <summary>
        /// The page hosted in the main form. Engine handlers cast it with "as" to the page type
        /// expected for the launch action, so it must be an installation page during Install and a
        /// removal page during Uninstall or Modify, or the cast yields null.
        /// </summary>
        public UserControl    CurrentUserControl   { get; set;         }
        /// <summary>
        /// Handle of the current main form, passed to Engine.Apply as the parent window. Run
        /// refreshes it each time the form is rebuilt.
        /// </summary>
        private  IntPtr       MainFormHandle       { get; set;         }        
        /// <summary>
        /// Filled by DetectPackageBegin with at most one entry per package id, compared without
        /// regard to case. Run sets it to null after the dialog loop ends.
        /// </summary>
        public List<BLL.Package> Packages               { get; private set; }
        /// <summary>
        /// Created on first access, so callers never see null.
        /// </summary>
        public InstallerDetails InstallerDetails              
        {
            get
            {
                if (_installerDetails != null)
                {
                    return _installerDetails;
                }
                else
                {
                    _installerDetails = new InstallerDetails();
                    return _installerDetails;

                }
            }
        }
        
        /// <summary>
        /// Created on first access like InstallerDetails. Run sets its Culture from SuiteCulture,
        /// and PlanPackageBegin compares package cultures against it.
        /// </summary>
        public InstallerSettings InstallerSettings
        {
            get
            {
                if (_InstallerSettings != null)
                {
                    return _InstallerSettings;
                }
                else
                {
                    _InstallerSettings = new InstallerSettings();
                    return _InstallerSettings;
                }
            }

        }
        /// <summary>
        /// Failing completion events recorded by LogEventStatus. The Final step checks only whether
        /// the list is empty.
        /// </summary>
        public List<EventInfo> EventStatuses { get; set; }

        #endregion Public Properties

        #region Private Variables
        /// <summary>
        /// License acceptance. Once true it stays true: DoNext reads the page checkbox only while
        /// this is false, and UpdatePanel restores the checkbox from it when the user returns to
        /// that page.
        /// </summary>
        public  Boolean               AcceptedTPA                 = false;
        /// <summary>
        /// Set by the Installation and Uninstallation steps just before Engine.Plan, so that
        /// PlanComplete starts Engine.Apply at once. While false, a plan finishes without applying.
        /// </summary>
        public Boolean ApplyAfterPlanComplete = false;
        /// <summary>
        /// Created in Run with this instance. It supplies the product name, version and id that
        /// every licensing call uses.
        /// </summary>
        public InstallerKeyData InstallerKeyData;
        public UIL.MainForm mainForm;
        private  InstallerSettings              _InstallerSettings;
        /// <summary>
        /// Set by ApplyComplete when the engine reports that a restart is required. Shutdown then
        /// asks the user whether to restart now.
        /// </summary>
        Boolean                       restartRequired             = false;
        /// <summary>
        /// Ordered steps for the launch action, built once in Run. DoNext and DoBack move by index,
        /// so the order here is the order the user sees.
        /// </summary>
        private List<InstallerSteps> Steps = new List<InstallerSteps>();
        /// <summary>
        /// Copied from the selection page in DoNext. When true, the removal step plans a full
        /// Uninstall; otherwise it plans a Modify.
        /// </summary>
        Boolean AllProductsSelected = false;
        /// <summary>
        /// Package ids whose progress event has already been logged, so the frequent progress
        /// callbacks write the event name only the first time for each package.
        /// </summary>
        List<string> executeProgressEventPackageIds = new List<string>();
        List<string> cacheAquiredProgressEventPackageIds = new List<string>();
        private InstallerDetails                _installerDetails;

        /// <summary>
        /// Number of products picked on the selection page. Cache acquire handlers use it as the
        /// total in "n of total" progress.
        /// </summary>
        int                           selectedProducts;
        /// <summary>
        /// Product choices saved from the selection page when the form reloads. UpdatePanel applies
        /// them to the new selection page.
        /// </summary>
        public Dictionary<string, bool> selections;
        int                           selectedProductIndex;
        /// <summary>
        /// Root destination folder captured from the destination page in DoNext and handed to the
        /// selection, destination and prerequisite pages when they are built.
        /// </summary>
        private string                directory;

        /// <summary>
        /// Package count reported by ExecuteBegin, minus one when the assistant package is in
        /// Packages. ExecutePackageBegin skips that package, so the displayed total matches the
        /// packages that are shown.
        /// </summary>
        private int                   enginepackagecount;
        /// <summary>
        /// Deserialized from BootstrapperApplicationData.xml. It stays null when loading fails,
        /// because that exception is only logged.
        /// </summary>
        public BootstrapperApplicationData bootstrapperData;

        
        /// <summary>
        /// Running index shown as "n of total". CacheBegin and ExecuteBegin reset it to 0,
        /// CacheAcquireBegin and ExecutePackageBegin add one before they display, and every
        /// Business_Error call and every TryAgain verify failure subtract one.
        /// </summary>
        int                           currentProduct;
        /// <summary>
        /// Snapshot of every Windows Installer product in every user context, taken when Run
        /// starts. Detect handlers search it by product code to find per-user installs and
        /// architecture conflicts.
        /// </summary>
        public List<ProductInstallation> AllInstallations;
        #endregion Private Variables

        #region Enumerations
        /// <summary>
        /// Order matters here: DoBack compares steps with "&gt;" against Steps[0], so the enum must
        /// list steps in the same order the wizard uses them.
        /// </summary>
        public enum InstallerSteps
        {
            Welcome,
            LicenseAgreement,
            ProductLicensing,
            ProductSelection,
            DestinationSelection,
            Prerequisite,
            Installation,
            Uninstallation,
            Final
        }
        /// <summary>
        /// Run casts the numeric SuiteCulture variable to this type, and PlanPackageBegin compares
        /// it with each package's first culture. Its names are also spliced into display-name
        /// variable names.
        /// </summary>
        public enum Cultures
        {
            EN = 1033,
            ZH = 4
        }
        /// <summary>
        /// GetValidLicenses compares these names, as strings, with the comma-separated SuiteFlavor
        /// variable, so the variable must spell "Commercial" and "Trial" exactly.
        /// </summary>
        public enum SuiteFlavor
        {
            Commercial = 0,
            Trial = 1
        }
        public enum Architecture
        {
            x86 = 0,
            x64 = 9
        }
        #endregion Enumerations
        #region CTORS
        /// <summary>
        /// Creates the lists that detect handlers and LogEventStatus add to. Installations,
        /// licenses and steps are loaded later in Run.
        /// </summary>
        public Business()
        {
            Packages                    = new List<Package>();
            EventStatuses               = new List<EventInfo>();
            DetectStarted = false;
        }
        #endregion CTORS
        #region ATTRIBUTES
        #endregion ATTRIBUTES
        #region Business Logic

        /// <summary>
        /// Writes a verbose engine log line tagged with the managed thread id and the event name,
        /// so that lines from the engine callback threads and the UI thread can be told apart.
        /// </summary>
        public void LogEvent(string Name, string message)
        {
            Engine.Log(LogLevel.Verbose, string.Format("ThreadID:[{0}]:EventName:[{1}] {2}", Thread.CurrentThread.ManagedThreadId.ToString(), Name, message));

        }

        /// <summary>
        /// Same format as the other overload, without the message part.
        /// </summary>
        public void LogEvent(string Name)
        {
            Engine.Log(LogLevel.Verbose, string.Format("ThreadID:[{0}]:EventName:[{1}]", Thread.CurrentThread.ManagedThreadId.ToString(), Name));

        }



        /// <summary>
        /// Attaches one handler to each engine event this class uses. Run calls it once, after
        /// building Steps and before the first form; calling it a second time would run every
        /// handler twice per event.
        /// </summary>
        private void HookEvents()
        {
            ApplyBegin += Business_ApplyBegin;
            ApplyComplete += Business_ApplyComplete;
            CacheAcquireBegin += Business_CacheAcquireBegin;
            CacheAcquireComplete += Business_CacheAcquireComplete;
            CacheAcquireProgress += Business_CacheAcquireProgress;
            CacheBegin += Business_CacheBegin;
            CacheComplete += Business_CacheComplete;
            CachePackageBegin += Business_CachePackageBegin;
            CachePackageComplete += Business_CachePackageComplete;
            CacheVerifyBegin += Business_CacheVerifyBegin;
            CacheVerifyComplete += Business_CacheVerifyComplete;
            DetectBegin += Business_DetectBegin;
            DetectComplete += Business_DetectComplete;
            DetectForwardCompatibleBundle += Business_DetectForwardCompatibleBundle;
            DetectMsiFeature += Business_DetectMsiFeature;
            DetectPackageBegin += Business_DetectPackageBegin;
            DetectPackageComplete += Business_DetectPackageComplete;
            DetectPriorBundle += Business_DetectPriorBundle;
            DetectRelatedBundle += Business_DetectRelatedBundle;
            DetectRelatedMsiPackage += Business_DetectRelatedMsiPackage;
            DetectTargetMsiPackage += Business_DetectTargetMsiPackage;
            DetectUpdateBegin += Business_DetectUpdateBegin;
            DetectUpdateComplete += Business_DetectUpdateComplete;
            Elevate += Business_Elevate;
            Error += Business_Error;
            ExecuteBegin += Business_ExecuteBegin;
            ExecuteComplete += Business_ExecuteComplete;
            ExecuteFilesInUse += Business_ExecuteFilesInUse;
            ExecuteMsiMessage += Business_ExecuteMsiMessage;
            ExecutePackageBegin += Business_ExecutePackageBegin;
            ExecutePackageComplete += Business_ExecutePackageComplete;
            ExecutePatchTarget += Business_ExecutePatchTarget;
            ExecuteProgress += Business_ExecuteProgress;
            PlanBegin += Business_PlanBegin;
            PlanComplete += Business_PlanComplete;
            PlanMsiFeature += Business_PlanMsiFeature;
            PlanPackageBegin += Business_PlanPackageBegin;
            PlanPackageComplete += Business_PlanPackageComplete;
            PlanRelatedBundle += Business_PlanRelatedBundle;
            PlanTargetMsiPackage += Business_PlanTargetMsiPackage;
            Progress += Business_Progress;
            RegisterBegin += Business_RegisterBegin;
            RegisterComplete += Business_RegisterComplete;
            ResolveSource += Business_ResolveSource;
            RestartRequired += Business_RestartRequired;
            Shutdown += Business_Shutdown;
            Startup += Business_Startup;
            SystemShutdown += Business_SystemShutdown;
            UnregisterBegin += Business_UnregisterBegin;
            UnregisterComplete += Business_UnregisterComplete;
        }

        /// <summary>
        /// Records only non-zero statuses. A zero status is success and is dropped, so a clean run
        /// leaves EventStatuses empty and the Final step shows the normal page.
        /// </summary>
        private void LogEventStatus(string name, int status)
        {
         if (status != 0)
                {
                    EventStatuses.Add(new EventInfo(name,status));
                }
        }

     #region Event Handlers
        /// <summary>
        /// Logs the status in hexadecimal, for example 1603 as "0x643", and records any failure for
        /// the final page.
        /// </summary>
        private void Business_UnregisterComplete(object sender, UnregisterCompleteEventArgs e)
        {
            LogEvent("UnregisterComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("UnregisterComplete", e.Status);
        }

        private void Business_UnregisterBegin(object sender, UnregisterBeginEventArgs e)
        {
            LogEvent("UnregisterBegin");
        }

        private void Business_SystemShutdown(object sender, SystemShutdownEventArgs e)
        {
            LogEvent("SystemShutdown");
        }

        private void Business_Startup(object sender, StartupEventArgs e)
        {
            LogEvent("Startup");
        }

        /// <summary>
        /// Prompts only when ApplyComplete has flagged a restart. Answering No leaves e.Result
        /// unchanged, so the engine shuts down without restarting.
        /// </summary>
        private void Business_Shutdown(object sender, ShutdownEventArgs e)
        {
            LogEvent("Shutdown");
            if (restartRequired)
            {
                DialogResult result = MessageBox.Show("A restart is required to finish installation. You can reboot now or reboot later. Would you like to reboot now?", "Reboot required.", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    e.Result = Result.Restart;
                }
            }
        }

        private void Business_RestartRequired(object sender, RestartRequiredEventArgs e)
        {
            LogEvent("RestartRequired");
        }

        /// <summary>
        /// Runs when the engine cannot find a payload. The .NET payload is only logged. A payload
        /// whose id differs from its package or container id is looked up by its own id, used as a
        /// short name. Otherwise the package id is mapped to a short name first. The URL found
        /// becomes the download source, and Download is returned only when the local file is
        /// missing and the event carries a download source; otherwise the result is Error.
        /// </summary>
        private void Business_ResolveSource(object sender, ResolveSourceEventArgs e)
        {
            LogEvent("ResolveSource", String.Format("PackageOrContainerId=[{0}], PayloadId=[{1}]", e.PackageOrContainerId, e.PayloadId));
            string url = string.Empty;
            // Both sides are upper-cased and also compared ignoring case, so any casing of the
            // redistributable id takes this branch.
            if (e.PayloadId.ToUpperInvariant().Equals(NetFx45Redist.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase))
            {
                Engine.Log(LogLevel.Verbose, NetFx45Redist);
            }
            else if (!e.PackageOrContainerId.ToUpperInvariant().Equals(e.PayloadId.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase))
            {
                string requesturl, fileid;
                // If the lookup fails in this branch, e.Result is left as the engine set it; only
                // the package-id branch below returns Abort.
                if (GetUrlForPackageByShortName(e.PayloadId, out url, out requesturl, out fileid))
                {
                    Engine.SetDownloadSource(e.PackageOrContainerId, e.PayloadId, url, null, null);
                    Engine.Log(LogLevel.Verbose, string.Format("NewUrl=[{0}]", url));
                    // e.DownloadSource is the value the event arrived with, read after
                    // SetDownloadSource, so an empty incoming source leads to Error even when a
                    // new URL was just set.
                    if (!File.Exists(e.LocalSource) && !String.IsNullOrEmpty(e.DownloadSource))
                    {
                        e.Result = Result.Download;
                    }
                    else
                    {
                        e.Result = Result.Error;
                        Engine.Log(LogLevel.Verbose, string.Format("NewUrl=[{0}],LocalSource=[{1}],DownloadSource=[{2}]", url, e.LocalSource, e.DownloadSource));
                    }
                }
            }
            else
            {
                // Unlike the branch above, a failed lookup here returns Abort, which stops the
                // engine's acquisition instead of reporting a source error.
                if (GetUrlForPackageById(e.PackageOrContainerId, out url))
                {
                    Engine.SetDownloadSource(e.PackageOrContainerId, e.PayloadId, url, null, null);
                    Engine.Log(LogLevel.Verbose, string.Format("NewUrl=[{0}]", url));
                    if (!File.Exists(e.LocalSource) && !String.IsNullOrEmpty(e.DownloadSource))
                    {
                        e.Result = Result.Download;
                    }
                    else
                    {
                        e.Result = Result.Error;
                        Engine.Log(LogLevel.Verbose, string.Format("NewUrl=[{0}],LocalSource=[{1}],DownloadSource=[{2}]", url, e.LocalSource, e.DownloadSource));
                    }
                    
                }
                else
                {
                    Engine.Log(LogLevel.Verbose, string.Format("NewUrl=[{0}]", url));
                    e.Result = Result.Abort;
                }
            }

            // An Error result is also routed through Business_Error with a fixed code. Its package
            // id is the text "ResolveSource", which matches no package, so the call only logs and
            // decrements currentProduct.
            if (e.Result == Result.Error)
            {
                string[] messageparts = new string[] { };
                string Error = "Unknown Error";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.Elevate, "ResolveSource", 101, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }
        }

        /// <summary>
        /// Finds the Package whose id matches without regard to case, then resolves by its short
        /// name. The package must already be in Packages, which DetectPackageBegin fills before any
        /// source is needed.
        /// </summary>
        private bool GetUrlForPackageById(string packageid, out string new_url)
        {
            string requesturl, fileid;
            var package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(packageid.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            string packageShortName = package.ShortName;
            return GetUrlForPackageByShortName(packageShortName, out new_url, out requesturl, out fileid);

        }

        /// <summary>
        /// Builds the download request for a short name. The file id comes from the engine variable
        /// "&lt;short&gt;_STAGE" or "&lt;short&gt;_PRODUCTION", chosen by the web service's
        /// StagingEnvironment flag. The first cached license key, or an empty string when there is
        /// none, goes with the request. A failed call is retried once after ten seconds, and the
        /// request and URL are logged either way before the result is returned.
        /// </summary>
        private bool GetUrlForPackageByShortName(string packageShortName, out string new_url, out string requesturl, out string fileid)
        {
            bool result = false;
            WebServices services = new WebServices();
            string key = string.Empty;
            if (services.StagingEnvironment)
            {
                // For example, short name "ABC" in staging reads the variable "ABC_STAGE"; in
                // production it reads "ABC_PRODUCTION".
                fileid = Engine.StringVariables[packageShortName + "_STAGE"];
            }
            else
            {
                fileid = Engine.StringVariables[packageShortName + "_PRODUCTION"];

            }

            // Reading KeyList loads licenses when the cached list is empty. Only masked keys are
            // logged: with several keys, the first and last are written.
            if (KeyList != null && KeyList.Count != 0)
            {
                if (KeyList.Count > 1) 
                {
                    LogEvent("KeyList", MaskLicenseKey(KeyList.First().LicenseKey));
                    LogEvent("KeyList", MaskLicenseKey(KeyList.Last().LicenseKey));
                }
                else
                {
                    LogEvent("KeyList", MaskLicenseKey(KeyList.First().LicenseKey));
                }
                // Only the first valid key is sent, whatever the number of keys found.
                key = KeyList.First().LicenseKey;
            }


            // The out parameters are overwritten by the retry, so what gets logged below comes
            // from the last attempt.
            result = services.GetUrlForFileId(key, fileid, out requesturl, out new_url);
            //Give it one more try if the first fails.
            if (!result)
            {
                // Blocks this engine callback for ten seconds before the single retry.
                Thread.Sleep(10000);
                result = services.GetUrlForFileId(key, fileid, out requesturl, out new_url);

            }

            if (!result)
            {
                //It failed even after a retry...
                LogEvent("PackageRequest", requesturl);
                LogEvent("GetUrlForPackage", new_url);
                return false;
            }
            LogEvent("PackageRequest", requesturl);
            LogEvent("GetUrlForPackage", new_url);
            return true;


        }

        /// <summary>
        /// Hides all but the last four characters. For example, "ABCD-1234" has 9 characters and
        /// becomes 5 asterisks followed by "1234". Null, empty or strings of four characters or
        /// fewer return "****", so short keys are never shown in part.
        /// </summary>
        private static string MaskLicenseKey(string licenseKey)
        {
            if (string.IsNullOrEmpty(licenseKey) || licenseKey.Length <= 4)
            {
                return "****";
            }
            return new string('*', licenseKey.Length - 4) + licenseKey.Substring(licenseKey.Length - 4);
        }
            
      

        /// <summary>
        /// A failed registration is logged, recorded for the final page and reported through
        /// Business_Error with a fixed code. Its package id names the event, so no package record
        /// is updated.
        /// </summary>
        private void Business_RegisterComplete(object sender, RegisterCompleteEventArgs e)
        {
            LogEvent("RegisterComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("RegisterComplete", e.Status);
            if (e.Status != (int)ErrorCode.Success)
            {
                String[] messageparts = new string[] { };
                String Error = "Unknown Error";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.Elevate, "RegisterComplete", 510, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }
        }

        private void Business_RegisterBegin(object sender, RegisterBeginEventArgs e)
        {
             LogEvent("RegisterBegin");
        }

        /// <summary>
        /// Logs only the event name; overall progress on the pages comes from the cache acquire and
        /// execute progress handlers.
        /// </summary>
        private void Business_Progress(object sender, ProgressEventArgs e)
        {
             LogEvent("Progress");
        }

        private void Business_PlanTargetMsiPackage(object sender, PlanTargetMsiPackageEventArgs e)
        {
            LogEvent("PlanTargetMsiPackage");
        }

        private void Business_PlanRelatedBundle(object sender, PlanRelatedBundleEventArgs e)
        {
            LogEvent("PlanRelatedBundle");
        }

        /// <summary>
        /// Runs after each package is planned. For every package except the assistant, it adds
        /// start-menu shortcut entries to SHORTCUTARGS: Uninstall adds a removal entry unless the
        /// package is superseded, Modify always adds one, and Install or MinorUpgrade adds an
        /// install entry. A failing status is then reported with the package id, so Business_Error
        /// stores the code on that package.
        /// </summary>
        private void Business_PlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            LogEvent("PlanPackageComplete", string.Format("State=[{0}], Status=[0x{1}]", e.State, e.Status.ToString("X")));
            LogEventStatus("PlanPackageComplete", e.Status);
            // The assistant package's id is compared here case-sensitively and spelled as it
            // appears in the bundle.
            if (e.PackageId != "ToadInstallerAssitant")
            {
                switch (e.Execute)
                {
                    case ActionState.Uninstall:
                        if (e.State != PackageState.Superseded)
                        {
                            ApplyCustomUnInstallActions(e.PackageId);
                        }
                        break;
                    case ActionState.Modify:
                        ApplyCustomUnInstallActions(e.PackageId);
                        break;
                    case ActionState.Install:
                    case ActionState.MinorUpgrade:
                        ApplyCustomInstallActions(e.PackageId);
                        break;
                }
            }
            if (e.Status != (int)ErrorCode.Success)
            {
                String[] messageparts = new string[] { };
                String Error = "Unknown Error";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.WindowsInstaller, e.PackageId, e.Status, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }
        }

        /// <summary>
        /// Overrides the engine's requested state for each package before planning. The assistant
        /// package is always requested Present. Under Install, packages already installed stay
        /// Present when the engine asks for Absent, and several product-specific rules follow.
        /// Under Uninstall or Modify, language and minor-update rules apply, and packages with
        /// Install equal to 1 are kept Present. Later rules see the state earlier rules set.
        /// </summary>
        private void Business_PlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            var package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(e.PackageId.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            if (e.PackageId == "ToadInstallerAssitant")
            {
                e.State = RequestState.Present;
                LogEvent(string.Format("PlanPackageBegin: {0}, RequestState = {1}, Command Action = {2}", e.PackageId, e.State, Command.Action));
            }
            else
            {
                // Example: an installed package (State Present) for which the engine requests
                // Absent during Install is re-requested Present, so installing a selection never
                // removes products already there.
                if (Command.Action == LaunchAction.Install && package != null && package.State == PackageState.Present && e.State == RequestState.Absent)
                {
                    e.State = RequestState.Present;
                }
                // A package of one named product that is absent, related as a minor update and not
                // chosen is planned as None, so it is neither installed nor removed.
                if (Command.Action == LaunchAction.Install && package != null && package.ProductName.ToUpperInvariant().Contains("TOADFORSAP") && package.Operation == RelatedOperation.MinorUpdate && package.State == PackageState.Absent && package.Install == 0)
                {
                    e.State = RequestState.None;
                }
                // For one named product that detection marked Obsolete but the user chose (Install
                // 1), with the engine asking None: it is installed only when no conflicts were
                // recorded; otherwise it stays None.
                if (Command.Action == LaunchAction.Install && package != null && String.Compare(package.ProductName, "BenchmarkFactory", true) == 0 && package.State == PackageState.Obsolete && package.Install == 1 && e.State == RequestState.None)
                {
                    if (package.ConflictList.Count == 0)
                    {
                        e.State = RequestState.Present;
                    }
                    else
                    {
                        e.State = RequestState.None;
                    }
                }
                else if (Command.Action == LaunchAction.Install)
                {
                    // For one named product whose first culture differs from the suite culture,
                    // planning is skipped, so only the variant in the installer's language is
                    // acted on.
                    if (package != null && String.Compare(package.ProductName, "toadfororacle", true) == 0 && package.Cultures[0] != InstallerSettings.Culture)
                    {
                        e.State = RequestState.None;
                    }
                    else if (package != null && package.ProductName.ToUpperInvariant().Equals("SPOTLIGHTONSQLSERVER", System.StringComparison.OrdinalIgnoreCase) && e.State == RequestState.Absent && package.State == PackageState.Present)
                    {
                        e.State = RequestState.Present;
                    }
                    else if (package != null && package.ProductName.ToUpperInvariant().Equals("SPOTLIGHTONORACLE", System.StringComparison.OrdinalIgnoreCase) && e.State == RequestState.Absent && package.State == PackageState.Present)
                    {
                        e.State = RequestState.Present;
                    }
                    else if (package != null && package.ProductName.ToUpperInvariant().Equals("CODETESTERORACLE", System.StringComparison.OrdinalIgnoreCase) && e.State == RequestState.Absent && package.State == PackageState.Present)
                    {
                        e.State = RequestState.Present;
                    }
                }
                else if (Command.Action == LaunchAction.Uninstall || Command.Action == LaunchAction.Modify)
                {
                    if (package != null)
                    {
                        // The same language rule as in Install: a variant whose first culture
                        // differs from the suite culture is left alone during removal.
                        if (String.Compare(package.ProductName, "toadfororacle", true) == 0 && package.Cultures[0] != InstallerSettings.Culture)
                        {
                            e.State = RequestState.None;
                        }
                        if (package.ProductName.ToUpperInvariant().Contains("TOADFORSAP") && package.Operation == RelatedOperation.MinorUpdate && package.State == PackageState.Absent && package.Install == 0)
                        {
                            e.State = RequestState.None;
                        }
                        // During removal, Install equal to 1 marks a package to keep.
                        // SetInstalledFlag sets it for installed packages, so the selection page
                        // has to clear it for those chosen for removal.
                        if (package.Install == 1)
                        {
                            if (e.State == RequestState.Absent)
                                e.State = RequestState.Present;
                            LogEvent(string.Format("PlanPackageBegin: {0}, State = {1}, Package Install = {2}, Command Action = {3}", e.PackageId, e.State, package.Install.ToString(), Command.Action));

                        }
                        // Here the package record, not the request, is set to Present when a
                        // current per-user install exists and removal was requested; the engine's
                        // request is left as Absent.
                        if (package.ConflictList.Contains(ConflictType.CurrentPerUserInstallation) && e.State == RequestState.Absent)
                        {
                            package.State = PackageState.Present;
                        }
                    }
                }
            }

            // Logs the final request next to the package's recorded state, using Unknown when the
            // id matched no package.
            LogEvent(string.Format("PlanPackageBegin: {0}, State = {1}, Package State ={2}, Command Action = {3}", e.PackageId, e.State, package != null ? package.State : PackageState.Unknown, Command.Action));
        }

        private void Business_PlanMsiFeature(object sender, PlanMsiFeatureEventArgs e)
        {
             LogEvent("PlanMsiFeature");
        }

        /// <summary>
        /// Logs and records the status. When ApplyAfterPlanComplete is set, apply starts right away
        /// with the main form as parent, so one Plan call from UpdatePanel carries through to
        /// execution.
        /// </summary>
        private void Business_PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            LogEvent("PlanComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("PlanComplete", e.Status);
            if (ApplyAfterPlanComplete)
            {
                Engine.Apply(MainFormHandle);
            }
            
        }

        private void Business_PlanBegin(object sender, PlanBeginEventArgs e)
        {
             LogEvent("PlanBegin");
        }

        /// <summary>
        /// Forwards progress to the page that matches the launch action. For one named product
        /// during Uninstall or Modify, it closes a known external installer window if one is open
        /// and shows that package's progress as 100 instead of the reported value.
        /// </summary>
        private void Business_ExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {

            // Logs the event name once per package, so the frequent progress callbacks do not
            // flood the log.
            if (!executeProgressEventPackageIds.Contains(e.PackageId)) {
                LogEvent("ExecuteProgress");
                executeProgressEventPackageIds.Add(e.PackageId);
            }
                var command = Command;
                switch (command.Action) 
                {

                    case LaunchAction.Install:
                        
                        // During Install the page must be the installation page; the "as" cast
                        // yields null otherwise.
                        var control = CurrentUserControl as UIL.ProductInstallation;
                        control.SetOverallExecuteProgress(e.OverallPercentage);
                        break;
                case LaunchAction.Modify:
                    {
                        
                        var control2 = CurrentUserControl as UIL.ProductUninstallation;
                        if (e.PackageId.ToUpperInvariant().Contains("SPOTLIGHTONSQLSERVER"))
                        {
                           
                             
                           // Looks up the external window by its exact class name and title; a
                           // result of zero means it is not open and nothing is sent.
                           int result =  FindWindow("TfrmInstallCenter", "Spotlight on SQL Server Installation Center");
                            if (result > 0)
                            {
                                
                                SendMessage(result, WM_SYSCOMMAND, SC_CLOSE, 0);
                            }
                            control2.SetPayloadExecuteProgress(100);
                            control2.SetOverallExecuteProgress(e.OverallPercentage);
                        }
                        else
                        {
                            control2.SetPayloadExecuteProgress(e.ProgressPercentage);
                            control2.SetOverallExecuteProgress(e.OverallPercentage);
                        }
                        break;
                     }
                case LaunchAction.Uninstall:
                        {
                         
                            var control2 = CurrentUserControl as UIL.ProductUninstallation;
                            if (e.PackageId.ToUpperInvariant().Contains("SPOTLIGHTONSQLSERVER"))
                            {

                                int result = FindWindow("TfrmInstallCenter", "Spotlight on SQL Server Installation Center");
                                if (result > 0)
                                {

                                    SendMessage(result, WM_SYSCOMMAND, SC_CLOSE, 0);
                                }
                                control2.SetPayloadExecuteProgress(100);
                                control2.SetOverallExecuteProgress(e.OverallPercentage);

                            }
                            else
                            {
                                control2.SetPayloadExecuteProgress(e.ProgressPercentage);
                                control2.SetOverallExecuteProgress(e.OverallPercentage);
                            }
                            break;
                        }
                }

            
        }

        private void Business_ExecutePatchTarget(object sender, ExecutePatchTargetEventArgs e)
        {
             LogEvent("ExecutePatchTarget");
        }

        /// <summary>
        /// Updates the page when a package finishes. For one named product during Uninstall or
        /// Modify, it also looks up the installed product by its display name among all contexts
        /// and removes it through msiexec with its braced product code, waiting for the process to
        /// exit. Any other package just shows its completion. A failing status is then reported
        /// with the package id.
        /// </summary>
        private void Business_ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            LogEvent("ExecutePackageComplete", string.Format("Package=[{0}, Status=[0x{1}]", e.PackageId, e.Status.ToString("X")));
            LogEventStatus("ExecutePackageComplete", e.Status);
            switch (Command.Action)
            {
                case LaunchAction.Install:
                    var control = CurrentUserControl as UIL.ProductInstallation;
                    control.ShowExecutePackageComplete(e.PackageId, currentProduct, enginepackagecount);
                    break;
                case LaunchAction.Modify:
                    {
                        var control2 = CurrentUserControl as UIL.ProductUninstallation;
                        if (e.PackageId.ToUpperInvariant().Contains("SPOTLIGHTONSQLSERVER"))
                        {
                            control2.ShowExecutePackageBegin(e.PackageId, currentProduct, enginepackagecount);
                            try
                            {
                                // Re-reads installed products at this point instead of using
                                // AllInstallations, so the list reflects what execution has
                                // already changed.
                                var installations = ProductInstallation.GetProducts(null, null, UserContexts.All).ToList();
                                if (installations != null)
                                {
                                    string productCode = installations.Find(I => I.ProductName.ToString().ToUpperInvariant().Equals("SPOTLIGHT ON SQL SERVER")).ProductCode;
                                    Guid productGuid;
                                    // Example: a code parsed as a GUID is formatted by
                                    // ToString("B") in braces and upper-cased, for example
                                    // "{0A1B...}", which is the form msiexec /x accepts. An empty
                                    // or unparsable code skips the removal.
                                    if (productCode != string.Empty && Guid.TryParse(productCode, out productGuid))
                                    {
                                        // "start /wait" makes cmd return only after msiexec ends,
                                        // "/qb" gives basic UI without prompts, and WaitForExit
                                        // then blocks this engine callback until the removal
                                        // finishes.
                                        var startinf = new ProcessStartInfo("cmd.exe", string.Format(@"/c start /wait msiexec.exe /x{0} /qb", productGuid.ToString("B").ToUpperInvariant()));
                                        startinf.WindowStyle = ProcessWindowStyle.Hidden;
                                        var proc = Process.Start(startinf);
                                        proc.WaitForExit();
                                    }

                                }
                            }
                            catch (SystemException exc)
                            {
                                LogEvent("ExecutePackageComplete", String.Format("The Execption Error: {0}", exc.Message));

                            }
 
                            control2.SetPayloadExecuteProgress(100);
                        }
                        else
                        {
                            control2.ShowExecutePackageComplete(e.PackageId, currentProduct, enginepackagecount);
                        }
                        break;
                    }

                case LaunchAction.Uninstall:
                    {
                        var control2 = CurrentUserControl as UIL.ProductUninstallation;
                        if (e.PackageId.ToUpperInvariant().Contains("SPOTLIGHTONSQLSERVER"))
                        {
                            control2.ShowExecutePackageBegin(e.PackageId, currentProduct, enginepackagecount);
                            try
                            {
                                var installations = ProductInstallation.GetProducts(null, null, UserContexts.All).ToList();
                                if (installations != null)
                                {
                                    string productCode = installations.Find(I => I.ProductName.ToString().ToUpperInvariant().Equals("SPOTLIGHT ON SQL SERVER")).ProductCode;
                                    Guid productGuid;
                                    if (productCode != string.Empty && Guid.TryParse(productCode, out productGuid))
                                    {
                                        var startinf = new ProcessStartInfo("cmd.exe", string.Format(@"/c start /wait msiexec.exe /x{0} /qb", productGuid.ToString("B").ToUpperInvariant()));
                                        startinf.WindowStyle = ProcessWindowStyle.Hidden;
                                        var proc = Process.Start(startinf);
                                        proc.WaitForExit();
                                    }

                                }
                            }
                            catch (SystemException exc)
                            {
                                LogEvent("ExecutePackageComplete", String.Format("The Execption Error: {0}", exc.Message));

                            }

                            control2.SetPayloadExecuteProgress(100);
                        }
                        else
                        {
                            control2.ShowExecutePackageComplete(e.PackageId, currentProduct, enginepackagecount);
                        }
                        break;
                    }
            }
            // Any non-zero status is reported with a fixed per-machine message, which
            // Business_Error stores on the matching package.
            if (e.Status != (int)ErrorCode.Success)
            {
                String[] messageparts = new string[] { };
                String Error = "Failed to configure per-machine MSI package.";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.WindowsInstaller, e.PackageId, e.Status, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }
        }
        /// <summary>
        /// Appends an uninstall shortcut entry for a package to SHORTCUTARGS. The first entry is
        /// prefixed with the word UNINSTALL and later ones are joined with "|". For example,
        /// start-menu names A and then B give: UNINSTALL "A"|"B". Nothing is added when the package
        /// is unknown or has no "&lt;short&gt;_STARTSHORTCUTNAME" variable.
        /// </summary>
        private void ApplyCustomUnInstallActions(string packageid)
        {
            Package package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(packageid.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            if (package != null)
            {
                if (Engine.StringVariables.Contains(package.ShortName + "_STARTSHORTCUTNAME"))
                {
                    string programArgs = Engine.StringVariables["SHORTCUTARGS"];
                    string Startname = Engine.StringVariables[package.ShortName.ToUpperInvariant() + "_STARTSHORTCUTNAME"];
                    string suiteName = Engine.StringVariables["SUITESHORTCUTNAME"];
                    // An empty SHORTCUTARGS means this is the first entry of the plan, so the
                    // action keyword is written only once at the front.
                    if (programArgs.Length == 0)
                    {
                        programArgs += "UNINSTALL \"" + Startname + "\"";
                    }
                    else
                    {
                        programArgs += "|" + "\"" + Startname + "\"";
                    }
                    Engine.StringVariables["SHORTCUTARGS"] = programArgs;
                }
            }
        }

        /// <summary>
        /// Adds an install entry in the form "path\name". For example, path P and name N for the
        /// first package give: INSTALL "P\N"; a second package adds |"P2\N2". Both the path and the
        /// name variables must exist, or nothing is added.
        /// </summary>
        private void ApplyCustomInstallActions(string packageid)
        {

            Package package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(packageid.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            if (package != null)
            {
                if (Engine.StringVariables.Contains(package.ShortName + "_STARTSHORTCUTPATH") && Engine.StringVariables.Contains(package.ShortName + "_STARTSHORTCUTNAME"))
                {
                    string programArgs = Engine.StringVariables["SHORTCUTARGS"];
                    string Startpath = Engine.StringVariables[package.ShortName + "_STARTSHORTCUTPATH"];
                    string Startname = Engine.StringVariables[package.ShortName + "_STARTSHORTCUTNAME"];
                    string suiteName = Engine.StringVariables["SUITESHORTCUTNAME"];
                    if (programArgs.Length == 0)
                    {
                        programArgs += "INSTALL \"" + Startpath + @"\" + Startname + "\"";
                    }
                    else
                    {
                        programArgs += "|" + "\"" + Startpath + @"\" + Startname + "\"";
                    }
                    Engine.StringVariables["SHORTCUTARGS"] = programArgs;
                }
            }
        }

        
        /// <summary>
        /// Shows which package is starting. The assistant package is skipped entirely, so it
        /// neither shows nor advances the count. Otherwise currentProduct is incremented before
        /// display, so the first package shows as 1 of enginepackagecount. The .NET package gets a
        /// fixed name and others get their first display name.
        /// </summary>
        private void Business_ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            LogEvent("ExecutePackageBegin");
            var package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(e.PackageId.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            if (e.PackageId != "ToadInstallerAssitant")
            {
                switch (Command.Action)
                {

                    case LaunchAction.Install:

                        var control = CurrentUserControl as UIL.ProductInstallation;
                        if (e.PackageId == NetFx45Redist)
                        {
                            control.SetProductName(".NET Framework 4.5");
                        }
                        else
                        {
                            // The package must be in Packages with at least one display name;
                            // every package added by DetectPackageBegin gets at least one.
                            control.SetProductName(package.DisplayNames[0]);
                        }
                        control.ShowExecutePackageBegin(e.PackageId, ++currentProduct, enginepackagecount);
                        LogEvent("ShowExecutePackageBegin", String.Format("the enginepackage count is [{0}]", enginepackagecount));
                        break;
                    case LaunchAction.Uninstall:
                    case LaunchAction.Modify:
                        {
                            var control2 = CurrentUserControl as UIL.ProductUninstallation;
                            if (e.PackageId == NetFx45Redist)
                            {
                                control2.SetProductName(".NET Framework 4.5");
                            }
                            else
                            {
                                control2.SetProductName(package.DisplayNames[0]);
                            }
                            control2.ShowExecutePackageBegin(e.PackageId, ++currentProduct, enginepackagecount);


                            break;
                        }


                }
            }
        }

        /// <summary>
        /// Only resolves the page for the launch action; no MSI message is shown or logged here.
        /// </summary>
        private void Business_ExecuteMsiMessage(object sender, ExecuteMsiMessageEventArgs e)
        {
            switch (Command.Action)
            {
                case LaunchAction.Install:
                    var control = CurrentUserControl as UIL.ProductInstallation;
                    break;
                case LaunchAction.Uninstall:
                case LaunchAction.Modify:
                    var control2 = CurrentUserControl as UIL.ProductUninstallation;

                    break;
            }

        }

        private void Business_ExecuteFilesInUse(object sender, ExecuteFilesInUseEventArgs e)
        {
            LogEvent("ExecuteFilesInUse");
        }

        /// <summary>
        /// A failing execute phase is recorded and reported under the event's name, so no package
        /// record changes, but currentProduct still drops by one.
        /// </summary>
        private void Business_ExecuteComplete(object sender, ExecuteCompleteEventArgs e)
        {
            LogEvent("ExecuteComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("ExecuteComplete", e.Status);
            if (e.Status != (int)ErrorCode.Success)
            {
                String[] messageparts = new string[] { };
                String Error = "Unknown Error";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.WindowsInstaller, "ExecuteComplete", e.Status, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }
        }

        /// <summary>
        /// Resets the execute counter and takes the engine's package count. For example, the engine
        /// reports 4 packages and the assistant package is in Packages, so the pages show totals of
        /// 3. Only the Install page is switched to product display here.
        /// </summary>
        private void Business_ExecuteBegin(object sender, ExecuteBeginEventArgs e)
        {
            LogEvent("ExecuteBegin");
            currentProduct = 0;
            enginepackagecount = e.PackageCount;
            if (Packages.Exists(p => p.Id.ToUpperInvariant().Equals("TOADINSTALLERASSITANT")))
            {
                enginepackagecount--;
            }
            switch (Command.Action)
            {
                case LaunchAction.Install:
                    var control = CurrentUserControl as UIL.ProductInstallation;
                    control.ShowProduct(true);
                    break;
            }
        }

        /// <summary>
        /// Central error sink for engine errors and for the synthetic errors the other handlers
        /// build. It locks on this instance because it runs both from engine callbacks and from
        /// within other handlers. It stores the code and message on a package whose id matches
        /// exactly, with case, and always decrements currentProduct, even when no package matches.
        /// </summary>
        private void Business_Error(object sender, ErrorEventArgs e)
        {
            lock(this)
            {
                LogEvent("Error");
                var package = Packages.Find(p => p.Id == e.PackageId);
                if (package != null)
                {
                    package.ErrorCode = e.ErrorCode;
                    package.ErrorMessage = e.ErrorMessage;
                }
                currentProduct--;
            }
        }
        
        private void Business_Elevate(object sender, ElevateEventArgs e)
        {
             LogEvent("Elevate");
        }

        /// <summary>
        /// A failing update detection is recorded and reported under the event name, without
        /// touching any package.
        /// </summary>
        private void Business_DetectUpdateComplete(object sender, DetectUpdateCompleteEventArgs e)
        {
            LogEvent("DetectUpdateComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("DetectUpdateComplete", e.Status);
            if (e.Status != (int)ErrorCode.Success)
            {
                String[] messageparts = new string[] { };
                String Error = "Unknown Error";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.WindowsInstaller, "DetectUpdateComplete", e.Status, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }
        }

        private void Business_DetectUpdateBegin(object sender, DetectUpdateBeginEventArgs e)
        {
             LogEvent("DetectUpdateBegin");
        }

        private void Business_DetectTargetMsiPackage(object sender, DetectTargetMsiPackageEventArgs e)
        {
             LogEvent("DetectTargetMsiPackage");
        }

        /// <summary>
        /// Records what the engine found about related MSI products for a known package. The
        /// operation and the related version are stored. For a minor update, the related product
        /// code is kept, and one specific code installed per machine marks the package Absent with
        /// RemoveExisting, so RemoveExisting() uninstalls it before Install. For a major upgrade,
        /// listed codes at the same version add a bitness conflict, and per-user prior installs of
        /// several packages add a per-user conflict.
        /// </summary>
        private void Business_DetectRelatedMsiPackage(object sender, DetectRelatedMsiPackageEventArgs e)
        {
            LogEvent("DetectRelatedMsiPackage");
            var package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(e.PackageId.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            if (package != null)
            {
                Engine.Log(LogLevel.Standard, string.Format("Detected PackageId={0},Operation={1},Product Code=[{2}]", e.PackageId.ToString(), e.Operation.ToString(), e.ProductCode));
                package.Operation = e.Operation;
                package.RelatedMsiVersions.Add(e.Version);
                // Several related products can be reported for one package; Operation and
                // ProductCode keep the last one reported, while RelatedMsiVersions collects every
                // version.
                if (e.Operation == RelatedOperation.MinorUpdate)
                {
                    package.ProductCode = e.ProductCode;
                    if (e.ProductCode == "{D7ECC97D-98DB-4A83-9807-E997B13B78DD}" && e.PerMachine)
                    {
                        package.State = PackageState.Absent;
                        package.RemoveExisting = true;

                    }
                }
                if (e.Operation == RelatedOperation.MajorUpgrade)
                {
                    if (e.ProductCode == "{0F8C9FE7-AB88-4DA5-8F63-6FAA453FC0D7}" || e.ProductCode == "{98AFF88B-9A2A-406C-A07E-44B5B646183C}" || e.ProductCode == "{79EACCF9-4DFF-4232-BA0D-9C88C8FF5397}" || e.ProductCode == "{F99A415D-3CBF-4A7D-A41E-D6E6A70C8649}")
                    {
                        // Versions must be equal: a listed product code at any other version adds
                        // no conflict.
                        if (e.Version == package.Version)
                        {
                            package.AddConflictType(ConflictType.BitnessMissmatch);
                            Engine.Log(LogLevel.Standard, string.Format("Conflict ProductCode=[{0}]", e.ProductCode));

                        }
                    }
                    Engine.Log(LogLevel.Standard, string.Format("Is DetectedPackage [{0}] PerMachine = [{1}].", e.PackageId, e.PerMachine));
                    // These id checks use Contains on the upper-cased id, so any package whose id
                    // includes the marker is affected, for example one with an architecture
                    // suffix.
                    if (package.Id.ToUpperInvariant().Contains("TOADDATAMODELER") && e.PerMachine == false)
                    {
                        package.AddConflictType(ConflictType.PreviousPerUserInstallation);
                    }
                    if (package.Id.ToUpperInvariant().Contains("SQLOPTIMIZERFORDB2LUW") && e.PerMachine == false)
                    {
                        package.AddConflictType(ConflictType.PreviousPerUserInstallation);
                    }
                    if (package.Id.ToUpperInvariant().Contains("SQLOPTIMIZERFORDB2ZOS") && e.PerMachine == false)
                    {
                        package.AddConflictType(ConflictType.PreviousPerUserInstallation);
                    }
                    if (package.Id.ToUpperInvariant().Contains("TOADFORDB2") && e.PerMachine == false)
                    {
                        package.AddConflictType(ConflictType.PreviousPerUserInstallation);
                    }
                }

                package.RelatedMsiPackageResult = e.Result;
            }
        }

        private void Business_DetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
             LogEvent("DetectRelatedBundle");
        }

        private void Business_DetectPriorBundle(object sender, DetectPriorBundleEventArgs e)
        {
             LogEvent("DetectPriorBundle");
        }

        /// <summary>
        /// Stores the detected state on the package, with two named exceptions that keep it Absent.
        /// For ids that start with known prefixes it picks a fixed product code and looks for that
        /// product among the installed ones. It then searches Packages for a package with the same
        /// code, the opposite architecture and the installed version; if that package and this one
        /// are both Present, this one is marked mutually exclusive. Non-zero statuses are reported
        /// for every package, .NET included.
        /// </summary>
        private void Business_DetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
            String mutualarch = String.Empty, productcode = String.Empty;
            if (e.PackageId != NetFx45Redist)
            {
                var package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(e.PackageId.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
                if (package != null)
                {

                    if (package.ProductName.ToUpperInvariant().Equals("BENCHMARKFACTORY", StringComparison.OrdinalIgnoreCase) && e.State == PackageState.Absent && package.State == PackageState.Unknown)
                    {
                        package.State = PackageState.Absent;
                    }
                    else if (package.ProductName.ToUpperInvariant().Contains("TOADFORSAP") && e.State == PackageState.Present && package.State == PackageState.Absent && package.Operation == RelatedOperation.MinorUpdate)
                    {
                        package.State = PackageState.Absent;
                    }
                    else
                    {

                        // Only a successful detection overwrites the stored state; a failed one
                        // keeps what earlier handlers set.
                        if (e.Status == (int)ErrorCode.Success)
                        {
                            package.State = e.State;
                        }
                        else if (e.Status == (int)ErrorCode.Success && (package.ConflictList.Contains(ConflictType.CurrentPerUserInstallation) || package.ConflictList.Contains(ConflictType.DiffersOnlyByRevision) || package.ConflictList.Contains(ConflictType.PackagebitnessmissmatchOSBitness)))
                        {
                            package.State = PackageState.Present;
                        }
                        // Prefix order matters because some prefixes start with others. For
                        // example, an id starting "TOADFORORACLE_TRIAL" must hit its own branch
                        // before the shorter "TOADFORORACLE" test would claim it.
                        if (package.Id.ToUpper().StartsWith("TOADFORORACLE_READONLY"))
                        {
                            productcode = "{73A536FB-BADC-4C5A-9B8C-417201FBD684}";
                        }
                        else if (package.Id.ToUpper().StartsWith("TOADFORORACLE_TRIAL"))
                        {
                            productcode = "{A8E0A67B-5110-4D5D-A63D-6BB194538DA2}";
                        }
                        else if (package.Id.ToUpper().StartsWith("CODETESTERORACLE"))
                        {
                            productcode = "{E0E63CBD-4CF9-4D99-9528-23454745146D}";
                        }
                        else if (package.Id.ToUpper().StartsWith("TOADFORORACLE"))
                        {
                            productcode = "{AE526560-0492-487D-8E5E-4385FBA01875}";
                        }
                        else if (package.Id.ToUpper().StartsWith("SQLNAVIGATOR_TRIAL"))
                        {
                            productcode = "{C511ED82-99AE-4D9A-9E95-D486F7DE09DE}";
                        }
                        else if (package.Id.ToUpper().StartsWith("SQLNAVIGATOR"))
                        {
                            productcode = "{B0B6DC97-AD25-4366-82E8-CDCD0E4C63F6}";
                        }
                        else if (package.Id.ToUpper().StartsWith("TOADFORSAP"))
                        {
                            productcode = "{D7ECC97D-98DB-4A83-9807-E997B13B78DD}";
                        }
                        else if (package.Id.ToUpper().StartsWith("TOADFORSQLSERVER"))
                        {
                            productcode = "{55E01BC6-8B89-49DB-A15C-DBACD2587314}";
                        }
                        if (productcode != string.Empty)
                        {
                            var installation = AllInstallations.Find(p => p.ProductCode == productcode);
                            if (installation != null)
                            {
                                Package newpackage;
                                LogEvent("DetectPackageComplete", String.Format("Find the installed Product, PackageId=[{0}], Version=[{1}], IsInstalled=[{2}]", installation.AdvertisedPackageName, installation.ProductVersion, installation.IsInstalled.ToString()));
                                // Example: an advertised package name containing "X86" means the
                                // 32-bit build is installed, so the search looks for the X64
                                // package, and any other name searches for X86.
                                if (installation.AdvertisedPackageName.ToUpper().Contains(ArchitectureX86))
                                {
                                    mutualarch = ArchitectureX64;
                                }
                                else
                                {
                                    mutualarch = ArchitectureX86;
                                }
                                // The cast compares the installed product's version with the
                                // package's Version; the package must also carry the same product
                                // code.
                                newpackage = Packages.Find(p => p.ProductCode == installation.ProductCode && p.Architecture.ToUpper() == mutualarch && p.Version == (Version)installation.ProductVersion);
                                if (newpackage != null && newpackage.State == PackageState.Present && e.State == PackageState.Present)
                                {
                                    package.AddConflictType(ConflictType.MutualExclusive);
                                }
                            }
                        }
                    }
                }



            }
            if (e.Status != (int)ErrorCode.Success)
            {
                String[] messageparts = new string[] { };
                String Error = "Unknown Error";
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.WindowsInstaller, "DetectPackageComplete", e.Status, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }

            LogEvent("DetectPackageComplete", string.Format("PackageId=[{0}], State=[{1}], Status=[0x{2}]", e.PackageId, e.State, e.Status.ToString("X")));
            LogEventStatus("DetectPackageComplete", e.Status);
        }

        /// <summary>
        /// Reads the ProductCode attribute recorded for a package in
        /// BootstrapperApplicationData.xml. The XPath uses the prefix "def" bound to the WiX data
        /// namespace, because the file's elements sit in that default namespace and unprefixed
        /// names would match nothing. If several nodes match, the last one with the attribute wins.
        /// A missing file or no match returns an empty string, and the exception is only logged.
        /// </summary>
        private string GetProductCodeFromBAData(string PackageId)
        {
            string productCode = string.Empty;
            string filepath = System.IO.Path.Combine(Location, "BootstrapperApplicationData.xml");
            // The package id is placed inside single quotes in the XPath, so an id containing a
            // quote would make the expression invalid and end up in the catch below.
            string xpath = string.Format("/def:BootstrapperApplicationData/def:WixPackageProperties[@Package='{0}']", PackageId);

            try
            {
                XmlDocument doc = new XmlDocument();
                // With a null resolver, no DTDs or other external resources are fetched while the
                // document loads.
                doc.XmlResolver = null;
                doc.Load(filepath);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("def", "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData");

                XmlNodeList nodeslist = doc.SelectNodes(xpath, nsmgr);
                foreach (XmlNode node in nodeslist)
                {
                    XmlAttribute attr = node.Attributes["ProductCode"];
                    if (attr != null)
                    {
                        productCode = attr.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                Engine.Log(LogLevel.Standard, String.Format("*** Exception Message=[{0}]", ex.Message));

            }
            return productCode;
        }

        /// <summary>
        /// Builds the Package model for each package the engine detects, once per id compared
        /// without case; the .NET package is skipped. Tags come from the upper-cased
        /// "&lt;SHORT&gt;_TAGS" variable split on commas. The product code comes from the data
        /// file, and an install in the per-user unmanaged context adds a per-user conflict. The
        /// install directory, display names and prerequisites follow before the package is added to
        /// Packages.
        /// </summary>
        private void Business_DetectPackageBegin(object sender, DetectPackageBeginEventArgs e)
        {
            String tags;
            
            LogEvent(string.Format("DetectpackageBegin: {0}", e.PackageId));
            if (e.PackageId != NetFx45Redist)
            {

                if (!Packages.Exists(p => p.Id.ToString().ToUpperInvariant().Equals(e.PackageId.ToString().ToUpperInvariant(), StringComparison.OrdinalIgnoreCase)))
                {

                    var package = new Package(e.PackageId);
                    // The variable is read with the short name upper-cased, so the bundle must
                    // define it in upper case.
                    tags = Engine.StringVariables[package.ShortName.ToUpper() + PostfixTags.ToUpper()];
                    package.Tags = tags.Split(new char[] { ',' }).ToList();
                    package.ProductCode = GetProductCodeFromBAData(e.PackageId);
                    // An empty code means the data file had no entry, so no installed-product
                    // check is made for this package.
                    if (package.ProductCode != string.Empty)
                    {
                        LogEvent(string.Format("Detected package Code: [{0}] for Package [{1}],State [{2}]", package.ProductCode, e.PackageId, package.State));
                        var installation = AllInstallations.Find(i => i.ProductCode == package.ProductCode);
                        if (installation != null)
                        {

                            // Only the per-user unmanaged context counts as a current per-user
                            // conflict; per-machine and managed installs do not add it.
                            if (installation.Context == UserContexts.UserUnmanaged)
                            {
                                Engine.Log(LogLevel.Standard, "CurrentPerUserInstallation conflict found.");
                                package.AddConflictType(ConflictType.CurrentPerUserInstallation);
                            }
                        }
                        else
                        {
                            LogEvent(string.Format("Package Code: [{0}] for package {1} not be found on local", package.ProductCode, e.PackageId));
                        }
                    }
                    else
                    {
                        LogEvent(string.Format("Package Code: [{0}] for package {1} cannot be found in Bootstrapperapplicationdata", package.ProductCode, e.PackageId));
                    }



                    long revision = Engine.NumericVariables["SuiteRevision"];
                    // The suite name replaces the "%suite_name%" placeholder in the install
                    // directory template below.
                    string suiteName = Engine.StringVariables["SuiteName"];
                    // Determine if MSI or EXE to find default install directory
                    if (package.Style.ToString().ToUpperInvariant().Equals(Package.PackageStyle.MSI.ToString().ToUpperInvariant(), StringComparison.OrdinalIgnoreCase) ||
                        package.Style.ToString().ToUpperInvariant().Equals(Package.PackageStyle.EXE.ToString().ToUpperInvariant(), StringComparison.OrdinalIgnoreCase))
                    {
                        package.InstallDir = Engine.StringVariables[package.ShortName + PostfixInstallDir].Replace("%suite_name%", suiteName);
                    }

                    // A multi-language short name yields one display name per culture. For
                    // example, "PROD_MULTILANG" with cultures EN and ZH reads
                    // "PROD_EN_DISPLAYNAME" and "PROD_ZH_DISPLAYNAME", in culture order, so
                    // DisplayNames[0] belongs to Cultures[0].
                    if (package.Cultures.Count > 1)
                    {
                        foreach (Cultures culture in package.Cultures)
                        {
                            var displayName = package.ShortName.Replace(LanguageMultilang, culture.ToString() + PostfixDisplayName);
                            LogEvent(string.Format("Added Product It's Display Name: {0}, Culture :{1}", package.Id, culture.ToString()));
                            package.DisplayNames.Add(Engine.StringVariables[displayName]);
                        }
                    }
                    else
                    {
                        package.DisplayNames.Add(Engine.StringVariables[package.ShortName + PostfixDisplayName]);
                        LogEvent(string.Format("Added Product It's Display Name: {0}", package.Id));
                    }


                    if (package.ProductName != null)
                    {

                        // Packages of these three named products need .NET Framework 4.7.1; the
                        // conflict is added only when the engine condition reports it missing.
                        if (package.ProductName.ToUpper().Contains("TOADFORDB2") || package.ProductName.ToUpper().Contains("TOADFORSAP") || package.ProductName.ToUpper().Contains("TOADFORSQLSERVER"))
                        {
                            package.PrerequisiteList.Add(ComponentPrerequistes.MicrosoftDotNetFramework471);
                            if (CheckDotNetFramework471Component() == false)
                            {
                                Engine.Log(LogLevel.Standard, "Prerequisite DotNet 4.7.1 not installed in system.");
                                package.AddConflictType(ConflictType.MissingDotNet47PlusPrerequisite);
                            }
                        }
                        else if (package.ProductName.ToUpper().Contains("BENCHMARKFACTORY") && package.Version.Major >= 8)
                        {
                            package.PrerequisiteList.Add(ComponentPrerequistes.UniversalCRuntimeBaseDll);
                            if (CheckUniversalCRuntimeDLL(package.Architecture) == false)
                            {
                                package.AddConflictType(ConflictType.MissingUniversalCRuntimeBaseDll);
                            }
                        }
                        else if (package.ProductName.ToUpper().Contains("TOADFORORACLE"))
                        {
                            // A named product gets a 32-bit or 64-bit client prerequisite that
                            // matches the package architecture. Any other architecture string adds
                            // none.
                            if (package.Architecture.ToUpperInvariant() == ArchitectureX86)
                            {
                                package.PrerequisiteList.Add(ComponentPrerequistes.Oracle32bitClient);
                            }
                            else if (package.Architecture.ToUpperInvariant() == ArchitectureX64)
                            {
                                package.PrerequisiteList.Add(ComponentPrerequistes.Oracle64bitClient);
                            }
                        }


                    }
                    // Added only after the model is complete, so lookups during later events see
                    // its tags, names and conflicts.
                    Packages.Add(package);
                }
                else
                {
                    Engine.Log(LogLevel.Standard, string.Format("Package {0} already exists. Will not add.", e.PackageId));
                }
            }
            
        }

        /// <summary>
        /// Delegates to the engine's condition evaluator, which compares the bundle variable
        /// DotNet47PlusVersion with a fixed threshold; that variable must be set by a search in the
        /// bundle.
        /// </summary>
        public bool CheckDotNetFramework471Component()
        {
            return Engine.EvaluateCondition("DotNet47PlusVersion >= 461310");
        }

        /// <summary>
        /// Same check as CheckUniversalCRuntimeDLL; the result depends only on ucrtbase.dll being
        /// present.
        /// </summary>
        public bool CheckVSRedist2017Component(string packageArchitecture)
        {
            return CheckUniversalCRuntimeDLL(packageArchitecture);
        }
        /// <summary>
        /// Looks for ucrtbase.dll in the system folder the package's bitness would load from. An
        /// X86 package on a 64-bit OS checks C:\Windows\SysWOW64, and every other combination
        /// checks C:\Windows\system32. The paths are fixed rather than read from the environment.
        /// </summary>
        public bool CheckUniversalCRuntimeDLL(string packagearch)
        {
            string systemPresenceBitDirectory = string.Empty;
            if (Environment.Is64BitOperatingSystem && packagearch.ToUpperInvariant() == ArchitectureX86)
            {
                systemPresenceBitDirectory = @"C:\Windows\SysWOW64";
            }
            else
            {
                systemPresenceBitDirectory = @"C:\Windows\system32";
            }

            if (File.Exists(System.IO.Path.Combine(systemPresenceBitDirectory, "ucrtbase.dll")))
            {
                return true;
            }
            else
            {
                Engine.Log(LogLevel.Standard, string.Format("The system presence bit is {0} ", systemPresenceBitDirectory + "\\ucrtbase.dll"));
                return false;
            }

        }
        private void Business_DetectMsiFeature(object sender, DetectMsiFeatureEventArgs e)
        {
             LogEvent("DetectMsiFeature");
        }

        private void Business_DetectForwardCompatibleBundle(object sender, DetectForwardCompatibleBundleEventArgs e)
        {
             LogEvent("DetectForwardCompatibleBundle");
        }

        /// <summary>
        /// Shows every package's id and detected state in one message box, one line per package.
        /// </summary>
        private void ShowPackages()
        {
            string packagestates = string.Empty;
            foreach(var package in Packages)
            {
                packagestates += string.Format("Id=[{0}], State=[{1}]\n", package.Id, package.State);
            }
            MessageBox.Show(packagestates);
        }
        /// <summary>
        /// Ends a detection pass. When the selection page is current, it sets the install flags and
        /// then waits for the page's window handle, checking up to ten times one second apart,
        /// before calling AddPackages. If the handle never appears, the page gets no packages;
        /// exceptions are only logged.
        /// </summary>
        private void Business_DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            LogEvent("DetectComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("DetectComplete", e.Status);
            DetectStarted = false;
            if (CurrentUserControl != null)
            {
                if (CurrentUserControl is UIL.ProductSelection)
                {
                    // Flags must be set before AddPackages so the page shows installed packages as
                    // already chosen.
                    SetInstalledFlag();
                    var control = CurrentUserControl as UIL.ProductSelection;
                    Engine.Log(LogLevel.Standard, "*** Invoking AddPackages");
                    try
                    {
                        var handleCreated = false;
                        var tryCount = 10;
                        while (!handleCreated)
                        {
                            if (control.IsHandleCreated)
                            {
                                Engine.Log(LogLevel.Standard, "Handle was created.");
                                handleCreated = true;
                                control.AddPackages();
                            }
                            else
                            {
                                Engine.Log(LogLevel.Standard, "Handle has not been created.");
                                Thread.Sleep(1000);
                                tryCount -= 1;
                                if (tryCount <= 0) { break; }
                            }

                        }
                    }
                    catch (Exception exc)
                    {
                        Engine.Log(LogLevel.Standard, string.Format("*** Exception *** Message=[{0}]", exc.Message));
                    }
                }
            }
            else
            {
                Engine.Log(LogLevel.Standard, "CurrentUserControl is null.");
            }
        }

        /// <summary>
        /// Writes to the engine log the installed products whose publisher matches one of a fixed
        /// set of names, compared case-insensitively. Null entries are logged as such rather than
        /// skipped silently.
        /// </summary>
        private void LogAllInstallations()
        {
            Engine.Log(LogLevel.Standard, "*** Begin all products log.");
            string publisher = string.Empty;
            foreach (var installation in AllInstallations)
            {
                if (installation != null)
                {
                    if (installation.Publisher != null)
                    {
                        publisher = installation.Publisher.ToString().ToUpperInvariant();
                    }
                    if (String.Compare(publisher, "QUEST SOFTWARE", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        String.Compare(publisher, "QUEST SOFTWARE, INC.", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        String.Compare(publisher, "Quest SOFTWARE, INC", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        String.Compare(publisher, "DELL", StringComparison.InvariantCultureIgnoreCase) == 0 ||
                        String.Compare(publisher, "DELL INC.", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        string info = string.Format("ProductName=[{0}], ProductVersion=[{1}], Publisher=[{2}], Context=[{3}], ProductCode=[{4}].", installation.ProductName, installation.ProductVersion, installation.Publisher, installation.Context.ToString(), installation.ProductCode);
                        Engine.Log(LogLevel.Standard, info);
                    }
                }
                else
                {
                    Engine.Log(LogLevel.Standard, "*** the <installation> list is null");
                }
            }
            Engine.Log(LogLevel.Standard, "*** End all products log.");

        }



        private void Business_DetectBegin(object sender, DetectBeginEventArgs e)
        {
            LogEvent("DetectBegin");
            // Marks a detection as running until DetectComplete clears it.
            DetectStarted = true;
        }

        /// <summary>
        /// A failing cache verify is reported as a hash mismatch unless the engine chose TryAgain.
        /// On TryAgain the counter is decremented instead, undoing one increment so the retried
        /// acquisition does not advance the displayed count.
        /// </summary>
        private void Business_CacheVerifyComplete(object sender, CacheVerifyCompleteEventArgs e)
        {
            LogEvent("CacheVerifyComplete", string.Format("Status=[0x{0}], Result=[{1}]", e.Status.ToString("X"), e.Result));
            LogEventStatus("CacheVerifyComplete", e.Status);
            if (e.Status != (int)ErrorCode.Success)
            {
                if (!(e.Result == Result.TryAgain))
                {
                    e.Result = Result.Error;
                    String[] messageparts = new string[] { };
                    String Error = "Hash mismatch on download: The file downloaded does not match the file requested.";
                    ErrorEventArgs args = new ErrorEventArgs(ErrorType.HttpServerAuthentication, e.PackageId, e.Status, Error, 0, messageparts, 0);
                    Business_Error(sender, args);
                }
                else
                {
                    currentProduct--;
                    Engine.Log(LogLevel.Standard, string.Format("Result=[{0}].", e.Result));
                }
            }
        }

        private void Business_CacheVerifyBegin(object sender, CacheVerifyBeginEventArgs e)
        {
             LogEvent("CacheVerifyBegin");
        }

        /// <summary>
        /// A failing package cache is reported unless the result is Ok, and the result is forced to
        /// Error so the engine stops on it.
        /// </summary>
        private void Business_CachePackageComplete(object sender, CachePackageCompleteEventArgs e)
        {
            LogEvent("CachePackageComplete", string.Format("Result=[{0}]", e.Result));
            LogEventStatus("CachePackageComplete", e.Status);
            if (e.Status != (int)ErrorCode.Success)
            {
                if (!(e.Result == Result.Ok))
                {
                    e.Result = Result.Error;
                    String[] messageparts = new string[] { };
                    String Error = "Https Error: mismatch the file IDs or the file services unreachable";
                    ErrorEventArgs args = new ErrorEventArgs(ErrorType.WindowsInstaller, e.PackageId, e.Status, Error, 0, messageparts, 0);
                    Business_Error(sender, args);
                }
            }
        }

        private void Business_CachePackageBegin(object sender, CachePackageBeginEventArgs e)
        {
            LogEvent("CachePackageBegin", string.Format("PackageId=[{0}]", e.PackageId.ToString()));
        }

        private void Business_CacheComplete(object sender, CacheCompleteEventArgs e)
        {
            LogEvent("CacheComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("CacheComplete", e.Status);
            // Only resolves the page; nothing is shown when caching completes.
            var control = CurrentUserControl as UIL.ProductInstallation;
        }

        private void Business_CacheBegin(object sender, CacheBeginEventArgs e)
        {
             LogEvent("CacheBegin");
             // Starts the cache phase count from zero, so the first CacheAcquireBegin shows 1.
             currentProduct = 0;
        }

        /// <summary>
        /// Updates the overall download bar only while the installation page is shown. The event
        /// name is logged once per package or container, but the detail line with the result is
        /// written on every call.
        /// </summary>
        private void Business_CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            if (!cacheAquiredProgressEventPackageIds.Contains(e.PackageOrContainerId))
            {
                LogEvent("CacheAcquireProgress");
                cacheAquiredProgressEventPackageIds.Add(e.PackageOrContainerId);
            } 
            if (CurrentUserControl is UIL.ProductInstallation)
            {
                (CurrentUserControl as UIL.ProductInstallation).SetOverallAquireProgress(e.OverallPercentage);
                LogEvent("CacheAcquireProgress", String.Format("Package = {0}, Status = {1}", e.PackageOrContainerId, e.Result));
            }
        }

        /// <summary>
        /// Reports a failed download as an interruption for that package or container, then updates
        /// the page with the current index out of selectedProducts whether or not the download
        /// succeeded.
        /// </summary>
        private void Business_CacheAcquireComplete(object sender, CacheAcquireCompleteEventArgs e)
        {
            LogEvent("CacheAcquireComplete", string.Format("Status = {0}", e.Status));
            string[] messageparts = new string[] { };
            string Error = "HTTP Error: Download Interrupted.";
            UIL.ProductInstallation control;
            if (e.Status != (int)ErrorCode.Success)
            {
                ErrorEventArgs args = new ErrorEventArgs(ErrorType.HttpServerAuthentication, e.PackageOrContainerId, e.Status, Error, 0, messageparts, 0);
                Business_Error(sender, args);
            }

            control = CurrentUserControl as UIL.ProductInstallation;
            // The page must be the installation page here, as caching only happens during Install.
            control.ShowCacheAcquireComplete(e.PayloadId, currentProduct, selectedProducts);
        }

        /// <summary>
        /// Names the product being downloaded and advances the counter before display, so the first
        /// acquisition shows 1 of selectedProducts. The name comes from a package whose id equals
        /// the payload id, or from a fixed string for .NET; any other payload keeps the previous
        /// name.
        /// </summary>
        private void Business_CacheAcquireBegin(object sender, CacheAcquireBeginEventArgs e)
        {
            LogEvent("CacheAcquireBegin");

            var package = Packages.Find(p => p.Id.ToUpperInvariant().Equals(e.PayloadId.ToUpperInvariant(), StringComparison.OrdinalIgnoreCase));
            
            var control = CurrentUserControl as UIL.ProductInstallation;
            if (package != null)
            {
                control.SetProductName(package.DisplayNames[0]);
            }
            else if (e.PayloadId == NetFx45Redist)
            {
                control.SetProductName(".NET Framework 4.5");
            }

            control.ShowCacheAcquireBegin(e.PayloadId, ++currentProduct, selectedProducts);
            control.ShowProduct(true);
        }

        /// <summary>
        /// Under Install, moves the wizard to Final and rebuilds the panel, which picks the error
        /// page when EventStatuses has entries. Under Uninstall or Modify, it stays on the removal
        /// page and turns Next into Finish, since DoNext at that step closes the form. A required
        /// restart is remembered for Shutdown.
        /// </summary>
        private void Business_ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            LogEvent("ApplyComplete", string.Format("Status=[0x{0}]", e.Status.ToString("X")));
            LogEventStatus("ApplyComplete", e.Status);
            switch (Command.Action)
            {

                case LaunchAction.Install:
                    var control = CurrentUserControl as UIL.ProductInstallation;
                    control.ShowApplyComplete();
                    currentStep = InstallerSteps.Final;
                    UpdatePanel();
                    mainForm.UpdateWizardSteps();
                    break;
                case LaunchAction.Uninstall:
                case LaunchAction.Modify:
                    var control2 = CurrentUserControl as UIL.ProductUninstallation;
                    mainForm.SetCancelVisible(false);
                    control2.ShowApplyComplete();
                    // This handler runs on an engine thread, so the button text is marshalled to
                    // the form's UI thread when needed.
                    if (mainForm.InvokeRequired)
                        mainForm.Invoke((MethodInvoker)(() => mainForm.SetNextText(Installer.Resources.strings.rsFinish)));
                    else
                        mainForm.SetNextText(Installer.Resources.strings.rsFinish);
                    mainForm.SetCloseButtonEnable(true);
                    mainForm.SetNextVisible(true);

                    break;
            }

            if (e.Restart == ApplyRestart.RestartRequired)
            {
                restartRequired = true;
            }

            mainForm.SetNextEnabled(true);
        }

        /// <summary>
        /// Tells the page for the launch action to show its restore-point text as apply starts.
        /// </summary>
        private void Business_ApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            LogEvent("ApplyBegin");
            switch (Command.Action)
            {
                case LaunchAction.Install:
                    var control = CurrentUserControl as UIL.ProductInstallation;
                    control.ShowRestorePointText();
                    break;
                case LaunchAction.Uninstall:
                case LaunchAction.Modify:
                    var control2 = CurrentUserControl as UIL.ProductUninstallation;
                    control2.ShowRestorePointText();
                    break;
            }
        }
        #endregion Event Handlers
        /// <summary>
        /// Deserializes the bootstrapper data file next to the assembly. On any failure it logs the
        /// message and leaves bootstrapperData null instead of stopping the installer.
        /// </summary>
        void LoadBootstrapperApplicationData()
        {
            try
            {
                var serializer = new XmlSerializer(typeof(BootstrapperApplicationData));
                using (var stream = new FileStream(Path.Combine(Location, "BootstrapperApplicationData.xml"), FileMode.Open))
                {
                    bootstrapperData = (BootstrapperApplicationData)serializer.Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                Engine.Log(LogLevel.Standard, String.Format("*** Exception Message=[{0}]", e.Message));
            }
        }

        /// <summary>
        /// Main entry called by the engine. It snapshots installed products, enforces a single
        /// instance, loads data and licenses, and reads culture, architecture, name and
        /// multi-language settings. It then builds Steps, hooks events and runs the modal dialog
        /// loop, quitting the engine at the end. Any SystemException is logged, shown as fatal and
        /// ends the engine with exit code 1.
        /// </summary>
        protected override void Run()
        {
            try
            {

                AllInstallations = ProductInstallation.GetProducts(null, null, UserContexts.All).ToList();
                if (AllInstallations != null)
                {
                    LogAllInstallations();
                }
                else
                {
                    Engine.Log(LogLevel.Standard, string.Format("the <allInstallations> list is null."));
                }

                // WaitOne waits up to 5 ms. Failing to get the mutex means another holder exists,
                // so the user is told, and both the engine and the process end.
                Mutex installerMutex = new Mutex(false, "global//" + mutextrap);
                if (!installerMutex.WaitOne(5, false))
                {
                    MessageBox.Show(Installer.Resources.strings.rsInstallerAlreadyRunning, Engine.StringVariables["SuiteName"]);
                    Engine.Quit(0);
                    Environment.Exit(0);
                    return;
                }

               
                    LoadBootstrapperApplicationData();
                    InstallerKeyData = new InstallerKeyData(this);
                    LogTelemetry();
                    // The numeric variable is cast directly, so a value with no named member still
                    // becomes a Cultures value that matches neither EN nor ZH.
                    InstallerSettings.Culture = (Cultures)Engine.NumericVariables["SuiteCulture"];
                    switch (Engine.StringVariables["SuiteArchitecture"].ToUpperInvariant())
                    {
                        case ArchitectureX86:
                            InstallerDetails.Architecture = Architecture.x86;
                            Is64BitInstaller = false;
                            
                            break;
                        case ArchitectureX64:
                            InstallerDetails.Architecture = Architecture.x64;
                            Is64BitInstaller = true;
                            break;
                    }
                    // A 64-bit bundle on a 32-bit OS shows a message and ends the process before
                    // any UI appears.
                    if (InstallerDetails.Architecture == Architecture.x64 && !Environment.Is64BitOperatingSystem)
                    {
                        MessageBox.Show(Installer.Resources.strings.rs64InstallerOn86ArchErrorAndGetSupport);
                        Engine.Quit(0);
                        Environment.Exit(0);

                    }

                    InstallerDetails.Name = Engine.StringVariables["SuiteName"];
                    
                    // bool.Parse accepts only "True" or "False", in any case; any other value
                    // throws a FormatException, which the SystemException handler below turns into
                    // a fatal message.
                    InstallerDetails.IsMultilang = bool.Parse(Engine.StringVariables["IsMultilang"]);


                    // Only Install, Uninstall and Modify fill Steps; for any other action Steps
                    // stays empty and Steps.First() below throws, which ends in the fatal handler.
                    switch (Command.Action)
                    {
                        case LaunchAction.Install:
                            Steps.Add(InstallerSteps.Welcome);
                            Steps.Add(InstallerSteps.LicenseAgreement);
                            Steps.Add(InstallerSteps.ProductLicensing);
                            Steps.Add(InstallerSteps.ProductSelection);
                            Steps.Add(InstallerSteps.DestinationSelection);
                            Steps.Add(InstallerSteps.Prerequisite);
                            Steps.Add(InstallerSteps.Installation);
                            Steps.Add(InstallerSteps.Final);
                            break;
                        case LaunchAction.Uninstall:
                        case LaunchAction.Modify:
                            Steps.Add(InstallerSteps.ProductSelection);
                            Steps.Add(InstallerSteps.Uninstallation);
                            break;
                    }

                    currentStep = Steps.First();
                    HookEvents();
                    // (-1,-1) marks the first pass, so the first form opens centred; later passes
                    // reuse the last form's location and size.
                    var dialogLocation = new Point(-1, -1);
                    Size dialogSize = default(Size);
                    do
                    {

                        mainForm = new UIL.MainForm(this);
                        // Reading Handle forces the window handle to be created, so Engine.Apply
                        // can receive it before the form is shown.
                        MainFormHandle = mainForm.Handle;
                        if (dialogLocation == new Point(-1, -1))
                        {
                            mainForm.StartPosition = FormStartPosition.CenterScreen;

                        }
                        else
                        {
                            mainForm.StartPosition = FormStartPosition.Manual;
                            mainForm.Location = dialogLocation;
                            mainForm.Size = dialogSize;
                        }
                        
                        mainForm.businessObj = this;
                        UpdatePanel();
                        mainForm.UpdateWizardSteps();
                        UIReloadRequest = false;
                        // Blocks this thread until the form closes while engine events keep
                        // arriving on other threads; page changes happen through DoNext, DoBack
                        // and the handlers.
                        DialogResult result = mainForm.ShowDialog();
                        // Choices are carried into the next form only when the reload happens on
                        // the selection step.
                        if (UIReloadRequest && currentStep == InstallerSteps.ProductSelection)
                        {
                            selections = (CurrentUserControl as UIL.ProductSelection).Selections;
                            selectedProductIndex = (CurrentUserControl as UIL.ProductSelection).SelectedRow;

                            if (CurrentUserControl is UIL.DestinationSelection)
                            {
                                directory = (CurrentUserControl as UIL.DestinationSelection).Directory;
                            }
                            
                        }
                        dialogLocation = mainForm.Location;
                        dialogSize = mainForm.Size;
                    } while (UIReloadRequest);
                    // Packages is cleared before the engine quits, so handlers that run later must
                    // not rely on it.
                    if (Engine != null)
                    {
                        Packages = null;
                        Engine.Quit(0);
                    }
            }
            catch (SystemException e)
            {

                Engine.Log(LogLevel.Standard,string.Format("*** EXCEPTION *** TargetSite=[{0}], Message=[{1}].",e.TargetSite,e.Message));
                MessageBox.Show(e.Message, "Fatal exception.");
                Engine.Quit(1);

            }
        }

        /// <summary>
        /// Closes the main form, which ends ShowDialog in Run; unless UIReloadRequest is set, the
        /// loop exits and the engine quits.
        /// </summary>
        public void CloseMainForm()
        {
                mainForm.Close();
        }
        /// <summary>
        /// Sets Install to 1 for installed packages without a mutual-exclusion conflict, and always
        /// for the assistant package. It never resets any flag to 0.
        /// </summary>
        public void SetInstalledFlag()
        {
            foreach(Package package in this.Packages)
            {
                if ((package.State == PackageState.Present && !package.ConflictList.Contains(ConflictType.MutualExclusive)) || package.Id == "ToadInstallerAssitant")
                {
                    package.Install = 1;
                }
            }
        }
        /// <summary>
        /// Synchronously uninstalls each chosen package that DetectRelatedMsiPackage flagged for
        /// removal, through the Windows Installer API with REBOOT="R" so no reboot happens mid-run.
        /// If anything was removed, Detect runs again so states are current before the Plan that
        /// UpdatePanel starts next.
        /// </summary>
        public void RemoveExisting()
        {
            bool removedProducts = false;
            foreach (var package in this.Packages)
            {
                if (package.RemoveExisting && package.Install == 1)
                {
                    removedProducts = true;
                    Engine.Log(LogLevel.Standard, string.Format("*** START UNINSTALL {0} ***", package.ProductCode));
                    Microsoft.Deployment.WindowsInstaller.Installer.ConfigureProduct(package.ProductCode, 0, InstallState.Absent, "REBOOT=\"R\"");
                    Engine.Log(LogLevel.Standard, "*** UNINSTALL DONE ***");
                }
            }
            if (removedProducts)
            {
                Engine.Detect();
            }
        }
        /// <summary>
        /// True only when the current Windows identity is in the built-in Administrators role. A
        /// security exception while reading the identity counts as not admin.
        /// </summary>
        public bool IsAdmin()
        {
            WindowsPrincipal pricipal = null;
            try
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                pricipal = new WindowsPrincipal(identity);
            }
            catch (System.Security.SecurityException )
            {
                return false;
            }
            return pricipal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// Rebuilds the page for currentStep on the UI thread, re-invoking itself there when called
        /// from another thread. Each step creates a new page and sets the title, header and
        /// buttons. Welcome, LicenseAgreement, ProductSelection and Prerequisite start Detect, and
        /// Installation and Uninstallation start Plan, which PlanComplete carries into Apply. The
        /// new page is then docked, focused and, if it implements the page interface, set up.
        /// </summary>
        public void UpdatePanel()
        {
            if (mainForm.InvokeRequired)
                mainForm.Invoke((MethodInvoker)(() => UpdatePanel()));
            else
            {
                switch (currentStep)
                    {
                        case InstallerSteps.Welcome:

                            // Detect runs asynchronously; DetectComplete only fills a page when
                            // the selection page is current.
                            Engine.Detect();
                            CurrentUserControl = new UIL.Welcome(this);
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsWelcomeHeader);
                            mainForm.SetBackVisible(false);
                            mainForm.SetNextText(Installer.Resources.strings.rsNext);
                            mainForm.SetNextEnabled(true);
                            break;
                        case InstallerSteps.LicenseAgreement:

                            Engine.Detect();
                            CurrentUserControl = new UIL.LicenseAgreement(this);
                            (CurrentUserControl as UIL.LicenseAgreement).Agreed = AcceptedTPA;
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsLicenseAgreementHeader);
                            mainForm.SetBackVisible(true);
                            mainForm.SetNextText(Installer.Resources.strings.rsNext);
                            mainForm.SetNextEnabled(AcceptedTPA);
                            break;
                        case InstallerSteps.ProductLicensing:
                            
                            CurrentUserControl = new UIL.ProductLicensing(this);
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsProductLicensingHeader);
                            mainForm.SetNextText(Installer.Resources.strings.rsNext);
                            mainForm.SetBackVisible(true);
                            mainForm.SetSettingsVisible(false);
                            mainForm.SetNextEnabled(true);
                            break;
                        case InstallerSteps.ProductSelection:

                            // Saved choices are reapplied when the form was rebuilt on this step.
                            CurrentUserControl = new UIL.ProductSelection(this, directory);
                            if (selections != null)
                            {
                                (CurrentUserControl as UIL.ProductSelection).Selections = selections;
                                (CurrentUserControl as UIL.ProductSelection).SelectedRow = selectedProductIndex;
                            }

                            mainForm.SetTitle(GetTitle());
                            // Detect is started after the selection page becomes
                            // CurrentUserControl, so DetectComplete finds that page and calls
                            // AddPackages.
                            Engine.Detect();
                            switch (Command.Action)
                            {
                                case LaunchAction.Install:
                                    mainForm.SetHeader(Installer.Resources.strings.rsProductSelectionHeader);
                                    mainForm.SetNextText(Installer.Resources.strings.rsNext);
                                    mainForm.SetBackVisible(true);
                                    break;
                                case LaunchAction.Uninstall:
                                case LaunchAction.Modify:
                                    mainForm.SetHeader(Installer.Resources.strings.rsProductSelectRemove);
                                    mainForm.SetBackVisible(false);
                                    mainForm.SetNextText(Installer.Resources.strings.rsUninstall);
                                    break; ;
                            }
                            mainForm.SetNextEnabled(true);
                            break;
                        case InstallerSteps.DestinationSelection:
                            CurrentUserControl = new UIL.DestinationSelection(this, directory);
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsDestinationSelectionHeader);
                            mainForm.SetBackVisible(true);
                            mainForm.SetNextVisible(true);
                            mainForm.SetCancelVisible(true);
                            mainForm.SetCloseButtonEnable(true);
                            mainForm.SetNextText(Installer.Resources.strings.rsNext);
                            mainForm.SetNextEnabled(true);
                            mainForm.TurnShieldOn(false);
                            break;
                        case InstallerSteps.Prerequisite:
                            CurrentUserControl = new UIL.PrerequisiteChecks(this, directory);
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsPrerequisiteChecksHeader);
                            mainForm.SetBackVisible(true);
                            // The shield marks Install as needing elevation when the user is not
                            // an administrator.
                            if (!IsAdmin())
                            {
                                mainForm.TurnShieldOn(true);
                            }
                            Engine.Detect();
                            mainForm.SetNextVisible(true);
                            switch (Command.Action)
                            {
                                case LaunchAction.Install:
                                    mainForm.SetNextText(Installer.Resources.strings.rsInstall);
                                    break;
                            }
                            mainForm.SetCancelVisible(true);
                            mainForm.SetCloseButtonEnable(true);

                            break;
                        case InstallerSteps.Installation:
                            CurrentUserControl = new UIL.ProductInstallation(this);
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsPleaseWait);
                            mainForm.SetBackVisible(false);
                            mainForm.SetNextVisible(false);
                            mainForm.SetCancelVisible(false);
                            mainForm.SetCloseButtonEnable(false);
                            mainForm.SetNextText(Installer.Resources.strings.rsNext);
                            mainForm.TurnShieldOn(false);
                            // Existing products flagged for removal are uninstalled, and detection
                            // runs again, before planning the install.
                            RemoveExisting();
                            ApplyAfterPlanComplete = true;

                            Engine.Plan(LaunchAction.Install);
                            break;
                        case InstallerSteps.Uninstallation:
                            CurrentUserControl = new UIL.ProductUninstallation(this);
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsProductUninstallationHeader);
                            mainForm.SetBackVisible(false);
                            mainForm.SetNextVisible(false);
                            mainForm.SetCancelVisible(false);
                            mainForm.SetCloseButtonEnable(false);
                            mainForm.SetNextText(Installer.Resources.strings.rsNext);
                            ApplyAfterPlanComplete = true;
                            // Choosing every product plans a full Uninstall; a partial choice
                            // plans a Modify, where PlanPackageBegin keeps the packages with
                            // Install equal to 1.
                            if (AllProductsSelected)
                            {
                                Engine.Plan(LaunchAction.Uninstall);
                            }
                            else
                            {
                                Engine.Plan(LaunchAction.Modify);
                            }
                            
                            break;
                        case InstallerSteps.Final:
                            // Any recorded failing status selects the error page.
                            if (EventStatuses.Count > 0)
                            {
                                CurrentUserControl = new UIL.FinishError(this);
                            }
                            else
                            {
                                CurrentUserControl = new UIL.Final(this);
                            }
                            mainForm.SetTitle(GetTitle());
                            mainForm.SetHeader(Installer.Resources.strings.rsFinalHeader);
                            mainForm.SetNextText(Installer.Resources.strings.rsFinish);
                            mainForm.SetNextVisible(true);
                            mainForm.SetCancelVisible(false);
                            mainForm.SetCloseButtonEnable(true);
                            mainForm.SetNextEnabled(true);
                            break;
                    }


                if (CurrentUserControl != null)
                {
                    CurrentUserControl.Dock = DockStyle.Fill;
                    mainForm.AddPanelControl(CurrentUserControl);
                    mainForm.ActiveControl = CurrentUserControl;
                    CurrentUserControl.Focus();
                    // Setup runs after the page is docked and focused, so it sees its final size
                    // and state.
                    if (CurrentUserControl as IQuestInstallerPage != null)
                        (CurrentUserControl as IQuestInstallerPage).Setup();
                }
            }
        }
        /// <summary>
        /// Bundles whose name starts with one fixed prefix use the SuiteDisplayName variable as the
        /// title; all others use the WiX bundle name.
        /// </summary>
        private string GetTitle()
        {
            if (InstallerDetails.Name.StartsWith("Toad for SAP"))
            {
                return Engine.StringVariables["SuiteDisplayName"];
            }
            else
            {
                return Engine.StringVariables["WixBundleName"];
            }
        }

        /// <summary>
        /// Validates a key without saving it. keyData is always set, so callers can read its status
        /// whether or not the key is valid.
        /// </summary>
        public bool CheckLicense(QuestKeyFactory questkeyfactory, string LicenseKey, string SiteMessage, out QuestKeyData keyData)
        {
            keyData = questkeyfactory.CreateQuestKeyData(InstallerKeyData.ProductName, InstallerKeyData.ProductVersion, LicenseKey, SiteMessage, InstallerKeyData.ProductId);
            return keyData.Status == LicenseStatus.Valid;
        }

        /// <summary>
        /// Saves a key only when it is valid and then reloads the cache, so KeyList and
        /// KeyTypesFound include it at once.
        /// </summary>
        public bool SaveLicense(QuestKeyFactory questkeyfactory, string LicenseKey, string SiteMessage)
        {
            QuestKeyData keyData = questkeyfactory.CreateQuestKeyData(InstallerKeyData.ProductName, InstallerKeyData.ProductVersion, LicenseKey, SiteMessage, InstallerKeyData.ProductId);
            if (keyData.Status == LicenseStatus.Valid)
            {
                questkeyfactory.SaveLicense(keyData, License.StorageLocation.Any);
                GetValidLicenses();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Backing cache for KeyList; it is cleared and refilled only by GetValidLicenses.
        /// </summary>
        List<QuestKeyData> _keyList = new List<QuestKeyData>();
        /// <summary>
        /// Loads licenses whenever the cache is empty, so with no valid licenses every access
        /// queries the license store again.
        /// </summary>
        public List<QuestKeyData> KeyList
        {
            get
            {
                if (_keyList.Count == 0)
                {
                    GetValidLicenses();
                }
                return _keyList;
            }
        }
        /// <summary>
        /// Refills the license cache from the all-users registry store for the product id. It keeps
        /// keys that are valid and whose flavor, Trial or Commercial, appears in SuiteFlavor, and
        /// records each distinct key type and edition. A corrupt license store shows a fatal
        /// message and quits the engine with exit code 101.
        /// </summary>
        public void GetValidLicenses()
        {
            _keyList.Clear();
            KeyTypesFound = new List<string>();

            using(var questkeyfactory = new QuestKeyFactory()) {
            Object keyOpts;
            
                try
                {
                    List<QuestKeyData> keyres = questkeyfactory.RetrieveLicenses(InstallerKeyData.ProductId, License.StorageLocation.RegistryAllUsers);
                    foreach (QuestKeyData key in keyres)
                    {
                        if (key.Status == LicenseStatus.Valid && SuiteFlavors.Contains(GetKeyFlavor(key).ToString()))
                        {
                            string keyflavoredition = string.Empty;
                            // Keys for product names outside these cases still enter the cache,
                            // but with an empty edition string.
                            switch (InstallerKeyData.ProductName.ToUpperInvariant())
                            {
                                case "TOAD FOR ORACLE":
                                    keyOpts = new OracleKeyOptions(key);
                                    // For example, key type "T" with edition "E" gives "T-E"; the
                                    // second case adds the platform, as in "T-E-P".
                                    keyflavoredition = key.KeyType + "-" + ((OracleKeyOptions)keyOpts).Edition;
                                    break;
                                case "TOAD FOR IBM DB2":
                                    keyOpts = new Db2KeyOptions(key);
                                    keyflavoredition = key.KeyType + "-" + ((Db2KeyOptions)keyOpts).Edition + "-" + ((Db2KeyOptions)keyOpts).Platform;
                                    break;
                                case "TOAD FOR SAP SOLUTIONS":
                                    keyOpts = new SapKeyOptions(key);
                                    keyflavoredition = key.KeyType + "-" + ((SapKeyOptions)keyOpts).Edition;
                                    break;
                                case "TOAD FOR SQL SERVER":
                                    keyOpts = new SQLServerkeyOptions(key);
                                    keyflavoredition = key.KeyType + "-" + ((SQLServerkeyOptions)keyOpts).Edition;
                                    break;
                                case "SQL NAVIGATOR":
                                    keyOpts = new SQLNavigatorKeyOptions(key);
                                    keyflavoredition = key.KeyType + "-" + ((SQLNavigatorKeyOptions)keyOpts).Edition;
                                    break;
                            }

                            if (!KeyTypesFound.Contains(keyflavoredition))
                            {
                                KeyTypesFound.Add(keyflavoredition);
                            }

                            _keyList.Add(key);
                        }
                    }
                }

                catch (LicenseException e)
                {
                    Engine.Log(LogLevel.Standard, string.Format("*** EXCEPTION *** TargetSite=[{0}], Message=[{1}].", e.TargetSite, e.Message));
                    MessageBox.Show(Installer.Resources.strings.rsCorruptLicenseMsg, Installer.Resources.strings.rsFatalMsg, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, 0, "https://support.vendor.example/toad-for-oracle/kb/207974 ", "keyword");
                    Engine.Quit(101);

                }
        }
    }


        /// <summary>
        /// Re-reads and splits the SuiteFlavor variable on every access; there is no caching.
        /// </summary>
        public List<string> SuiteFlavors
        {
            get
            {
                return GetSuiteFlavor();
            }
        }
        /// <summary>
        /// Splits on commas without trimming. For example, "Commercial,Trial" gives
        /// ["Commercial","Trial"], but "Commercial, Trial" gives " Trial" with a space, which no
        /// flavor name matches.
        /// </summary>
        public List<string> GetSuiteFlavor()
        {

            return Engine.StringVariables["SuiteFlavor"].Split(new char[] { ',' }).ToList();
        }

        /// <summary>
        /// Trial keys map to Trial and all others to Commercial.
        /// </summary>
        private SuiteFlavor GetKeyFlavor(QuestKeyData keydata)
        {
            if (keydata.Trial) return SuiteFlavor.Trial; else return SuiteFlavor.Commercial;
        }

        /// <summary>
        /// Tests one bit. For example, value 5 (binary 101) with bit 2 gives 5 &amp; 4 = 4, so
        /// true; with bit 1 it gives 5 &amp; 2 = 0, so false.
        /// </summary>
        private bool GetBit(int value, byte bit)
        {
            return (value & (1 << bit)) != 0;
        }

        /// <summary>
        /// Copies each chosen package's install flag and directory into engine variables named from
        /// its short name, for example "ABC_INSTALL" and "ABC_INSTALLDIR", for the bundle to act
        /// on. Packages with Install 0 are not written, so any earlier values stay.
        /// </summary>
        private void DoSelection()
        {
            foreach (Package package in Packages)
            {
                if (Convert.ToBoolean(package.Install))
                {
                    Engine.NumericVariables[package.ShortName + PostfixInstall] = package.Install;
                    Engine.StringVariables[package.ShortName + PostfixInstallDir] = package.InstallDir;
                }
            }
        }

        /// <summary>
        /// Advances the wizard when the current page allows it. Each step decides moveToNextPage
        /// from its page: accepted license, a saved or existing license, at least one product
        /// chosen, a valid folder, or passed prerequisites. Uninstallation and Final close the form
        /// instead of advancing. Moving means taking the next entry in Steps and rebuilding the
        /// panel.
        /// </summary>
        public void DoNext()
        {

            bool moveToNextPage = false;
            switch (currentStep)
            {
                case InstallerSteps.Welcome:
                    moveToNextPage = true;
                    break;
                case InstallerSteps.LicenseAgreement:
                    // Acceptance is read from the page only until it first becomes true; after
                    // that it is kept even if the page is unchecked.
                    if (!AcceptedTPA) {
                        AcceptedTPA = (CurrentUserControl as UIL.LicenseAgreement).Agreed;
                    }
                    moveToNextPage = AcceptedTPA;
                    break;
                case InstallerSteps.ProductLicensing:
                    // A license saved on the page or any valid key already cached lets the user
                    // continue.
                    moveToNextPage = (CurrentUserControl as UIL.ProductLicensing).LicenseSaved || KeyList.Count > 0;
                    break;
                case InstallerSteps.ProductSelection:
                    selectedProducts = (CurrentUserControl as UIL.ProductSelection).SelectedCount;
                    AllProductsSelected = (CurrentUserControl as UIL.ProductSelection).AllProductsSelected;
                    // The page writes its choices into the packages only when it has products and
                    // at least one is selected; otherwise the wizard stays here.
                    if ((CurrentUserControl as UIL.ProductSelection).GridHasProducts && selectedProducts > 0)
                    {
                        (CurrentUserControl as UIL.ProductSelection).DoSelection();
                        moveToNextPage = true;
                    }
                    break;
                case InstallerSteps.DestinationSelection:
                    // The directory is captured even when the folder is not valid, so the value is
                    // carried forward either way.
                    moveToNextPage = (CurrentUserControl as UIL.DestinationSelection).HaveValidDestinationFolder;
                    directory = (CurrentUserControl as UIL.DestinationSelection).rootdirectory;
                    break;
                case InstallerSteps.Prerequisite:
                    // Variables are written to the engine only when every prerequisite passed and
                    // the page has a list of them.
                    if ((CurrentUserControl as UIL.PrerequisiteChecks).AllPrerequisitePassed)
                    {
                        if ((CurrentUserControl as UIL.PrerequisiteChecks).AllPrerequisites != null)
                        {
                            DoSelection();
                            moveToNextPage = true;
                        }
                    }

                    break;
                case InstallerSteps.Installation:
                    moveToNextPage = true;
                    break;
                case InstallerSteps.Uninstallation:
                    CloseMainForm();
                    break;
                case InstallerSteps.Final:
                    CloseMainForm();
                    break;
            }
            if (moveToNextPage)
            {
                // Takes the next step by index. Final never advances and the removal steps close
                // instead, so the index stays inside Steps.
                currentStep = Steps[Steps.IndexOf(currentStep) + 1];
                UpdatePanel();
                mainForm.UpdateWizardSteps();
            }
        }

        /// <summary>
        /// Goes back one entry in Steps unless on the first. The "&gt;" test relies on the enum
        /// order matching the wizard order.
        /// </summary>
        public void DoBack()
        {
            if (currentStep > Steps[0])
            {
                currentStep = Steps[Steps.IndexOf(currentStep) - 1];
                UpdatePanel();
                mainForm.UpdateWizardSteps();
            }
        }



        /// <summary>
        /// Base directory of the application domain, which can differ from Location, the directory
        /// of this assembly.
        /// </summary>
        public string AssemblyLocation
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// Logs the assembly version and the engine's processor and OS version variables, which
        /// FormatString expands from their bracketed names. A failure here is only logged, so
        /// startup continues.
        /// </summary>
        public void LogTelemetry()
        {
            try
            {
                Engine.Log(LogLevel.Standard, String.Format("BA Version=[{0}]", Version));
                Engine.Log(LogLevel.Standard, String.Format("ProcessorArchitecture=[{0}]", Engine.FormatString("[ProcessorArchitecture]")));
                Engine.Log(LogLevel.Standard, String.Format("VersionNT=[{0}]", Engine.FormatString("[VersionNT]")));
                Engine.Log(LogLevel.Standard, String.Format("VersionNT64=[{0}]", Engine.FormatString("[VersionNT64]")));
            }
            catch (Exception telexc)
            {
                Engine.Log(LogLevel.Standard, String.Format("Telemetry Exception. {0}", telexc.Message));
            }
        }
    }
        #endregion Business Logic
}
