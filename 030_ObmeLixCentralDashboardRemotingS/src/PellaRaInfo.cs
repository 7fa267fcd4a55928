/*
 * Reads a local install's settings from the registry and from two native DLLs, ascore.dll and
 * cstool.dll, and exposes them through read-only properties. GetPellaRaInfo builds a new instance
 * and returns null at the first failed check. Refresh repeats the same steps on an existing
 * instance but throws ReadPellaRaException with a ReadResult code instead. RefreshDBInfo repeats
 * only the database steps and needs HomePath already set by one of the other two. In these
 * readers, a DLL is loaded, one export is bound to a delegate and called, and the library is
 * freed. GetServerVersion goes through the WinAPI class instead.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// WINDOWS is an alias of Windows, so both names carry 0 and compare equal. SQLServer (1) means
    /// a SQL login whose account comes from cstool.dll.
    /// </summary>
    public enum SQLAuthType
    {
        Windows = 0,
        SQLServer = 1,
        WINDOWS = Windows,
    }

    /// <summary>
    /// Set from the registry DatabaseType number: 0 gives SQLE and 1 gives SQLServer. The readers
    /// reject any other number.
    /// </summary>
    public enum SQLServerType
    {
        SQLE,
        SQLServer,
    }

    public class PellaRaInfo
    {
        /// <summary>
        /// Codes carried by ReadPellaRaException from Refresh and RefreshDBInfo; GetPellaRaInfo
        /// returns null instead of throwing. DB logs the code as an integer, for example 3 for
        /// DllFunctionFailed. No reader here throws Success.
        /// </summary>
        public enum ReadResult
        {
            Success = 0,
            ReadRegistryFailed = 1,
            LoadDllFailed = 2,
            DllFunctionFailed = 3,
            DllFileVersionError = 4,
        }

        /// <summary>
        /// The message names the failing DLL or "DLL:export" for load, export and version errors.
        /// It is empty for registry failures, which use the one-argument constructor.
        /// </summary>
        public class ReadPellaRaException : Exception
        {
            public ReadResult ErrorCode { set; get; }

            public ReadPellaRaException(ReadResult res, string msg)
                : base(msg)
            {
                ErrorCode = res;
            }

            public ReadPellaRaException(ReadResult res)
                : base("")
            {
                ErrorCode = res;
            }
        }

        /// <summary>
        /// Backing fields for the read-only properties; being internal, they can also be set from
        /// elsewhere in the assembly. The four strings start empty, while m_DBInstanceName starts
        /// null until a reader assigns it.
        /// </summary>
        internal string m_DBName = "";
        internal string m_DBDriver = "";
        internal string m_DBUser = "";
        internal string m_DBPass = "";

        /// <summary>
        /// Filled from ascore.dll: the primary flag comes from ASIsDomainPrimary, and the two
        /// version numbers come from the DLL file's version resource.
        /// </summary>
        internal bool m_PrimaryServer;
        internal int m_MajorVersion;
        internal int m_MinnerVersion;
        internal SQLServerType m_DatabaseType;
        internal SQLAuthType m_AuthType;
        internal string m_DBInstanceName;

        #region Native method
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        [DllImport("kernel32")]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        /// <summary>
        /// Managed mirror of the Win32 fixed file-info block that VerQueryValue points to. Field
        /// order and sizes must match it for PtrToStructure to read the right words.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct VS_FIXEDFILEINFO
        {
            public uint dwSignature;
            public uint dwStrucVersion;
            /// <summary>
            /// The Win32 dwFileVersionMS DWORD is split into two 16-bit halves. With sequential
            /// layout on a little-endian machine the low half comes first, so MSHigh holds the
            /// major number and MSLow the minor. Example: 0x00110002 reads as MSHigh 17 and MSLow
            /// 2.
            /// </summary>
            public ushort dwFileVersionMSLow;
            public ushort dwFileVersionMSHigh;
            public uint dwFileVersionLS;
            public uint dwProductVersionMS;
            public uint dwProductVersionLS;
            public uint dwFileFlagsMask;
            public uint dwFileFlags;
            public uint dwFileOS;
            public uint dwFileType;
            public uint dwFileSubtype;
            public uint dwFileDateMS;
            public uint dwFileDateLS;
        }

        /// <summary>
        /// Returns the byte size of the file's version resource, which sizes the buffer that
        /// GetFileVersionInfo then fills.
        /// </summary>
        [DllImport("version.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetFileVersionInfoSize(string strModule, out uint size);

        [DllImport("version.dll", CharSet = CharSet.Unicode)]
        private static extern bool GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, byte[] lpData);

        [DllImport("version.dll", CharSet = CharSet.Unicode)]
        private static extern bool VerQueryValue(byte[] pBlock, String lpSubBlock, out IntPtr lplpBuffer, out uint puLen);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void free(IntPtr memBlock);
        #endregion

        #region Native wrap method
        /// <summary>
        /// The ASIsDomainPrimary export pointer is bound to this signature, with both strings
        /// marshalled as ANSI pointers. The readers pass null for both, and the int return together
        /// with the out Result decides the primary flag.
        /// </summary>
        internal delegate int ASIsDomainPrimary(
            [MarshalAs(UnmanagedType.LPStr)]string RemoteServer,
            [MarshalAs(UnmanagedType.LPStr)]string Machine,
            out uint Result);

        /// <summary>
        /// Filled by CstGetSQLAccountW as three inline 64-character Unicode buffers, which the
        /// marshaler turns into managed strings when the call returns.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct CSI_ACCOUNT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string domain;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string user;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string pw;
        }

        /// <summary>
        /// The cstool.dll export that fills a CSI_ACCOUNT; all three call sites in this class pass
        /// null as the server name.
        /// </summary>
        internal delegate int CstGetSQLAccountW([MarshalAs(UnmanagedType.LPStr)]string Server, out CSI_ACCOUNT buf);
        #endregion

        #region public property
        /// <summary>
        /// Windows only when the ODBC Trusted_Connection value reads YES; DB maps Windows to its
        /// integer 0 and anything else to 1.
        /// </summary>
        public SQLAuthType AuthType { get { return m_AuthType; } }

        public string DatabaseName { get { return m_DBName; } }

        public string DBDriver { get { return m_DBDriver; } }

        public string DBUsername { get { return m_DBUser; } }

        public string DBPassword { get { return m_DBPass; } }

        public bool PrimaryServer { get { return m_PrimaryServer; } }
        public int MajorVersion { get { return m_MajorVersion; } }
        public int MinnerVersion { get { return m_MinnerVersion; } }
        public SQLServerType DatabaseType { get { return m_DatabaseType; } }
        public string DBInstanceName { get { return m_DBInstanceName; } }

        /// <summary>
        /// Install folder taken from the HOME registry value. It prefixes the ascore.dll path and
        /// becomes the working directory while cstool.dll is loaded. RefreshDBInfo uses it without
        /// setting it.
        /// </summary>
        public string HomePath { get; set; }

        #endregion

        /// <summary>
        /// Returns null at the first failing check rather than throwing, which is why DB only tests
        /// the result for null. The order is fixed: home path, ascore.dll primary flag and version,
        /// database type, ODBC values, auth type, then SQL account. The ODBC key depends on the
        /// database type, and both DLL steps depend on HomePath.
        /// </summary>
        public static PellaRaInfo GetPellaRaInfo()
        {
            PellaRaInfo instance = new PellaRaInfo();

            /* Get PellaRa home path from registry */
            /* Default null under Mono only: Mono answers the default value, not null, for a key that is missing */
            object none = Type.GetType("Mono.Runtime") == null ? "" : null;
            // The native registry view is tried first and the Wow6432Node view second. On .NET the
            // "" default means a missing key gives null, while an existing key without HOME gives
            // "" and leaves HomePath empty.
            object obj = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\CA PellaRa Backup\Base\Path", "HOME", none);
            if (obj == null)
            {
                obj = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\CA PellaRa Backup\Base\Path", "HOME", none);
                if (obj == null)
                {
                    return null;
                }
            }
            instance.HomePath = obj.ToString();

            // LOAD_WITH_ALTERED_SEARCH_PATH, together with the full path below, makes Windows
            // resolve ascore.dll's own dependencies from its folder rather than the process
            // folder.
            const uint LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;
            /* Load ascore.dll */
            IntPtr hAscore = LoadLibraryEx(instance.HomePath + @"\ascore.dll", IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);
            if (hAscore == IntPtr.Zero)
            {
                return null;
            }

            /* Get PellaRa server type(primary or secondary) from ascore dll */
            IntPtr funPtr = GetProcAddress(hAscore, "ASIsDomainPrimary");
            // The library is freed before returning, so a missing export does not leave the handle
            // loaded.
            if (funPtr == IntPtr.Zero)
            {
                FreeLibrary(hAscore);
                return null;
            }
            ASIsDomainPrimary fun = (ASIsDomainPrimary)Marshal.GetDelegateForFunctionPointer(funPtr, typeof(ASIsDomainPrimary));
            uint res;
            // Primary needs a zero return code and a nonzero Result. For example, (0, 1) gives
            // true and (0, 0) gives false; any nonzero return gives false whatever Result holds.
            int iRes = fun(null, null, out res);
            if (res == 0 || iRes != 0)
            {
                instance.m_PrimaryServer = false;
            }
            else
            {
                instance.m_PrimaryServer = true;
            }
            // The handle is released right after the call, because the version is read from the
            // file on disk and needs no loaded module.
            FreeLibrary(hAscore);

            uint verHandle = 0;
            uint verSize = 0;
            // Two-step read: the size call sizes the buffer, then GetFileVersionInfo fills it with
            // the whole resource for VerQueryValue to search.
            verSize = GetFileVersionInfoSize(instance.HomePath + @"\ascore.dll", out verHandle);
            byte[] verData = new byte[verSize];
            bool result = GetFileVersionInfo(instance.HomePath + @"\ascore.dll", 0, verSize, verData);

            VS_FIXEDFILEINFO fileInfo = new VS_FIXEDFILEINFO();

            IntPtr buf = IntPtr.Zero;
            uint verLen = 0;
            // A false result or a null pointer means no fixed file info could be found, so
            // GetPellaRaInfo gives up here, while Refresh throws DllFileVersionError at the same
            // point.
            result = VerQueryValue(verData, @"\\", out buf, out verLen);
            if (!result || buf == IntPtr.Zero)
            {
                return null;
            }

            // Copies the native structure into the managed mirror. Only the two halves of
            // dwFileVersionMS are kept.
            fileInfo = (VS_FIXEDFILEINFO)Marshal.PtrToStructure(buf, typeof(VS_FIXEDFILEINFO));

            instance.m_MajorVersion = fileInfo.dwFileVersionMSHigh;
            instance.m_MinnerVersion = fileInfo.dwFileVersionMSLow;

            /* Get PellaRa database type (SQLServer or SQL Express) from registry */
            object type = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\CA PellaRa Backup\Base\Database", "DatabaseType", "");
            // Same view order as HOME. An existing key without DatabaseType yields "" on .NET,
            // which int.Parse rejects below, so that case also returns null.
            if (type == null)
            {
                type = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\CA PellaRa Backup\Base\Database", "DatabaseType", "");
                if (type == null)
                {
                    return null;
                }
            }
            int nType;
            try
            {
                nType = int.Parse(type.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            // Only 1 and 0 are accepted; a value such as 2 returns null before any ODBC key is
            // read.
            if (nType == 1)
            {
                instance.m_DatabaseType = SQLServerType.SQLServer;
            }
            else if (nType == 0)
            {
                instance.m_DatabaseType = SQLServerType.SQLE;
            }
            else
            {
                return null;
            }

            /* Get instance name, database name and ODBC driver from registry */
            object registryValue = null;
            string wow64OdbcKey, odbcKey;
            // The database type picks the ODBC data source key: SQLE reads ASNT, and SQLServer
            // reads ASNT_EXP.
            if (instance.m_DatabaseType == SQLServerType.SQLE)
            {
                odbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT";
                wow64OdbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT";
            }
            else
            {
                odbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT_EXP";
                wow64OdbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT_EXP";
            }
            // Unlike the keys above, the ODBC values are tried in the Wow6432Node view first and
            // the native view second. Server, Database and Driver each return null when both keys
            // are absent.
            registryValue = Registry.GetValue(wow64OdbcKey, "Server", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Server", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            // Kept as the instance name that DB puts after "server=".
            instance.m_DBInstanceName = registryValue.ToString();
            /* Get database name */
            registryValue = Registry.GetValue(wow64OdbcKey, "Database", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Database", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            instance.m_DBName = registryValue.ToString();
            /* Get ODBC driver */
            registryValue = Registry.GetValue(wow64OdbcKey, "Driver", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Driver", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            instance.m_DBDriver = registryValue.ToString();

            registryValue = null;
            // Unlike the three values above, a missing Trusted_Connection is not a failure. A
            // case-insensitive YES, such as "yes", gives Windows; null, "" or any other text gives
            // SQLServer.
            registryValue = Registry.GetValue(wow64OdbcKey, "Trusted_Connection", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Trusted_Connection", "");
            }
            if (registryValue != null && registryValue.ToString().ToUpper() == "YES")
            {
                instance.m_AuthType = SQLAuthType.Windows;
            }
            else
            {
                instance.m_AuthType = SQLAuthType.SQLServer;
            }

            /* Get username and password */
            string currentDIR = Environment.CurrentDirectory;
            // The previous working directory is saved, and HomePath becomes the working directory,
            // so the bare name cstool.dll can resolve from the install folder. The saved directory
            // is restored after the account call.
            Environment.CurrentDirectory = instance.HomePath;
            /* Load database lib */
            IntPtr hCSTool = LoadLibraryEx("cstool.dll", IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);
            if (hCSTool == IntPtr.Zero)
            {
                return null;
            }
            funPtr = GetProcAddress(hCSTool, "CstGetSQLAccountW");
            // The library is freed before returning, so a missing export does not leave it loaded.
            if (funPtr == IntPtr.Zero)
            {
                FreeLibrary(hCSTool);
                return null;
            }
            CstGetSQLAccountW fAccount = (CstGetSQLAccountW)Marshal.GetDelegateForFunctionPointer(funPtr, typeof(CstGetSQLAccountW));
            CSI_ACCOUNT account = new CSI_ACCOUNT();
            // The call fills all three account fields, but only user and pw are kept below; the
            // domain is not used.
            fAccount(null, out account);
            Environment.CurrentDirectory = currentDIR;

            // The account strings were already marshalled into managed memory when the call
            // returned, so they stay valid after the library is freed.
            FreeLibrary(hCSTool);

            instance.m_DBUser = account.user;
            instance.m_DBPass = account.pw;

            return instance;
        }

        /// <summary>
        /// Rereads every value into this instance in the same order as GetPellaRaInfo, throwing
        /// ReadPellaRaException where that method returns null. It throws ReadRegistryFailed for
        /// missing or unparsable registry data, LoadDllFailed or DllFunctionFailed naming the DLL
        /// or export, and DllFileVersionError when the version block cannot be queried. Fields are
        /// assigned as each value is read, so a throw part-way leaves earlier fields updated and
        /// later ones unchanged.
        /// </summary>
        public void Refresh()
        {
            /* Get PellaRa home path from registry */
            object obj = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\CA PellaRa Backup\Base\Path", "HOME", "");
            // The "" default is used whatever the runtime. On .NET, only a key missing from both
            // views reaches the throw, while an existing key without HOME sets HomePath to "".
            if (obj == null)
            {
                obj = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\CA PellaRa Backup\Base\Path", "HOME", "");
                if (obj == null)
                {
                    throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
                }
            }
            this.HomePath = obj.ToString();

            const uint LOAD_WITH_ALTERED_SEARCH_PATH = 0x00000008;
            /* Load ascore.dll */
            IntPtr hAscore = LoadLibraryEx(this.HomePath + @"\ascore.dll", IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);
            if (hAscore == IntPtr.Zero)
            {
                throw new ReadPellaRaException(ReadResult.LoadDllFailed, "ascore.dll");
            }

            /* Get PellaRa server type(primary or secondary) from ascore dll */
            IntPtr funPtr = GetProcAddress(hAscore, "ASIsDomainPrimary");
            if (funPtr == IntPtr.Zero)
            {
                FreeLibrary(hAscore);
                throw new ReadPellaRaException(ReadResult.DllFunctionFailed, "ascore.dll:ASIsDomainPrimary");
            }
            ASIsDomainPrimary fun = (ASIsDomainPrimary)Marshal.GetDelegateForFunctionPointer(funPtr, typeof(ASIsDomainPrimary));
            uint res;
            int iRes = fun(null, null, out res);
            // Same rule as in GetPellaRaInfo: true only for a zero return code with a nonzero
            // Result.
            if (res == 0 || iRes != 0)
            {
                this.m_PrimaryServer = false;
            }
            else
            {
                this.m_PrimaryServer = true;
            }
            FreeLibrary(hAscore);

            uint verHandle = 0;
            uint verSize = 0;
            verSize = GetFileVersionInfoSize(this.HomePath + @"\ascore.dll", out verHandle);
            byte[] verData = new byte[verSize];
            bool result = GetFileVersionInfo(this.HomePath + @"\ascore.dll", 0, verSize, verData);

            VS_FIXEDFILEINFO fileInfo = new VS_FIXEDFILEINFO();

            IntPtr buf = IntPtr.Zero;
            uint verLen = 0;
            result = VerQueryValue(verData, @"\\", out buf, out verLen);
            if (!result || buf == IntPtr.Zero)
            {
                // The primary flag set above stays updated even though this throw stops the rest
                // of the refresh.
                throw new ReadPellaRaException(ReadResult.DllFileVersionError, "ascore.dll");
            }

            fileInfo = (VS_FIXEDFILEINFO)Marshal.PtrToStructure(buf, typeof(VS_FIXEDFILEINFO));

            this.m_MajorVersion = fileInfo.dwFileVersionMSHigh;
            this.m_MinnerVersion = fileInfo.dwFileVersionMSLow;

            /* Get PellaRa database type (SQLServer or SQL Express) from registry */
            object type = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\CA PellaRa Backup\Base\Database", "DatabaseType", "");
            if (type == null)
            {
                type = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\CA PellaRa Backup\Base\Database", "DatabaseType", "");
                if (type == null)
                {
                    throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
                }
            }
            int nType;
            try
            {
                nType = int.Parse(type.ToString());
            }
            catch (Exception)
            {
                // Any parse failure is rethrown as ReadRegistryFailed, so missing and malformed
                // DatabaseType values surface under one code. This includes the "" from a key
                // without the value.
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            if (nType == 1)
            {
                this.m_DatabaseType = SQLServerType.SQLServer;
            }
            else if (nType == 0)
            {
                this.m_DatabaseType = SQLServerType.SQLE;
            }
            else
            {
                // Numbers other than 0 and 1 also throw ReadRegistryFailed; at this point none of
                // the database fields has been touched yet.
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }

            /* Get instance name, database name and ODBC driver from registry */
            object registryValue = null;
            string wow64OdbcKey, odbcKey;
            if (this.m_DatabaseType == SQLServerType.SQLE)
            {
                odbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT";
                wow64OdbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT";
            }
            else
            {
                odbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT_EXP";
                wow64OdbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT_EXP";
            }
            // Wow6432Node view first, then the native view, as in GetPellaRaInfo; a null after
            // both lookups throws ReadRegistryFailed.
            registryValue = Registry.GetValue(wow64OdbcKey, "Server", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Server", "");
            }
            if (registryValue == null)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            this.m_DBInstanceName = registryValue.ToString();
            /* Get database name */
            registryValue = Registry.GetValue(wow64OdbcKey, "Database", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Database", "");
            }
            if (registryValue == null)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            this.m_DBName = registryValue.ToString();
            /* Get ODBC driver */
            registryValue = Registry.GetValue(wow64OdbcKey, "Driver", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Driver", "");
            }
            if (registryValue == null)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            this.m_DBDriver = registryValue.ToString();

            registryValue = null;
            registryValue = Registry.GetValue(wow64OdbcKey, "Trusted_Connection", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Trusted_Connection", "");
            }
            // Missing or non-YES values give SQLServer, so the auth type changes without any throw
            // when Trusted_Connection is removed.
            if (registryValue != null && registryValue.ToString().ToUpper() == "YES")
            {
                this.m_AuthType = SQLAuthType.Windows;
            }
            else
            {
                this.m_AuthType = SQLAuthType.SQLServer;
            }

            /* Get username and password */
            string currentDIR = Environment.CurrentDirectory;
            // Uses the HomePath this method has just reread, so cstool.dll comes from the current
            // install folder. A failed load throws LoadDllFailed naming cstool.dll.
            Environment.CurrentDirectory = this.HomePath;
            /* Load database lib */
            IntPtr hCSTool = LoadLibraryEx("cstool.dll", IntPtr.Zero, LOAD_WITH_ALTERED_SEARCH_PATH);
            if (hCSTool == IntPtr.Zero)
            {
                throw new ReadPellaRaException(ReadResult.LoadDllFailed, "cstool.dll");
            }
            funPtr = GetProcAddress(hCSTool, "CstGetSQLAccountW");
            if (funPtr == IntPtr.Zero)
            {
                FreeLibrary(hCSTool);
                throw new ReadPellaRaException(ReadResult.DllFunctionFailed, "cstool.dll:CstGetSQLAccountW");
            }
            CstGetSQLAccountW fAccount = (CstGetSQLAccountW)Marshal.GetDelegateForFunctionPointer(funPtr, typeof(CstGetSQLAccountW));
            CSI_ACCOUNT account = new CSI_ACCOUNT();
            fAccount(null, out account);
            Environment.CurrentDirectory = currentDIR;

            FreeLibrary(hCSTool);

            this.m_DBUser = account.user;
            this.m_DBPass = account.pw;
        }

        /// <summary>
        /// Version of the installed server from asvctl: major and minor from its "x.y.z" version
        /// string, the build number from its own call. A string without a dot throws.
        /// </summary>
        public static PellaRaVersionInfo GetServerVersion()
        {
            PellaRaVersionInfo versionInfo = new PellaRaVersionInfo();

            StringBuilder version = new StringBuilder();
            WinAPI.AsvGetVersion(version);
            // For "12.5.3", Split gives three parts and only the first two are parsed, giving
            // MajorVersion 12 and MinorVersion 5; the third part is ignored here.
            string[] parts = version.ToString().Split('.');
            versionInfo.MajorVersion = int.Parse(parts[0]);
            versionInfo.MinorVersion = int.Parse(parts[1]);

            StringBuilder buildNumber = new StringBuilder();
            // The build number comes from a second call and must parse as a whole int, or
            // int.Parse throws.
            WinAPI.AsvGetBuildNumber(buildNumber);
            versionInfo.BuildNumber = int.Parse(buildNumber.ToString());
            return versionInfo;
        }

        /// <summary>
        /// Rereads only the database settings (type, ODBC server, database, driver, auth type and
        /// SQL account), skipping the home path and ascore.dll steps. HomePath must already be set,
        /// as GetPellaRaInfo and Refresh leave it, because it becomes the working directory while
        /// cstool.dll loads. DB.ConnectionString calls this on each read once it holds an instance,
        /// and it catches whatever is thrown.
        /// </summary>
        public void RefreshDBInfo()
        {
            /* Get PellaRa database type (SQLServer or SQL Express) from registry */
            object type = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\CA PellaRa Backup\Base\Database", "DatabaseType", "");
            if (type == null)
            {
                type = type = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\CA PellaRa Backup\Base\Database", "DatabaseType", "");
                if (type == null)
                {
                    throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
                }
            }
            int nType;
            try
            {
                nType = int.Parse(type.ToString());
            }
            catch (Exception)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            if (nType == 1)
            {
                this.m_DatabaseType = SQLServerType.SQLServer;
            }
            else if (nType == 0)
            {
                this.m_DatabaseType = SQLServerType.SQLE;
            }
            else
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }

            /* Get instance name, database name and ODBC driver from registry */
            object registryValue = null;
            string wow64OdbcKey, odbcKey;
            // Same key choice as the other readers: SQLE reads ASNT, and SQLServer reads ASNT_EXP.
            if (this.m_DatabaseType == SQLServerType.SQLE)
            {
                odbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT";
                wow64OdbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT";
            }
            else
            {
                odbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\ODBC\ODBC.INI\ASNT_EXP";
                wow64OdbcKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\ODBC\ODBC.INI\ASNT_EXP";
            }
            registryValue = Registry.GetValue(wow64OdbcKey, "Server", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Server", "");
            }
            if (registryValue == null)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            this.m_DBInstanceName = registryValue.ToString();
            /* Get database name */
            registryValue = Registry.GetValue(wow64OdbcKey, "Database", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Database", "");
            }
            if (registryValue == null)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            this.m_DBName = registryValue.ToString();
            /* Get ODBC driver */
            registryValue = Registry.GetValue(wow64OdbcKey, "Driver", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Driver", "");
            }
            if (registryValue == null)
            {
                throw new ReadPellaRaException(ReadResult.ReadRegistryFailed);
            }
            this.m_DBDriver = registryValue.ToString();

            registryValue = null;
            registryValue = Registry.GetValue(wow64OdbcKey, "Trusted_Connection", "");
            if (registryValue == null)
            {
                registryValue = Registry.GetValue(odbcKey, "Trusted_Connection", "");
            }
            // A case-insensitive YES gives Windows; a missing value or any other text gives
            // SQLServer.
            if (registryValue != null && registryValue.ToString().ToUpper() == "YES")
            {
                this.m_AuthType = SQLAuthType.Windows;
            }
            else
            {
                this.m_AuthType = SQLAuthType.SQLServer;
            }

            /* Get username and password */
            string currentDIR = Environment.CurrentDirectory;
            Environment.CurrentDirectory = this.HomePath;
            /* Load database lib */
            IntPtr hCSTool = LoadLibraryEx("cstool.dll", IntPtr.Zero, 0x00000008);
            if (hCSTool == IntPtr.Zero)
            {
                throw new ReadPellaRaException(ReadResult.LoadDllFailed, "cstool.dll");
            }
            IntPtr fAccountPtr = GetProcAddress(hCSTool, "CstGetSQLAccountW");
            if (fAccountPtr == IntPtr.Zero)
            {
                FreeLibrary(hCSTool);
                throw new ReadPellaRaException(ReadResult.DllFunctionFailed, "cstool.dll:CstGetSQLAccountW");
            }
            CstGetSQLAccountW fAccount = (CstGetSQLAccountW)Marshal.GetDelegateForFunctionPointer(fAccountPtr, typeof(CstGetSQLAccountW));
            CSI_ACCOUNT account = new CSI_ACCOUNT();
            fAccount(null, out account);
            Environment.CurrentDirectory = currentDIR;

            FreeLibrary(hCSTool);

            // DB reads these through DBUsername and DBPassword right after this method returns.
            this.m_DBUser = account.user;
            this.m_DBPass = account.pw;
        }
    }
}
