/*
 * Declares a registry reader that fetches several named values from one subkey under a chosen
 * hive.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace CertifiedVersionEngine.WindowsVersion
{
    public interface IWindowsRegistryClient
    {
        public Dictionary<string, WindowsRegistryValue> GetValuesFromSingleKey(RegistryHive registryHive, string registrySubKey, string[] valueNames);
    }
}
