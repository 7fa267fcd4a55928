/*
 * Reads named string and DWORD values from one registry key into a dictionary keyed by value name.
 * The key is opened through the default registry view and disposed after reading. An empty name
 * list or a missing key gives an empty dictionary, and values of any other kind are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using Microsoft.Win32;
using Serilog;

namespace CertifiedVersionEngine.WindowsVersion
{
    [SupportedOSPlatform("windows")]
    public class WindowsRegistryClient : IWindowsRegistryClient
    {
        public Dictionary<string, WindowsRegistryValue> GetValuesFromSingleKey(RegistryHive registryHive, string registrySubKey, string[] valueNames)
        {
            var returnValue = new Dictionary<string, WindowsRegistryValue>();

            // Checked before the key is opened, so no registry access happens when nothing is
            // requested.
            if (valueNames == null || !valueNames.Any())
            {
                return returnValue;
            }

            using var registryKey = OpenRegistryKey(registryHive, registrySubKey);
            if (registryKey == null)
            {
                Log.Debug($"Unable to find registry key '{registryHive}\\{registrySubKey}'");
                return returnValue;
            }

            foreach (var valueName in valueNames)
            {
                object value = registryKey.GetValue(valueName);
                if (value == null)
                {
                    continue; // No value (not the same as empty)
                }

                // Only String and DWord kinds are copied; ExpandString, MultiString, QWord, Binary
                // and any other kind are left out without logging.
                var registryValueKind = registryKey.GetValueKind(valueName);
                if (registryValueKind == RegistryValueKind.String)
                {
                    // Add throws ArgumentException if the same value name appears twice in
                    // valueNames.
                    returnValue.Add(valueName, new WindowsRegistryValue
                    {
                        Name = valueName,
                        Type = RegistryValueKind.String,
                        StringValue = value.ToString()
                    });
                }
                else if (registryValueKind == RegistryValueKind.DWord)
                {
                    returnValue.Add(valueName, new WindowsRegistryValue
                    {
                        Name = valueName,
                        Type = RegistryValueKind.DWord,
                        DWordValue = System.Convert.ToInt32(value)
                    });
                }
            }

            return returnValue;
        }

        /// <summary>
        /// OpenSubKey returns null when the subkey does not exist, and the caller treats that as an
        /// empty result.
        /// </summary>
        private static RegistryKey OpenRegistryKey(RegistryHive registryHive, string registrySubKey)
        {
            return RegistryKey.OpenBaseKey(registryHive, RegistryView.Default)
                .OpenSubKey(registrySubKey);
        }
    }
}
