/*
 * Locates an install directory through a registry value under HKEY_LOCAL_MACHINE and starts the
 * agent upgrade executable from it. LaunchAgentUpgrade depends on GetPellaRaWorkingDirectory, and
 * reports every failure as false instead of throwing.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace ObmeLix.UI.CentralManager.Util
{
    public static class ProcessUtil
    {
        const string AUProcessExecutable = "DeployDummy.exe";
        /// <summary>
        /// Subkey under HKEY_LOCAL_MACHINE that holds the install path; PellaRaPathRegValue names
        /// the value read from it.
        /// </summary>
        const string PellaRaPathRegKey = @"SOFTWARE\EvbeRex\ALROREN PellaRa Backup\InstallPath";
        const string PellaRaPathRegValue = "PellaRa";

        public static string GetPellaRaWorkingDirectory()
        {
            RegistryKey pellara_reg = Registry.LocalMachine.OpenSubKey(PellaRaPathRegKey);
            if (pellara_reg != null)
            {
                string pellara_dir = (string)pellara_reg.GetValue(PellaRaPathRegValue);
                if (pellara_dir != null && pellara_dir.Length > 0)
                {
                    return pellara_dir;
                }
            }

            // Returned when the key is missing or its value is null or empty.
            return string.Empty;
        }

        /// <summary>
        /// Starts the agent upgrade program of the install directory; false when it is not
        /// installed or does not start.
        /// </summary>
        public static bool LaunchAgentUpgrade()
        {
            // When no directory was found, Path.Combine with an empty first part yields just the
            // file name. The existence check then looks relative to the current directory.
            string executable = Path.Combine(GetPellaRaWorkingDirectory(), AUProcessExecutable);
            if (!File.Exists(executable))
            {
                return false;
            }
            try
            {
                // Process.Start returns null when no new process was started. A Win32Exception
                // from a failed start is mapped to false as well.
                return Process.Start(executable) != null;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
    }
}
