/*
 * Gathers static helpers for the dashboard side of the program. They locate the dashboard folder
 * beside the running assembly, read its INI and XML configuration files, check which files exist,
 * and decide whether a server name refers to this machine. Localized text comes either through the
 * adapter's entry point in the separate dashboard domain, or straight from the resource class,
 * copied into caller-supplied native buffers. The folder path is computed once and cached, and
 * most helpers build their file paths from it.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Diagnostics;
using System.Text;
using System.Windows;
using Common.Utilities;
using ObmeLix.UI.Dashboard.Common;
using ObmeLix.UI.Dashboard;
using ObmeLix.UI.Dashboard.Resource;

/// <summary>
/// Carries a result out of ConfigThread; ExitCode stays -1 unless the launched process ran and
/// exited.
/// </summary>
class ThreadParam
{
    public int ExitCode;
    public ThreadParam()
    {
        ExitCode = -1;
    }
}

namespace PriroTo
{
    class Util
    {
        #region Private Member
        /// <summary>
        /// Cached result of GetCentralDashboardDir; null until the first call.
        /// </summary>
        private static string m_CDashDir = null;
        private static string CentralDashboardDirName = "GlobalDashboard";
        #endregion

        #region ExternalPackage
        /// <summary>
        /// Reads a value from an INI file into the supplied buffer, returning the default text when
        /// the key is absent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "GetPrivateProfileStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern int GetPrivateProfileStringW(
                System.String section,

                //lpAppName
                System.String key,

                //lpKeyName
                System.String defaultKey,

                //lpDefault
                System.Text.StringBuilder outValue,

                //lpReturnString
                System.Int32 size,

                //nSize
                System.String filePath);

        //lpFilename 

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int IsWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int DestroyWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern unsafe int wcscpy_s(char* dest, UIntPtr numberOfElements, char* source);
        #endregion ExternalPackage

        #region Public Call
        /// <summary>
        /// Shaped as a thread start taking an object argument, which must be a ThreadParam. It
        /// launches the configuration executable from the dashboard folder and blocks until that
        /// process exits. If Start returns no process, a localized warning is shown and ExitCode is
        /// left unchanged.
        /// </summary>
        static void ConfigThread(object data)
        {
            String strConfigPath = Path.Combine(GetCentralDashboardDir(), "CentralInstallConfig.exe");  
            Process proc = System.Diagnostics.Process.Start(strConfigPath);

            if (null == proc)
            {
                MessageBox.Show(GetResource("Bridge_MessageBox_CannotLaunchCentralConfig"), GetResource("Bridge_MessageBox_Warning"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                // wait for the config exe
                proc.WaitForExit();

                ((ThreadParam)data).ExitCode = proc.ExitCode;
            }
        }

        public static string GetCentralDashboardDir()
        {
            if (null == m_CDashDir)
            {
                // The folder sits beside the executing assembly's file, so an assembly under
                // C:\App gives C:\App\GlobalDashboard; CentralDashboardAdapter also uses it as the
                // application base of its domain.
                m_CDashDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location)), CentralDashboardDirName);
            }

            return m_CDashDir;
        }

        public static string GetPellaRaHomePath()
        {
            return Path.GetDirectoryName(Path.GetFullPath(Assembly.GetExecutingAssembly().Location));
        }

        public static int GetPortNumber()
        {
            int port;

            XmlDocument doc;
            // Any type of Dashboard.dll finds its folder; ExceptionLogger loads without WPF (Mono).
            string strCodeBase = Assembly.GetAssembly(typeof(ExceptionLogger)).CodeBase;
            doc = new XmlDocument();
            // With no resolver, external entities and DTD references in the config file are not
            // fetched.
            doc.XmlResolver = null;
            // The local path of the code base URI: Mono reads "file:/..." as a relative path.
            doc.Load(Path.GetDirectoryName(new Uri(strCodeBase).LocalPath) + "\\ClientConfig.xml");
            // The load above sits outside the try, so a missing or malformed file throws to the
            // caller; only reading the value falls back to this default.
            port = 6052;
            try
            {
                // Takes the text of the first port element. A missing element yields null and a
                // NullReferenceException, and non-numeric text fails Parse; both end in the
                // default below.
                port = int.Parse(doc.GetElementsByTagName("port")[0].FirstChild.Value);
            }
            catch (Exception e)
            {
                ExceptionLogger.LogException(e);
                port = 6052;
            }
            return port;
        }

        public static void InitializeLanguage()
        {
            // The WPF culture changes only when a known language with a non-empty culture name is
            // configured; otherwise the current culture stays.
            if (DashboardCulture.AsLanguage == ASLanguage.Unknown || string.IsNullOrEmpty(DashboardCulture.ASLanguageName))
                return;

            WPFDashboard.Culture = new System.Globalization.CultureInfo(DashboardCulture.ASLanguageName);
        }

        public static bool IsCentralMode(int buildNumber)
        {
            // A plain threshold: build 5855 or later counts as central mode, and 5854 does not.
            return (buildNumber) >= 5855 ? true : false;
        }

        public static bool IsWin32Window(IntPtr hWnd)
        {
            return IsWindow(hWnd) == 1 ? true : false;
        }

        public static void DestroyWin32Window(IntPtr hWnd)
        {
            DestroyWindow(hWnd);
        }

        /// <summary>
        /// Resolves text through the dashboard entry point, so the first call also creates the
        /// dashboard domain. Returns null for an empty key or for any logged failure, including a
        /// null entry-point result that makes ToString throw. Returns an empty string when the
        /// resource assembly is missing.
        /// </summary>
        public static string GetResource(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            String strDashboardDllPath;
            String strResourceType;
            Object[] parameters = null;
            string result = null;
            Exception ex = null;

            result = null;
            
            try
            {
                strDashboardDllPath = Path.Combine(Util.GetCentralDashboardDir(), "Dashboard.WPF.Resource.dll");
                if (File.Exists(strDashboardDllPath) == false)
                {
                    return string.Empty;
                }

                strResourceType = "ObmeLix.UI.Dashboard.Resource.WPFDashboard";

                parameters = new Object[] { strDashboardDllPath, strResourceType, key };

                result = CentralDashboardAdapter.InvokeDashEntryPoint("GetResource", parameters).ToString();
            }
            catch (Exception exception)
            {
                ex = exception;
                ExceptionLogger.LogException(ex);
            }

            return result;
        }
        #endregion

        #region Private Call

        /// <summary>
        /// Reads the Type key of the PrimaryServer section, and only text that parses to 1 means
        /// support: "1" gives true, while "2", "" or a missing file give false.
        /// </summary>
        public static bool SupportCentral()
        {
            if(!File.Exists(Path.Combine(GetCentralDashboardDir(), "PrimaryServerConfig.ini")))
                return false;

            StringBuilder ret = new StringBuilder(255);

            GetPrivateProfileStringW("PrimaryServer",
                    "Type",
                    "",
                    ret,

                    //returning string value
                    ret.Capacity,

                    //Size of returning string
                    Path.Combine(GetCentralDashboardDir(), "PrimaryServerConfig.ini"));

            int iType;

            if (Int32.TryParse(ret.ToString(), out iType))
            {
                return iType == 1 ? true : false;
            }

            return false;
        }

        /// <summary>
        /// Checks in order: the machine name and the DNS host name, ignoring case, then the exact
        /// text of each local host address. DNS errors are not caught and reach the caller.
        /// </summary>
        public static bool IsLocal(String server)
        {
            if (string.IsNullOrEmpty(server))
            {
                return false;
            }

            if (String.Compare(server, Environment.MachineName, true) == 0)
                return true;

            if (String.Compare(server, System.Net.Dns.GetHostName(), true) == 0)
                return true;

            System.Net.IPAddress[] hostIPAs = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            for (int i = 0; i < hostIPAs.Length; i++)
            {
                if (server == hostIPAs[i].ToString())
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Both configuration files must be present in the dashboard folder.
        /// </summary>
        public static bool IsCentralConfigurationComplete()
        {
            return (File.Exists(Path.Combine(GetCentralDashboardDir(), "CentralManagerConfig.xml")) &&
                    File.Exists(Path.Combine(GetCentralDashboardDir(), "Config.xml")) ? true : false);
        }

        public static bool IsCentralConfigurationInstallationExist()
        {
            return File.Exists(Path.Combine(GetCentralDashboardDir(), "CentralInstallConfig.exe"));
        }

        /// <summary>
        /// Input that does not parse as an IP address is returned unchanged. An address is
        /// reverse-resolved and cut at the first dot, so a host named srv01.corp.local gives srv01.
        /// A failed lookup returns the input as given.
        /// </summary>
        public static string GetPrimaryServerName(string serverNameOrIpAddress)
        {
            System.Net.IPAddress address = null;

            if (false == System.Net.IPAddress.TryParse(serverNameOrIpAddress, out address))
            {
                return serverNameOrIpAddress;
            }

            try
            {
                System.Net.IPHostEntry serverInfo = System.Net.Dns.GetHostEntry(address);
                int nIndex = serverInfo.HostName.IndexOf(".");

                if (-1 == nIndex)
                {
                    return serverInfo.HostName;
                }

                return serverInfo.HostName.Substring(0, nIndex);
            }
            catch (Exception)
            {
                return serverNameOrIpAddress;
            }
        }

        /// <summary>
        /// Copies the localized loading text into a caller-owned UTF-16 buffer and returns its
        /// length without the terminator. The marshalled string is scanned two bytes at a time up
        /// to its null terminator, and the byte distance is halved: "Loading" spans 14 bytes,
        /// giving 7. The buffer must also hold the terminator, so 8 here, or 0 is returned. A null
        /// buffer, zero size or empty text also return 0.
        /// </summary>
        public static unsafe uint GetLoadingText(char* buff, uint cchSize)
        {
            if (buff == null || cchSize == 0)
            {
                return 0;
            }

            sbyte* word = null;
            sbyte* char_t = null;

            string loading = WPFDashboard.Bridge_Loading;
            if ((loading == null) || (loading.Length == 0))
            {
                return 0;
            }

            IntPtr ptr = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(loading);

            char_t = (sbyte *)((void *)ptr);
            word = char_t;
            if (*((short *)char_t) != 0)
            {
                do
                {
                    word += 2;
                }
                while (*((short *)word) != 0);
            }

            uint len = (uint)((word - char_t) >> 1);

            if (cchSize < len + 1)
            {
                // cchSize is too small
                return 0;
            }

            wcscpy_s(buff, (UIntPtr)cchSize, (char*)char_t);

            return len;
        }

        /// <summary>
        /// Same marshalling, length scan and size check as GetLoadingText, applied to the
        /// failed-to-open-dashboard message.
        /// </summary>
        public static unsafe uint GetFailedOpenDashboardText(char* buff, uint cchSize)
        {
            if (buff == null || cchSize == 0)
            {
                return 0;
            }

            sbyte* word = null;
            sbyte* char_t = null;

            string failedOpenDashboard = WPFDashboard.ErrorMessage_FailedToOpenDashboard;
            if ((failedOpenDashboard == null) || (failedOpenDashboard.Length == 0))
            {
                return 0;
            }

            IntPtr ptr = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(failedOpenDashboard);

            char_t = (sbyte*)((void*)ptr);
            word = char_t;
            if (*((short*)char_t) != 0)
            {
                do
                {
                    word += 2;
                }
                while (*((short*)word) != 0);
            }

            uint len = (uint)((word - char_t) >> 1);

            if (cchSize < len + 1)
            {
                // cchSize is too small
                return 0;
            }

            wcscpy_s(buff, (UIntPtr)cchSize, (char*)char_t);

            return len;
        }
        #endregion
    }
}
