using System.Configuration;

namespace VmApp.Properties
{
    /// <summary>
    /// The user's stored settings. The server list with its credentials is kept as XML in
    /// ServerConfigXml (see Settings).
    /// </summary>
    internal sealed class AppSettings : ApplicationSettingsBase
    {
        [UserScopedSetting, DefaultSettingValue("<Settings />")]
        public string ServerConfigXml { get { return (string)this["ServerConfigXml"]; } set { this["ServerConfigXml"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool EncryptPasswords { get { return (bool)this["EncryptPasswords"]; } set { this["EncryptPasswords"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowWizard { get { return (bool)this["ShowWizard"]; } set { this["ShowWizard"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MinimizeToTray { get { return (bool)this["MinimizeToTray"]; } set { this["MinimizeToTray"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool StartMinimized { get { return (bool)this["StartMinimized"]; } set { this["StartMinimized"] = value; } }

        [UserScopedSetting, DefaultSettingValue("100")]
        public int Opacity { get { return (int)this["Opacity"]; } set { this["Opacity"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RestoreWindowLoc { get { return (bool)this["RestoreWindowLoc"]; } set { this["RestoreWindowLoc"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SoftwareGraphicsOverride { get { return (bool)this["SoftwareGraphicsOverride"]; } set { this["SoftwareGraphicsOverride"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int WindowX { get { return (int)this["WindowX"]; } set { this["WindowX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int WindowY { get { return (int)this["WindowY"]; } set { this["WindowY"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool PromptRestart { get { return (bool)this["PromptRestart"]; } set { this["PromptRestart"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AlwaysSnapshotOnRestart { get { return (bool)this["AlwaysSnapshotOnRestart"]; } set { this["AlwaysSnapshotOnRestart"] = value; } }

        /// <summary>
        /// Where WebBug fetches the manifest of tabs, ticker and share texts.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("http://www.toolvendor.example/embedded_in_products/vm_console/getManifest.aspx?userhash=")]
        public string ManifestUrl { get { return (string)this["ManifestUrl"]; } set { this["ManifestUrl"] = value; } }
    }
}
