/*
 * Describes one bundle package by parsing its file name into product name, optional detail,
 * version, architecture and culture, and by looking up its installed size in
 * BootstrapperApplicationData.xml beside the running assembly. The constructor does all parsing,
 * and the properties with private setters are fixed there. State, product code, conflicts,
 * prerequisites, error details and related-MSI results can change afterwards through public
 * setters or lazily created lists. The InstallDir setter reads Version and Architecture, so it
 * only works once the constructor has parsed a four- or five-part name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using static Installer.BLL.Business;

namespace Installer.BLL
{
    public class Package
    {
        public BootstrapperApplicationData bootstrapperData;

        #region Public Enumerators
        public enum PackageStyle
        {
            MSI,
            EXE
        }

        private enum ArchitectureType
        {
            x86,
            x64
        }
        #endregion

        #region Properties
        private PackageStyle _style;
        public PackageStyle Style
        {
            get { return _style; }
            private set { _style = value; }
        }

        private string _id;
        public string Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        private PackageState _state;
        public PackageState State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        private string _productCode;
        public string ProductCode
        {
            get { return _productCode; }
            set { _productCode = value; }
        }

        private string _productName;
        public string ProductName
        {
            get { return _productName; }
            private set { _productName = value; }
        }

        private string _detail;
        public string Detail
        {
            get { return _detail; }
            private set { _detail = value; }
        }

        private Version _version;
        public Version Version
        {
            get { return _version; }
            private set { _version = value; }
        }

        private string _architecture;
        public string Architecture
        {
            get { return _architecture; }
            private set { _architecture = value; }
        }

        private int _errorCode;
        public int ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        private string _errorMessage;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        private RelatedOperation _operation;
        public RelatedOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        private Result _relatedMsiPackageResult;
        /// <summary>
        /// This value is set whenever we send a plan complete message.  It indicates how the Msi engine
        /// planned to treat the package based on what is currently installed on the box.  This should 
        /// only be used for informational purposes as all planning is done by the Msi engine.
        /// </summary>
        public Result RelatedMsiPackageResult
        {
            get { return _relatedMsiPackageResult; }
            set { _relatedMsiPackageResult = value; }
        }

        private bool _removeExisting;

        public bool RemoveExisting
        {
            get { return _removeExisting; }
            set { _removeExisting = value; }
        }

        private ConflictType _conflict;
        public ConflictType Conflict
        {
            get { return _conflict; }
            set { _conflict = value; }
        }
        
        /// <summary>
        /// ConflictTypes
        /// </summary>
        private List<ConflictType> conflictList;
        /// <summary>
        /// Created empty on first read, so a read never returns null; items added straight to this
        /// list bypass the duplicate check in AddConflictType.
        /// </summary>
        public List<ConflictType> ConflictList
        {
            get
            {
                if (conflictList == null)
                {
                    conflictList = new List<ConflictType>();
                }
                return conflictList;
            }
        }

        /// <summary>
        /// Adds a conflict type at most once, so adding the same type twice leaves a single entry.
        /// </summary>
        public void AddConflictType(ConflictType type)
        {
            // Reading ConflictList first creates the backing field, which is why the direct add on
            // the field below cannot hit null.
            if (!ConflictList.Contains(type))
                this.conflictList.Add(type);
        }
                   
        private ComponentPrerequistes prerequisite;
        public ComponentPrerequistes Prerequisite
        {
            get { return prerequisite; }
            set { prerequisite = value; }
        }

        private List<ComponentPrerequistes> prerequisiteList;
        /// <summary>
        /// Created empty on first read, like ConflictList, but with no duplicate-checking add
        /// method.
        /// </summary>
        public List<ComponentPrerequistes> PrerequisiteList
        {
            get
            {
                if (prerequisiteList == null)
                {
                    prerequisiteList = new List<ComponentPrerequistes>();
                }
                return prerequisiteList;
            }
        }

        private string prerequisiteMessage;
        public string PrerequisiteMessage
        {
            get { return prerequisiteMessage; }
            set { prerequisiteMessage = value; }
        }

        private List<Version> _relatedMsiVersions;
        /// <summary>
        /// When processing the related package stuff from within Detect we may end up with more than one 
        /// related package.  This structure allows for all related versions to be stored.  Mostly this is 
        /// for informational purposes so if we ever want to provide information on what we expect to do 
        /// potentially based on multiple related MSIs.
        /// </summary>
        public List<Version> RelatedMsiVersions
        {
            get { return _relatedMsiVersions; }
            set { _relatedMsiVersions = value; }
        }

        private long _installedSize;
        /// <summary>
        /// Gets the installed size from the Bootstrapper Application Data object.
        /// </summary>
        public long InstalledSize
        {
            get { return _installedSize; }
            private set { _installedSize = value; }
        }

        private List<Cultures> _cultures;
        public List<Cultures> Cultures
        {
            get
            {
                if (_cultures == null)
                {
                    _cultures = new List<Cultures>();
                }
                return _cultures;
            }
        }

        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            private set { _shortName = value; }
        }

        private List<string> _displayNames;

        /// <summary>
        /// Lazily created like the other lists, but also replaceable; assigning null just makes the
        /// next read create a fresh empty list.
        /// </summary>
        public List<string> DisplayNames
        {
            get
            {
                if (_displayNames == null)
                {
                    _displayNames = new List<string>();
                }
                return _displayNames;
            }
            set { _displayNames = value; }
        }
        
        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private long _install;
        public long Install
        {
            get { return _install; }
            set { _install = value; }
        }

        private string _installDir;
        public string InstallDir
        {
            get { return _installDir; }
            // Replaces placeholders. %major%, %minor% and %patch% take Version's Major, Minor and
            // Build, and %default% becomes a Windows Installer program-files folder property
            // chosen by OS bitness and package architecture. The value, Version and Architecture
            // must all be non-null, otherwise the setter throws.
            set 
            { 
                // With Version 2.5.1, "%default%\App %major%.%minor%.%patch%" becomes
                // "%default%\App 2.5.1" before the folder substitution below.
                _installDir = value.Replace("%major%",Version.Major.ToString())
                    .Replace("%minor%",Version.Minor.ToString())
                    .Replace("%patch%",Version.Build.ToString());

                // On a 64-bit OS only an architecture reading "x86", in any case, maps to the
                // 32-bit folder, and any other value such as "x64" maps to the 64-bit one; a
                // 32-bit OS always uses the 32-bit folder.
                if (Environment.Is64BitOperatingSystem)
                {
                    if (this.Architecture.ToLower() == "x86")
                    {
                        _installDir = _installDir.Replace("%default%", "[ProgramFilesFolder]");
                    }
                    else
                    {
                        _installDir = _installDir.Replace("%default%", "[ProgramFiles64Folder]");
                    }
                }
                else
                {
                    _installDir = _installDir.Replace("%default%", "[ProgramFilesFolder]");
                }
            }
        }

        private List<string> _tags;
        /// <summary>
        /// Not created by default, so this stays null until assigned.
        /// </summary>
        public List<string> Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }
        #endregion

        /// <summary>
        /// Expects Id as a file name of the form Name_Version_Arch_Culture or
        /// Name_Detail_Version_Arch_Culture plus a dotted extension.
        /// </summary>
        public Package(string Id)
        {
            this.Id = Id;
            // Created eagerly here because this getter, unlike the other list getters, has no null
            // check.
            this.RelatedMsiVersions = new List<Version>();
            // Looked up before any parsing; an id missing from the data file leaves the size at 0.
            this.InstalledSize = GetInstalledSizeProperty(Id);

            // The comparison ignores case, so "X.MSI" is also MSI; every other ending, ".exe"
            // included, counts as EXE.
            if (true == Id.EndsWith(".msi", true, CultureInfo.InvariantCulture))
            {
                this.Style = PackageStyle.MSI;
            }
            else
            {
                this.Style = PackageStyle.EXE;
            }

            string culture;
            // Drops the last four characters, which assumes a three-letter extension with its dot,
            // and an Id shorter than four characters makes Remove throw. For example,
            // "App_Pro_2.1.0_x64_EN.msi" becomes "App_Pro_2.1.0_x64_EN" and splits into five
            // parts.
            string[] packageParts = Id.Remove(Id.Length - 4).Split('_');

            int i = 0;
            // Any other part count leaves ProductName, Version, Architecture and ShortName null
            // and Cultures empty, with no error raised.
            if (packageParts.Length == 4 || packageParts.Length == 5)
            {
                this.ProductName = packageParts[i++];
                if (packageParts.Length == 5)
                {
                    this.Detail = packageParts[i++];
                }
                else
                {
                    this.Detail = string.Empty;
                }
                // Version's string constructor throws on text it cannot parse, such as a single
                // number with no dot, so a malformed version part fails the whole construction.
                this.Version = new Version(packageParts[i++]);
                this.Architecture = packageParts[i++];

                culture = packageParts[i];
                // MULTILANG yields both cultures; an unrecognised tag adds none but still appears
                // in ShortName.
                switch (culture.ToUpperInvariant())
                {
                    case "MULTILANG":
                        this.Cultures.Add(Business.Cultures.EN);
                        this.Cultures.Add(Business.Cultures.ZH);
                        break;
                    case "EN":
                        this.Cultures.Add(Business.Cultures.EN);
                        break;
                    case "ZH":
                        this.Cultures.Add(Business.Cultures.ZH);
                        break;
                    default: break;
                }

                // Traced on the five-part example, ShortName becomes "APP_PRO_X64_EN". The version
                // never enters ShortName, so packages that differ only by version share it.
                if (packageParts.Length == 4)
                {
                    this.ShortName =
                        string.Format("{0}_{1}_{2}", this.ProductName, this.Architecture, culture).ToUpperInvariant();
                }
                if (packageParts.Length == 5)
                {
                    this.ShortName =
                        string.Format("{0}_{1}_{2}_{3}", this.ProductName, this.Detail, this.Architecture, culture).ToUpperInvariant();
                }
            }
        }

        /// <summary>
        /// Scans each WixPackageProperties element and returns the InstalledSize of the first whose
        /// Package attribute equals Id, ignoring case.
        /// </summary>
        private long GetInstalledSizeProperty(string Id)
        {
            string assemblyFileDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(Path.Combine(assemblyFileDir, "BootstrapperApplicationData.xml"));
                XmlNodeList elemsByTagName = xDoc.GetElementsByTagName("WixPackageProperties");
                for (int i = 0; i < elemsByTagName.Count; i++)
                {
                    string packId = elemsByTagName[i].Attributes["Package"].Value;
                    if (packId.ToUpper().Equals(Id.ToUpper()))
                    {
                        return Convert.ToInt64(elemsByTagName[i].Attributes["InstalledSize"].Value);
                    }
                }
            }
            catch (Exception)
            {

            }

            // Reached when no element matches, or when loading the file, reading an attribute or
            // converting the number throws, since the catch swallows every exception.
            return 0;
        }
    }
}
