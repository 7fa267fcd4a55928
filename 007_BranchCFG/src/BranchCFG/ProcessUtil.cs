/*
 * Looks up the PellaRa install path, reading the HOME value first from the direct key and then
 * from the Wow6432Node key.
 */
using System.IO;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Data.SqlClient;
using System.Data;
using System.Xml.Serialization;
using System.Windows.Forms;
using ObmeLix.CentralDashboard.RemotingService;
using ObmeLix.CentralDashboard.RegHelper;
using BranchCFG.Properties;
using Microsoft.Win32;

namespace BranchCFG
{
    static internal class ProcessUtil
    {
        private const string AUProcessExecutable = "DeployDummy.exe";
        private const string PellaRaPathRegKeyX86 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\CA PellaRa Backup\\Base\\Path";
        private const string PellaRaPathRegKeyX64 = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\CA PellaRa Backup\\Base\\Path";
        public static string GetPellaRaWorkingDirectory()
        {
            // Registry.GetValue returns null only when the key is missing. If the key exists
            // without HOME, the "" default comes back, so the second key is tried only when the
            // first key is absent.
            object obj = Registry.GetValue(PellaRaPathRegKeyX86, "HOME", "");
            if (obj == null)
            {
                obj = Registry.GetValue(PellaRaPathRegKeyX64, "HOME", "");
                if (obj == null)
                {
                    return string.Empty;
                }
            }

            return obj.ToString();
        }
    }
}
