using System.Xml.Serialization;

namespace Installer.BLL
{
    /// <summary>Values of Package.Install: a package with Install set is installed (or kept).</summary>
    public static class InstallAction
    {
        public const long Install = 1;
    }

    /// <summary>Status codes the engine reports in its completion events.</summary>
    public enum ErrorCode
    {
        Success = 0
    }

    /// <summary>BootstrapperApplicationData.xml, which the bundle writes beside the application.</summary>
    [XmlRoot("BootstrapperApplicationData", Namespace = "http://schemas.microsoft.com/wix/2010/BootstrapperApplicationData")]
    public class BootstrapperApplicationData
    {
        [XmlElement("WixPackageProperties")]
        public WixPackageProperties[] Packages { get; set; }
    }

    public class WixPackageProperties
    {
        [XmlAttribute] public string Package { get; set; }
        [XmlAttribute] public string DisplayName { get; set; }
        [XmlAttribute] public string Description { get; set; }
        [XmlAttribute] public string Version { get; set; }
    }
}
