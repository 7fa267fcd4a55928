/*
 * Reads string values under HKEY_LOCAL_MACHINE through direct advapi32 calls. The key is first
 * opened with the WOW64 64-bit view flag and, if that fails, again with plain query access. The
 * value is then read into a fixed buffer and the key is closed. Under Mono the managed registry
 * API is used instead. On any failure to open the key, an empty string is returned.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ObmeLix.CentralDashboard.RegHelper
{
    /// <summary>
    /// Root key handles as 64-bit values; callers narrow them to int before wrapping them in an
    /// IntPtr.
    /// </summary>
    class RegRootKey
    {
        public static Int64 HKEY_LOCAL_MACHINE { get { return (Int64)0x80000002L; } }
        public static Int64 HKEY_CURRENT_USER { get { return (Int64)0x80000001; } }
    }

    public class RegHelper
    {
        #region win2003 API

        #region const
        // access options
        public const Int32 STANDARD_RIGHTS_REQUIRED = 0x000f0000;
        public const Int32 READ_CONTROL = 0x00020000;
        public const Int32 SYNCHRONIZE = 0x00100000;
        public const Int32 STANDARD_RIGHTS_READ = 0x00020000;
        public const Int32 STANDARD_RIGHTS_WRITE = 0x00020000;
        public const Int32 STANDARD_RIGHTS_EXECUTE = 0x00020000;
        public const Int32 STANDARD_RIGHTS_ALL = 0x001f0000;

        public const Int32 KEY_QUERY_VALUE = 0x00000001;
        public const Int32 KEY_SET_VALUE = 0x00000002;
        public const Int32 KEY_CREATE_SUB_KEY = 0x00000004;
        public const Int32 KEY_ENUMERATE_SUB_KEYS = 0x00000008;
        public const Int32 KEY_NOTIFY = 0x00000010;
        public const Int32 KEY_CREATE_LINK = 0x00000020;
        public const Int32 KEY_WOW64_32KEY = 0x00000200;
        public const Int32 KEY_WOW64_64KEY = 0x00000100;
        /// <summary>
        /// Joins STANDARD_RIGHTS_ALL with the six specific key rights; neither WOW64 view flag is
        /// included.
        /// </summary>
        public const Int32 KEY_ALL_ACCESS = (STANDARD_RIGHTS_ALL |
                                        KEY_QUERY_VALUE |
                                        KEY_SET_VALUE |
                                        KEY_CREATE_SUB_KEY |
                                        KEY_ENUMERATE_SUB_KEYS |
                                        KEY_NOTIFY |
                                        KEY_CREATE_LINK);
        #endregion
        /// <summary>
        /// Returns zero on success; callers treat any other status as failure.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern Int32 RegOpenKeyEx(
              IntPtr hKey,
              string subKey,
              uint options,
              int sam,
              out IntPtr phkResult);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 RegQueryValueEx(IntPtr hKey, string lpValueName,
              int lpReserved,
              out uint lpType,
              StringBuilder lpData,
              ref uint lpcbData);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 RegCloseKey(IntPtr hKey);


        [DllImport("kernel32.dll")]
        private static extern Int32 GetLastError();
        #endregion
        /// <summary>
        /// Under Mono, a missing key or a value that isn't a string also yields the empty string.
        /// </summary>
        public static String GetLMRegValue(String subKey, String valueName) 
        {
            string retVal = "";
            IntPtr hKey = IntPtr.Zero;
            // Mono has no advapi32: its own registry answers.
            if (Type.GetType("Mono.Runtime") != null)
                return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey)?.GetValue(valueName) as string ?? retVal;
                      
                // The first attempt passes the 64-bit WOW64 view flag with query access. Any nonzero
                // status counts as failure and triggers a retry with query access only.
                if(RegOpenKeyEx(new IntPtr(unchecked((int)RegRootKey.HKEY_LOCAL_MACHINE)),
                  subKey, 0, RegHelper.KEY_QUERY_VALUE | RegHelper.KEY_WOW64_64KEY, out hKey) != (int)0x00000000)
                {
              //If wow64 failed, we try again without the wow64 flags
              if (RegOpenKeyEx(new IntPtr(unchecked((int)RegRootKey.HKEY_LOCAL_MACHINE)),
                 subKey, 0, RegHelper.KEY_QUERY_VALUE, out hKey) != (int)0x00000000)
              {
                return retVal;
              }
              
            }
            // The handle is used only when an open succeeded and set it.
            if (hKey != IntPtr.Zero)
            {
                // The buffer holds 1024 characters, and dataSiz is passed by ref so the call can
                // report the size it needs or used.
                uint dataSiz = 1024;
                uint valueType = 0;
                StringBuilder dataValue = new StringBuilder(1024);

                RegQueryValueEx(hKey, valueName, 0, out valueType
                             , dataValue, ref dataSiz);
                // The key is closed right after the single query. The query's status is not
                // inspected, and the result is whatever text the builder holds.
                RegCloseKey(hKey);

                retVal = dataValue.ToString();
            }

            return retVal;
        }

    }
}
