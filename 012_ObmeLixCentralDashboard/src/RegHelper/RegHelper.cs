namespace ObmeLix.CentralDashboard.RegHelper
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Thin P/Invoke wrapper for reading string values from HKEY_LOCAL_MACHINE. The access masks
    /// follow the Win32 registry constants.
    /// </summary>
    public class RegHelper
    {
        // 983040 = 0xF0000 (STANDARD_RIGHTS_REQUIRED) 
        // 131072 = 0x20000
        // 1048576 = 0x100000(SYNCHRONIZE) 
        public const int STANDARD_RIGHTS_REQUIRED = (0xF0000);
        public const int READ_CONTROL = (0x20000);
        public const int SYNCHRONIZE = (0x100000);

        public const int STANDARD_RIGHTS_READ = (READ_CONTROL);
        public const int STANDARD_RIGHTS_WRITE = (READ_CONTROL);
        public const int STANDARD_RIGHTS_EXECUTE = (READ_CONTROL);

        public const int STANDARD_RIGHTS_ALL = (0x1F0000);

        public const int KEY_QUERY_VALUE = 0x0001;
        public const int KEY_SET_VALUE = 0x0002;
        public const int KEY_CREATE_SUB_KEY = 0x0004;
        public const int KEY_ENUMERATE_SUB_KEYS = 0x0008;
        public const int KEY_NOTIFY = 0x0010;
        public const int KEY_CREATE_LINK = 0x0020;
        public const int KEY_WOW64_32KEY = 0x0200;
        public const int KEY_WOW64_64KEY = 0x0100;
        /// <summary>
        /// Evaluates to 0x1F003F: all standard rights plus every KEY_ right listed above except the
        /// WOW64 view flags.
        /// </summary>
        public const int KEY_ALL_ACCESS = (STANDARD_RIGHTS_ALL | KEY_QUERY_VALUE | KEY_SET_VALUE | KEY_CREATE_SUB_KEY | KEY_ENUMERATE_SUB_KEYS | KEY_NOTIFY | KEY_CREATE_LINK);

        [DllImport("advapi32.dll", EntryPoint = "RegOpenKeyEx", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int RegOpenKeyEx(IntPtr hKey, string subKey, uint options, int sam, out IntPtr phkResult);

        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueEx", CharSet = CharSet.Unicode)]
        private static extern int RegQueryValueEx(IntPtr hKey, string lpValueName, int lpReserved, out uint lpType, StringBuilder lpData, ref uint lpcbData);
        
        [DllImport("advapi32.dll", EntryPoint = "RegCloseKey", CharSet = CharSet.Unicode)]
        private static extern int RegCloseKey(IntPtr hKey);

        [DllImport("kernel32.dll")]
        private static extern int GetLastError();

        #region static method

        #region Get
        /// <summary>
        /// Returns "" when the key cannot be opened. A failed value query also yields "", because
        /// the empty builder is still read.
        /// </summary>
        public static string GetLMRegValue(string subKey, string valueName)
        {
            string strResult = "";
            IntPtr key = IntPtr.Zero;
            // Mono has no advapi32: its own registry answers.
            if (Type.GetType("Mono.Runtime") != null)
                return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKey)?.GetValue(valueName) as string ?? strResult;

            // The first attempt asks for the 64-bit view. If that open
            // fails, the key is opened again with plain KEY_QUERY_VALUE. The && makes the method
            // give up only when both attempts fail.
            if (RegOpenKeyEx(new IntPtr((int)RegRootKey.HKEY_LOCAL_MACHINE), subKey, 0, KEY_WOW64_64KEY | KEY_QUERY_VALUE, out key) != 0
                && RegOpenKeyEx(new IntPtr((int)RegRootKey.HKEY_LOCAL_MACHINE), subKey, 0, KEY_QUERY_VALUE, out key) != 0)
            {
                return strResult;
            }

            if (key != IntPtr.Zero)
            {
                // lpcbData is in bytes, so 1024 bytes holds about 512 UTF-16 characters; a longer
                // value makes the query fail and the result stays empty.
                uint BUFFER_SIZE = 1024;
                StringBuilder strBuilder = new StringBuilder(1024);
                uint iDataType = 0;

                RegQueryValueEx(key, valueName, 0, out iDataType, strBuilder, ref BUFFER_SIZE);
                // The key is closed on this path only, right after the query and before the result
                // is read.
                RegCloseKey(key);
                strResult = strBuilder.ToString();
            }

            return strResult;
        }
        #endregion
       
        #endregion
    }

    class RegRootKey
    {
        /// <summary>
        /// Registry entries subordinate to this key define the physical state of the computer, including bus type, system memory, and installed hardware and software. It contains subkeys that hold current configuration data, including Plug and Play information (the Enum branch, which includes complete tree for all devices), network logon preferences, network security information, software-related information (such as server names and the location of the server), and other system information.  
        /// </summary>
        public static long HKEY_LOCAL_MACHINE
        {
            // Predefined handles are high-bit values, so the caller's (int) cast wraps 0x80000002
            // to a negative int before it becomes an IntPtr.
            get { return ((long)0x80000002L); }
        }

        /// <summary>
        /// Contains the root of the configuration information for the user who is currently logged on. The user's folders, screen colors, and Control Panel settings are stored here. This information is associated with the user's profile. This key is sometimes abbreviated as HKCU. This key is not available in Windows 95.
        /// </summary>
        public static long HKEY_CURRENT_USER
        {
            get { return ((long)0x80000001L); }
        }
    }

}
