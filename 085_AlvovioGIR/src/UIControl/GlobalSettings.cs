/*
 * Keeps one process-wide object that holds application paths, product details and view choices
 * shared by the UI. The static constructor builds the single instance. The private constructor
 * records the executable's folder and the desktop as the starting folder, and chooses a random
 * temporary folder path that TemporaryDirectory creates on first use and RemoveTemporaryDirectory
 * deletes. Product details come from the entry assembly's attributes, a license call and registry
 * values read once. Two helpers check a shared registry key for an updater path and start an
 * executable from that folder.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Permissions;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// GlobalSettings - This is singleton class to maintain application state
    /// </summary>
    public class GlobalSettings
    {
        /// <summary>
        /// Assigned once in the static constructor and never replaced, so every caller of Instance
        /// sees the same object.
        /// </summary>
        private static readonly GlobalSettings instance;

        private ProductInfo productInfo;
        private string currentDirectory = string.Empty;
        private string initialDirectory = string.Empty;
        private string temporaryDirectory = string.Empty;
        private string recoveryPointPath = string.Empty;
        private ExchangeMailType exchangeMailType;
        /// <summary>
        /// Defaults to the folder view and to pausing message restore until the UI sets other
        /// values.
        /// </summary>
        private ExchangeView lastSelectedView = ExchangeView.Folder;
        private bool pauseMessageRestore = true;

        /// <summary>
        /// constructor
        /// Initialize the current and temp working directory 
        /// </summary>
        GlobalSettings()
        {
            currentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // GetTempPath already ends with a separator, and GetRandomFileName without its
            // extension gives an eight-character name, so the result is a new subfolder of the
            // temp folder. It is not created here.
            temporaryDirectory = Path.GetTempPath() + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            PopulateProductInfo();
        }

        /// <summary>
        /// For guaranteeing thread safety. Also has other advantage of 
        /// lazy initialization.
        /// </summary>
        static GlobalSettings()
        {
            // The runtime runs a static constructor once, before the first use of the type, which
            // gives single creation across threads.
            instance = new GlobalSettings();
        }

        /// <summary>
        /// Global instance
        /// </summary>
        public static GlobalSettings Instance
        {
            get
            {
                return GlobalSettings.instance;
            }
        }

        /// <summary>
        /// Recovery Point Path
        /// </summary>
        public string RecoveryPointPath
        {
            get
            {
                return this.recoveryPointPath;
            }
            set
            {
                // Stored as given, with no check; other code sets it and reads it back.
                this.recoveryPointPath = value;
            }
        }

        /// <summary>
        /// Current directory
        /// </summary>
        public string CurrentDirectory
        {
            get
            {
                return this.currentDirectory;
            }
        }

        /// <summary>
        /// Initial directory
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return this.initialDirectory;
            }
            set
            {
                this.initialDirectory = value;
            }
        }

        /// <summary>
        /// Temporary directory
        /// </summary>
        public string TemporaryDirectory
        {
            get
            {
                // The folder is created on each read where it is missing, including after
                // RemoveTemporaryDirectory has deleted it.
                if (!Directory.Exists(this.temporaryDirectory))
                {
                    Directory.CreateDirectory(this.temporaryDirectory);
                }

                return this.temporaryDirectory;
            }
        }

        /// <summary>
        /// Product information
        /// </summary>
        public ProductInfo ProductInfo
        {
            // Stays null when there is no entry assembly, because PopulateProductInfo returns
            // before creating the object.
            get
            {
                return this.productInfo;
            }
        }

        /// <summary>
        /// populate product information
        /// </summary>
        private void PopulateProductInfo()
        {
            // GetEntryAssembly can return null, for example when the code is loaded by a host with
            // no managed entry point; product details are then skipped.
            Assembly assembly = Assembly.GetEntryAssembly();
            if (null == assembly)
            {
                return;
            }

            productInfo = new ProductInfo();

            object[] titleAttributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            // Each loop copies only the first attribute found and breaks; a missing attribute
            // leaves that property at its default.
            foreach (object title in titleAttributes)
            {
                AssemblyTitleAttribute assemblyTitle = (AssemblyTitleAttribute)title;
                productInfo.Name = assemblyTitle.Title;
                break;
            }

            object[] companyAttributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            foreach (object company in companyAttributes)
            {
                AssemblyCompanyAttribute assemblyCompany = (AssemblyCompanyAttribute)company;
                productInfo.Company = assemblyCompany.Company;
                break;
            }

            object[] versionAttributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            foreach (object version in versionAttributes)
            {
                AssemblyFileVersionAttribute assemblyVersion = (AssemblyFileVersionAttribute)version;
                productInfo.Version = assemblyVersion.Version;
                break;
            }

            object[] descriptionAttributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            foreach (object description in descriptionAttributes)
            {
                AssemblyDescriptionAttribute assemblyDescription = (AssemblyDescriptionAttribute)description;
                productInfo.Description = assemblyDescription.Description;
                break;
            }

            productInfo.License = LicenseController.GetBESRLicense().ToString();
            productInfo.InstallPath = Path.GetDirectoryName(Application.ExecutablePath);
            // This is reached only with a non-null entry assembly, so GetInstallDate can read that
            // assembly's location.
            productInfo.InstallationDate = this.GetInstallDate();
        }

        /// <summary>
        /// Get installation date
        /// </summary>
        private DateTime GetInstallDate()
        {
            // The entry assembly file's creation time is the fallback, returned when any registry
            // lookup or parse below fails.
            FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            DateTime theDate = fileInfo.CreationTime;
            string guid = string.Empty;
            string valueName = "InstalledProductGUID";
            string keyName = @"Software\Alvovio\Installed Recovery Technology";
            string unInstallKeyPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
            // A string value under this key names the subkey to open under the uninstall path; a
            // missing key or non-string value leaves the name empty.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(keyName);
            if (null != regKey)
            {
                object obGuid = regKey.GetValue(valueName);
                if (obGuid is string)
                {
                    guid = obGuid as string;
                }
            }

            regKey = null;

            regKey = Registry.LocalMachine.OpenSubKey(Path.Combine(unInstallKeyPath, guid));
            if (null != regKey)
            {
                object obDate = regKey.GetValue("InstallDate");
                if (obDate is string)
                {
                    string dateName = obDate as string;
                    // Only an eight-character value is parsed: four digits of year, then two of
                    // month, then two of day.
                    if (dateName.Length == 8)
                    {
                        // Non-numeric text or an impossible month or day throws; the empty catch
                        // keeps the fallback date.
                        try
                        {
                            int year = Int32.Parse(dateName.Substring(0, 4));
                            int month = Int32.Parse(dateName.Substring(4, 2));
                            int day = Int32.Parse(dateName.Substring(6, 2));
                            theDate = new DateTime(year, month, day);
                        }
                        catch
                        {
                        }
                    }
                }

            }

            return theDate;
        }

        /// <summary>
        /// Remove temporary directory
        /// </summary>
        public bool RemoveTemporaryDirectory()
        {
            int fileCount = 0;
            if (Directory.Exists(this.temporaryDirectory))
            {
                string[] files = Directory.GetFiles(this.temporaryDirectory);
                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception)
                    {
                        fileCount++;
                    }
                }

                if (0 == fileCount)
                {
                    try
                    {
                        Directory.Delete(this.temporaryDirectory);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return 0 == fileCount;
        }

        /// <summary>
        /// check if live update installed
        /// </summary>
        public bool IsLiveUpdateInstalled()
        {
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\\Alvovio\\SharedUsage");
            if (null == regKey)
            {
                return false;
            }

            string path = (string)regKey.GetValue("LiveUpdate");
            return (false == string.IsNullOrEmpty(path));
        }

        /// <summary>
        /// luall.exe
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public bool IsLiveUpdateSuccessful()
        {
            // Uses the same key and value as IsLiveUpdateInstalled, and returns false when either
            // is missing or the value is not a string.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\\Alvovio\\SharedUsage");
            if (null == regKey)
            {
                return false;
            }

            string path = regKey.GetValue("LiveUpdate") as string;
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            Process processObject = new Process();            
            processObject.StartInfo.FileName = path + @"\luall.exe";
            // Process.Start reports whether a new process was started, not whether the program
            // later succeeded; this method does not wait for it.
            return processObject.Start();
        }

        /// <summary>
        /// Gets or sets the last user selected view
        /// </summary>
        public ExchangeView LastSelectedView
        {
            get
            {
                return this.lastSelectedView;
            }

            set
            {
                this.lastSelectedView = value;
            }
        }

        /// <summary>
        /// Gets or sets the current view's mail type
        /// </summary>
        public ExchangeMailType ExchangeMailType
        {
            get
            {
                return this.exchangeMailType;
            }

            set
            {
                this.exchangeMailType = value;
            }
        }

        /// <summary>
        /// Gets or set whether to pause message restore/recovery
        /// </summary>
        public bool PauseMessageRestore
        {
            get
            {
                return this.pauseMessageRestore;
            }
            
            set
            {
                this.pauseMessageRestore = value;
            }
        }
    }
}
