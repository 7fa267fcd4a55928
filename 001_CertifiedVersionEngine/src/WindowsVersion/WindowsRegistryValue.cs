/*
 * Holds one registry value read by WindowsRegistryClient: its name, its kind, and either the
 * string or the DWORD payload.
 */
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace CertifiedVersionEngine.WindowsVersion
{
    [SupportedOSPlatform("windows")]
    public class WindowsRegistryValue
    {
        public string Name { get; set; }
        public RegistryValueKind Type { get; set; }
        public string StringValue { get; set; }
        public int? DWordValue { get; set; }
    }
}
