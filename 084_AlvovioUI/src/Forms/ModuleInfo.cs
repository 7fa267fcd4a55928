/*
 * Holds descriptive details about one module and hands them to event consumers. A ModuleInfo gets
 * its values from a constructor and exposes them through getter-only properties; only
 * ManagementSystem can be changed later. The eight-argument constructor chains to the ten-argument
 * one, which assigns every field except managementSystem. AboutEventArgs wraps one ModuleInfo so
 * it can travel through an EventArgs-based event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Model for data returned from an About method
	/// </summary>
	public class ModuleInfo
	{
        private Icon icon;
        private String name;
        private String version;
        private String sunsetVersion;
        private String moduleName;
        private String licensedToCompany;
        private DateTime moduleInstallDate;
        private String moduleInstallPath;
        private String licenseInfo;
        private bool showLicense;
        /// <summary>
        /// No constructor assigns this field, so it stays null until the ManagementSystem setter
        /// runs.
        /// </summary>
        private string managementSystem;

		/// <summary>
		/// Leaves every field at its default: the icon and all strings are null, showLicense is
		/// false and moduleInstallDate is DateTime.MinValue.
		/// </summary>
		public ModuleInfo()
		{
		}


		/// <summary>
		/// Passes null for licenseInfo and false for showLicense, so ToString on such an instance
		/// ends with a trailing space.
		/// </summary>
		public ModuleInfo(Icon icon, String name, String version, String sunsetVersion, String moduleName, String licensedToCompany, DateTime moduleInstallDate, String moduleInstallPath) : this(icon, name, version, sunsetVersion, moduleName, licensedToCompany, moduleInstallDate, moduleInstallPath, null, false){
		}

        /// <summary>
        /// Used for CAS
        /// </summary>
        /// <param name="icon"></param>
        /// <param name="name"></param>
        /// <param name="version"></param>
        /// <param name="moduleName"></param>
        /// <param name="licensedToCompany"></param>
        /// <param name="moduleInstallDate"></param>
        /// <param name="moduleInstallPath"></param>
        /// <param name="licenseInfo"></param>
        /// <param name="showLicense"></param>
        public ModuleInfo(Icon icon, String name, String version, String sunsetVersion, String moduleName, String licensedToCompany, DateTime moduleInstallDate, String moduleInstallPath, String licenseInfo, bool showLicense)
		{
			this.icon = icon;
			this.name = name;
			this.version = version;
			this.sunsetVersion = sunsetVersion;
			this.moduleName = moduleName;
			this.licensedToCompany = licensedToCompany;
			this.moduleInstallDate = moduleInstallDate;
			this.moduleInstallPath = moduleInstallPath;
            this.licenseInfo = licenseInfo;
            this.showLicense = showLicense;
		}

		public override String ToString()
		{
			// Joins eight values with single spaces and leaves out the icon, showLicense and
			// ManagementSystem. A null string adds nothing, so a default instance gives five
			// spaces, the date, then two spaces. The date is converted to local time before
			// formatting, so a UTC or unspecified-kind value can show as a different calendar day.
			return 
				name + " " +
				version + " " + 
				sunsetVersion + " " + 
				moduleName + " " + 
				licensedToCompany + " " + 
				moduleInstallDate.ToLocalTime().ToLongDateString() + " " + 
				moduleInstallPath + " " + 
				licenseInfo;
		}

        public Icon Icon { get { return icon; } }

        public String Name { get { return name; } }

        public String Version { get { return version; } }

        public String SunsetVersion { get { return sunsetVersion; } }

        public String ModuleName { get { return moduleName; } }

        public String LicensedToCompany { get { return licensedToCompany; } }

        public DateTime ModuleInstallDate { get { return moduleInstallDate; } }

        public String ModuleInstallPath { get { return moduleInstallPath; } }

        /// <summary>
        /// Used for CAS
        /// </summary>
        public String LicenseInfo { get { return licenseInfo; } }

        /// <summary>
        /// Used for CAS
        /// </summary>
        public bool ShowLicense { get { return showLicense; } }

        /// <summary>
        /// Mgmt system 
        /// </summary>
        public String ManagementSystem
        {
            get
            {
                return this.managementSystem;
            }

            set
            {
                this.managementSystem = value;
            }
        }
	}

	/// <summary>
	/// EventArg for the About event for Forms.TaskList
	/// </summary>
	public class AboutEventArgs : EventArgs
	{
		/// <summary>
		/// ModuleInfo stays null here, so handlers reading it from such an instance get null.
		/// </summary>
		public AboutEventArgs()
		{
		}

        public AboutEventArgs(ModuleInfo moduleInfo)
		{
			this.moduleInfo = moduleInfo;
		}

        public ModuleInfo ModuleInfo { get { return moduleInfo; } }

        private ModuleInfo moduleInfo;
	}
}
