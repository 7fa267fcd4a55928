/*
 * Collects install and database settings of the installed product from the registry and from its
 * native DLLs. GetPellaRaInfo finds the install folder from the HOME value, asks ascore.dll
 * whether the machine is a domain primary and reads that file's version. It then picks the ASNT or
 * ASNT_EXP ODBC data source from DatabaseType, reads its server, database, driver, trust setting
 * and client name, and takes the SQL account from cstool.dll. GetOldODBCInfo does the same for the
 * _OLD data sources on an instance whose HomePath is already set, decrypting the stored account
 * through cstool.dll and asdcen.dll. The cstool and asdcen loads rely on temporarily switching the
 * process current directory to the install folder.
 */
using System;

using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

namespace ObmeLix.CentralDashboard.CentralManager.Utilities
{
    /// <summary>
    /// 获取ARCservie的一些信息
    /// </summary>
    internal class PellaRaInfo
    {
        /// <summary>
        /// 返回值:账户,密码长度
        /// </summary>
        private const int MAX_ACCOUNT_SIZE = 2048;

        #region internal定义(也可称为成员变量)

        /// <summary>
        /// 账户
        /// </summary>
        internal string m_DBUser = "";
        /// <summary>
        /// 密码
        /// </summary>
        internal string m_DBPass = "";
        /// <summary>
        /// 库名称
        /// </summary>
        internal string m_DBName = "";
        /// <summary>
        /// 数据库驱动程序名称
        /// </summary>
        internal string m_DBDriver = "";

        /// <summary>
        /// 是否主域
        /// </summary>
        internal bool m_PrimaryServer;
        /// <summary>
        /// Pellarar 大版本号
        /// </summary>
        internal int m_MajorVersion;
        /// <summary>
        /// Pellarar 小版本号
        /// </summary>
        internal int m_MinnerVersion;
        /// <summary>
        /// 数据库类型
        /// </summary>
        internal ASDB.ServerType m_DatabaseType;
        /// <summary>
        /// 授权类型
        /// </summary>
        internal ASDB.AuthenticationType m_AuthType;
        /// <summary>
        /// 数据库实例名　
        /// </summary>
        internal string m_DBInstanceName;

        /// <summary>
        /// 数据库客户端名称
        /// </summary>
        internal string m_DBClientName;

        #endregion

        #region 外部导入接口定义
        /// <summary>
        /// LoadLibraryEx
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern IntPtr LoadLibrary(string lpFileName);

        /// <summary>
        /// Each method releases its module on the early-failure returns after a successful load and
        /// after its last native call, so delegates made from that module must not be called
        /// afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// 通过调用模块(dll)，取函数地址
        /// </summary>
        /// <param name="hModule">调用模块句柄</param>
        /// <param name="procName">需要调用的函数名</param>
        /// <returns>返回函数地址</returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(
          IntPtr hModule,            // DLL library handle
          string procName            // function name
        );

        /// <summary>
        /// GetFileVersionInfoSize, GetFileVersionInfo and VerQueryValue are used in that order:
        /// size the buffer, fill it from the file, then get a pointer into it for the fixed version
        /// block.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("version.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern UInt32 GetFileVersionInfoSize(string strModule, out uint size);
        [System.Runtime.InteropServices.DllImport("version.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool GetFileVersionInfo(string lptstrFilename, uint dwHandle, uint dwLen, Byte[] lpData);
        [System.Runtime.InteropServices.DllImport("version.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        private static extern bool VerQueryValue(byte[] pBlock, string lpSubBlock, out IntPtr lplpBuffer, out uint puLen);
        [System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void free(IntPtr memBlock);

        /// <summary>
        /// 获取系统是否主域(位于ascore.dll)
        /// </summary>
        internal delegate Int32 ASIsDomainPrimary(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                string RemoteServer,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                string Machine,
                out UInt32 Result);

        /// <summary>
        /// Unicode layout: each ByValTStr field is an inline array of 64 UTF-16 characters, so the
        /// struct spans 3 × 64 × 2 = 384 bytes and is filled in place by CstGetSQLAccountW.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct CSI_ACCOUNT
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public String domain;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public String user;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public String pw;
        };

        /// <summary>
        /// 获取sql账号
        /// </summary>
        internal delegate Int32 CstGetSQLAccountW(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
                 String Server,
                 out CSI_ACCOUNT buf);

        /// <summary>
        /// 获得原来的配置(主要是老的数据命信息)
        /// </summary>
        internal delegate Int32 CstGetSettingBinaryW(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                 String Server,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                 String section,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                 String subSection,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)]
                 String key,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]
                 Byte[] defaultData,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]
                 Byte[] outData,
                int bufSize);

        /// <summary>
        /// Same three fields in ANSI layout, 3 × 64 = 192 bytes; GetOldODBCAcount reads this shape
        /// straight out of the decrypted buffer, so field order and sizes have to match the stored
        /// account bytes.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public struct CSI_ACCOUNTA
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public String domain;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public String user;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 64)]
            public String pw;
        };

        /// <summary>
        /// Takes no input and returns the header length; DecodeBuff calls it but does not use the
        /// value, relying on GetBufferLengthFromHeader instead.
        /// </summary>
        internal delegate Int32 CI_GetEncryptionHeaderSize();
        /// <summary>
        /// dll接口就提供了两个函数，可以判断传入的数据加密Header长度+真实数据长度是否正确，也可以提取实际数据长度。
        /// </summary>
        /// <param name="inData">传入的数据必须长度大于Header长度</param>
        internal delegate Int32 CI_GetBufferLengthFromHeader(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]
                Byte[] inData,
                Int32 inDataLen,
                out Int32 bufLen);
        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="inData">传入的数据(加密Header长度+真实数据长度)</param>
        /// <param name="pbData">被处理过的数据
        /// </param>
        /// <param name="outLen">真实数据长度</param>
        internal delegate Int32 CI_BABDecrypt_Ex(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]
                Byte[] inData,
                Int32 inDataLen,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]
                Byte[] pbData,
                ref Int32 outLen);

    
        #endregion
    
        #region 属性和公共方法

        /// <summary>
        /// 获取鉴权类型
        /// </summary>
        public ASDB.AuthenticationType AuthType
        {
            get
            {
                // Windows when the data source's Trusted_Connection is YES, otherwise SQLServer.
                return m_AuthType;
            }
        }
        
        /// <summary>
        /// 获取库名称
        /// </summary>
        public string DBName
        {
            get { return m_DBName; }
        }

        /// <summary>
        /// 获取驱动程序名称
        /// </summary>
        public string DBDriver
        {
            get { return m_DBDriver; }
        }
        /// <summary>
        /// 获取账户名
        /// </summary>
        public string DBUsername
        {
            get { return m_DBUser; }
        }

        /// <summary>
        /// 获取密码
        /// </summary>
        public string DBPassword
        {
            // Plain text as copied from the account structure cstool.dll fills; keeps its initial
            // empty string on an instance not filled by GetPellaRaInfo.
            get { return m_DBPass; }
        }

        /// <summary>
        /// 是否主域
        /// </summary>
        public bool PrimaryServer
        {
            get { return m_PrimaryServer; }
        }

        /// <summary>
        /// PellaRa大版本号
        /// </summary>
        public int MajorVersion
        {
            // High word of the fixed file version of ascore.dll; see VS_FIXEDFILEINFO for the
            // split.
            get { return m_MajorVersion; }
        }

        /// <summary>
        /// PellaRa 小版本号
        /// </summary>
        public int MinnerVersion
        {
            get { return m_MinnerVersion; }
        }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public ASDB.ServerType DatabaseType
        {
            get { return m_DatabaseType; }
        }

        /// <summary>
        /// 数据库实例名
        /// </summary>
        public string DBInstanceName
        {
            get { return m_DBInstanceName; }
        }

        /// <summary>
        /// 数据库客户端名称
        /// </summary>
        public string SQLClientName
        {
            // Never empty after a successful GetPellaRaInfo, which falls back to 'SQL Server'.
            get { return m_DBClientName; }
        }

        /// <summary>
        /// 获取Pellarar主目录
        /// </summary>
        public string HomePath { get; set; }

        /// <summary>
        /// 获取PellaRa配置信息
        /// </summary>
        /// <returns>若获取PellaRa相关信息失败，则返回null</returns>
        public static PellaRaInfo GetPellaRaInfo()
        {
            // Fills a fresh instance step by step; any step that fails returns null, so callers
            // get either a completed instance or null and the partly filled one is discarded.
            PellaRaInfo info = new PellaRaInfo();
            /// Pellarar主目录
            // Default null under Mono only: Mono answers the default value, not null, for a key that is missing.
            object none = Type.GetType("Mono.Runtime") == null ? "" : null;
            object registryValue = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", none);
            // Null means the key itself is absent from the 64-bit view, so the 32-bit view under
            // Wow6432Node is tried next; on .NET a present key lacking HOME yields the empty
            // default instead and is not retried.
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", none);
                if (registryValue == null)
                {
                    // Without an install folder none of the DLLs below can be located.
                    return null;
                }
            }
            /// 获取Pellara主目录
            info.HomePath = registryValue.ToString();

            //////////获取是否主域///////////
            IntPtr handle = LoadLibraryEx(info.HomePath + "\\ascore.dll", IntPtr.Zero, 8u);
            // The DLL is loaded by full path with flag 8 (LOAD_WITH_ALTERED_SEARCH_PATH), so its
            // own dependencies are searched for in the install folder; a failed load returns null.
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            // The export is looked up by its exact ANSI name; if it is absent, the module is
            // released before giving up.
            IntPtr procAddr = GetProcAddress(handle, "ASIsDomainPrimary");
            if (procAddr == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return null;
            }

            /// 获取是否主域函数之地址
            ASIsDomainPrimary func = (ASIsDomainPrimary)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr, typeof(ASIsDomainPrimary));
            UInt32 Result;
            // Null server and machine arguments; the machine counts as primary only when the call
            // returns 0 and sets a nonzero Result, e.g. hr 0 with Result 1 gives true, while hr 0
            // with Result 0, or any nonzero hr, gives false.
            int hr = func(null, null, out Result);
            if ((Result == 0) || (hr != 0))
            {
                info.m_PrimaryServer = false;
            }
            else
            {
                info.m_PrimaryServer = true;
            }
            // The module is released before the version read, which works from the file path alone
            // and needs no loaded image.
            FreeLibrary(handle);

            //////////获取PellaRa主版本///
            uint dwHandle = 0;
            uint size = 0;
            // The byte count is the return value, held in dwHandle, and sizes the buffer; the out
            // parameter plays no part in sizing.
            dwHandle = GetFileVersionInfoSize(info.HomePath + "\\ascore.dll", out size);
            byte[] data = new byte[dwHandle];
            bool ret = GetFileVersionInfo(info.HomePath + "\\ascore.dll", (uint)0, dwHandle, data);
            IntPtr ptr = IntPtr.Zero;
            uint ulen = 0;
            // On failure or a null block pointer the method returns null without setting any
            // version.
            ret = VerQueryValue(data, "\\\\", out ptr, out ulen);
            if (ret == false || ptr == IntPtr.Zero)
            {
                return null;
            }
            // PtrToStructure copies the 52-byte fixed block into a managed struct so its fields
            // can be read directly.
            VS_FIXEDFILEINFO vs = (VS_FIXEDFILEINFO)System.Runtime.InteropServices.Marshal.PtrToStructure(ptr, typeof(VS_FIXEDFILEINFO));
            // Major is the high word and minor the low word of dwFileVersionMS; for file version
            // 17.5.x.y that word is 0x00110005, giving 17 and 5.
            info.m_MajorVersion = vs.dwFileVersionMSHigh;
            info.m_MinnerVersion = vs.dwFileVersionMSLow;

            //////////////////////////////////
            registryValue = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Database", "DatabaseType", "");
            // DatabaseType is read from the 64-bit view only; a missing key returns null here,
            // while a missing value gives the empty default, which fails int.Parse below and also
            // returns null.
            if (registryValue == null)
            {
                return null;
            }
            int iTmp;
            try
            {
                iTmp = int.Parse(registryValue.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            // The registry numbering is the reverse of the enum: stored 1 maps to
            // ServerType.SQLServer (enum 0) and stored 0 to SQLE (enum 1); a value such as "2" or
            // "-1" parses but returns null.
            if (iTmp == 1)
            {
                info.m_DatabaseType = ASDB.ServerType.SQLServer;
            }
            else if (iTmp == 0)
            {
                info.m_DatabaseType = ASDB.ServerType.SQLE;
            }
            else
            {
                return null;
            }
            ////////其它需要的信息
            string wow64OdbcKey;
            object result = null;
            string odbcKey;
            // The server type selects the ODBC data source, ASNT for SQLServer and ASNT_EXP for
            // SQLE; result keeps that name for the ODBC Data Sources lookup further down.
            if (info.m_DatabaseType == ASDB.ServerType.SQLServer)
            {
                odbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ASNT";
                wow64OdbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ASNT";
                result = "ASNT";
            }
            else
            {
                odbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ASNT_EXP";
                wow64OdbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ASNT_EXP";
                result = "ASNT_EXP";
            }
            // Unlike the HOME lookup, the Wow6432Node view is tried first and the 64-bit view only
            // when that key is missing; a key without a Server value yields an empty string, not
            // null, so an empty instance name is accepted.
            registryValue = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Server", "");
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue(odbcKey, "Server", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            info.m_DBInstanceName = registryValue.ToString();
            // Database and Driver follow the same two-view order and the same null rule as Server.
            registryValue = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Database", "");
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue(odbcKey, "Database", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            info.m_DBName = registryValue.ToString();

            registryValue = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Driver", "");
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue(odbcKey, "Driver", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            info.m_DBDriver = registryValue.ToString();

            object value = null;
            value = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Trusted_Connection", "");
            if (value == null)
            {
                value = Microsoft.Win32.Registry.GetValue(odbcKey, "Trusted_Connection", "");
            }
            // ToUpper makes the test case-insensitive, so yes or Yes also selects Windows; a
            // missing key or any other value selects SQL Server authentication.
            if (value != null && value.ToString().ToUpper() == "YES")
            {
                info.m_AuthType = ASDB.AuthenticationType.Windows;
            }
            else
            {
                info.m_AuthType = ASDB.AuthenticationType.SQLServer;
            }
            // The ODBC Data Sources list maps the data-source name to its driver description,
            // which becomes the client name; an empty result is replaced below.
            value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ODBC Data Sources", result.ToString(), "");
            if (value == null)
            {
                value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources", result.ToString(), "");
            }
            if (value != null)
            {
                info.m_DBClientName = value.ToString();
            }

            /// 如果数据库客户端名称为空，则使用默认名称：'SQL Server'
            if (string.IsNullOrEmpty(info.m_DBClientName))
            {
                info.m_DBClientName = "SQL Server";
            }

            ////获取数据库账号信息
            string currentPath = System.Environment.CurrentDirectory;
            // The process-wide current directory is switched to the install folder so cstool.dll,
            // loaded by bare name, can be found there; this affects every thread until the restore
            // after the native call.
            System.Environment.CurrentDirectory = info.HomePath;
            handle = LoadLibraryEx("cstool.dll", IntPtr.Zero, 8u);
            if (handle == IntPtr.Zero)
            {
                return null;
            }
            procAddr = GetProcAddress(handle, "CstGetSQLAccountW");
            if (procAddr == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return null;
            }
            CstGetSQLAccountW func2 = (CstGetSQLAccountW)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr, typeof(CstGetSQLAccountW));
            CSI_ACCOUNT outAcount = new CSI_ACCOUNT();
            // Null server argument; the return code is only written to the debug log, and user and
            // pw are copied from the structure whatever it returns.
            int ret2 = func2(null, out outAcount);
            Logger.Current.WriteLog("GetSQLAccount() return value: " + ret2.ToString(), LogLevel.DEBUG);
            System.Environment.CurrentDirectory = currentPath;
            FreeLibrary(handle);


            // Login and password are taken from the structure as plain strings with no further
            // decoding, unlike the old-database path.
            info.m_DBUser = outAcount.user;

            info.m_DBPass = outAcount.pw;

            return info;
        }

        /// <summary>
        /// 检测是否为集群状态
        /// </summary>
        /// <returns>集群返回true，非集群返回false</returns>
        public static bool IsCluster()
        {
            // Same install-folder lookup as GetPellaRaInfo; a missing product counts as not
            // clustered.
            object tmp = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "");
            if (tmp == null)
            {
                /// 重试32位软件注册表
                tmp = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\ALROREN PellaRa Backup\\Base\\Path", "HOME", "");
                if (tmp == null)
                {
                    return false;
                }
            }

            // 导入cstool.dll模块
            string currentPath = System.Environment.CurrentDirectory;
            // Same directory switch as in GetPellaRaInfo so cstool.dll resolves from the install
            // folder.
            System.Environment.CurrentDirectory = tmp.ToString();
            IntPtr handle = LoadLibraryEx("cstool.dll", IntPtr.Zero, 8u);
            if (handle == IntPtr.Zero)
            {
                // A module that cannot be loaded, or that lacks Cst_getHAPlatform, is treated as
                // not clustered.
                return false;
            }
            // 获取函数入口
            IntPtr procAddr = GetProcAddress(handle, "Cst_getHAPlatform");
            if (procAddr == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return false;
            }

            Cst_getHAPlatform func = (Cst_getHAPlatform)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr, typeof(Cst_getHAPlatform));
            // Any nonzero value counts as clustered: 0 gives false, while 1 or 2 give true; the
            // value is logged before the check.
            UInt32 ret = func();
            Logger.Current.WriteLog("Cst_getHAPlatform() return value: " + ret.ToString(), LogLevel.DEBUG);
            System.Environment.CurrentDirectory = currentPath;
            FreeLibrary(handle);

            return !(ret == 0);
        }


        /// <summary>
        /// 获取PellaRa当前数据库的ODBC信息
        /// </summary>
        /// <returns>如果获取失败返回null</returns>
        public ODBCInfo GetOldODBCInfo()
        {
            // Mirrors GetPellaRaInfo but reads the OldDatabase settings and the _OLD data
            // sources; instance HomePath must already be set because the account lookup loads
            // cstool.dll from it.
            ODBCInfo info = new ODBCInfo();
            // Only the OldDatabase settings are read here, first from the 64-bit view and then
            // from Wow6432Node; if both are missing, null is returned.
            object registryValue = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\ALROREN PellaRa Backup\\Base\\OldDatabase", "DatabaseType", "");
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\ALROREN PellaRa Backup\\Base\\OldDatabase", "DatabaseType", "");
                if (registryValue == null)
                {
                    return null;
                }
            }
            int iTmp;
            try
            {
                iTmp = int.Parse(registryValue.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            // Same reversed mapping as in GetPellaRaInfo: 1 becomes SQLServer, 0 SQLE, anything
            // else null.
            if (iTmp == 1)
            {
                info.DatabaseType = ASDB.ServerType.SQLServer;
            }
            else if (iTmp == 0)
            {
                info.DatabaseType = ASDB.ServerType.SQLE;
            }
            else
            {
                return null;
            }
            ////////其它需要的信息
            string wow64OdbcKey;
            string odbcVal = string.Empty;
            string odbcKey;
            // The _OLD data-source names are chosen the same way, and the chosen one is also
            // stored in Name.
            if (info.DatabaseType == ASDB.ServerType.SQLServer)
            {
                odbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ASNT_OLD";
                wow64OdbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ASNT_OLD";
                odbcVal = "ASNT_OLD";
            }
            else
            {
                odbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ASNT_EXP_OLD";
                wow64OdbcKey = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ASNT_EXP_OLD";
                odbcVal = "ASNT_EXP_OLD";
            }
            info.Name = odbcVal;
            // Server is read from the Wow6432Node view first; a missing key in both views returns
            // null.
            registryValue = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Server", "");
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue(odbcKey, "Server", "");
            }
            if (registryValue == null)
            {
                return null;
            }
            info.DBInstanceName = registryValue.ToString();

            CSI_ACCOUNTA outAcount = new CSI_ACCOUNTA();
            // The account is decrypted from cstool.dll settings by GetOldODBCAcount, which needs
            // HomePath; any nonzero result returns null before the driver is read.
            int ret = GetOldODBCAcount(ref outAcount);
            if (ret != 0)
            {
                return null;
            }

            info.DBUserAcount = outAcount.user;

            info.DBPassword = outAcount.pw;

            // Driver follows the same two-view order; no Database value is read here, so DBName
            // stays null.
            registryValue = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Driver", "");
            if (registryValue == null)
            {
                registryValue = Microsoft.Win32.Registry.GetValue(odbcKey, "Driver", "");
            }
            if (registryValue == null)
            {
                return null;
            }

            info.DBDriver = registryValue.ToString();
            object value = null;
            value = Microsoft.Win32.Registry.GetValue(wow64OdbcKey, "Trusted_Connection", "");
            if (value == null)
            {
                value = Microsoft.Win32.Registry.GetValue(odbcKey, "Trusted_Connection", "");
            }
            // Same case-insensitive YES test as in GetPellaRaInfo decides the authentication type.
            if (value != null && value.ToString().ToUpper() == "YES")
            {
                info.AuthType = ASDB.AuthenticationType.Windows;
            }
            else
            {
                info.AuthType = ASDB.AuthenticationType.SQLServer;
            }
            // The client name comes from ODBC Data Sources under the _OLD name, with the 'SQL
            // Server' fallback below.
            value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\ODBC\\ODBC.INI\\ODBC Data Sources", odbcVal, "");
            if (value == null)
            {
                value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\ODBC\\ODBC.INI\\ODBC Data Sources", odbcVal, "");
            }
            if (value != null)
            {
                info.DBClientName = value.ToString();
            }

            /// 如果数据库客户端名称为空，则使用默认名称：'SQL Server'
            if (string.IsNullOrEmpty(info.DBClientName))
            {
                info.DBClientName = "SQL Server";
            }

            // Fixed value, not read from the registry.
            info.TimeOut = 300;

            return info;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 获取老数据库用户
        /// </summary>
        /// <param name="account">账户信息</param>
        /// <returns>成功返回0，否则返回-1</returns>
        private int GetOldODBCAcount(ref CSI_ACCOUNTA account)
        {
            string currentPath = System.Environment.CurrentDirectory;
            // HomePath must be set: cstool.dll here and asdcen.dll inside DecodeBuff are loaded by
            // bare name through this directory, which stays switched until after decryption; a
            // null HomePath makes this setter throw.
            System.Environment.CurrentDirectory = HomePath;
            IntPtr handle = LoadLibraryEx("cstool.dll", IntPtr.Zero, 8u);
            if (handle == IntPtr.Zero)
            {
                return -1;
            }
            IntPtr procAddr = GetProcAddress(handle, "CstGetSettingBinaryW");
            if (procAddr == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return -1;
            }
            CstGetSettingBinaryW func = (CstGetSettingBinaryW)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr, typeof(CstGetSettingBinaryW));
            // One 2048-byte array serves as both default and output buffer, so whatever the native
            // call leaves in it is decrypted next.
            byte[] strCipherA = new byte[MAX_ACCOUNT_SIZE];
            try
            {
                // Reads the binary Account value from the OldDatabase\MSSQL section; its return
                // value is not checked, and a managed exception from the call is caught, leaving
                // the buffer as it was.
                func(null, "OldDatabase\\MSSQL", null, "Account", strCipherA, strCipherA, MAX_ACCOUNT_SIZE);
            }
            catch (Exception)
            {
            }
            FreeLibrary(handle);

            byte[] clearBufA = new byte[MAX_ACCOUNT_SIZE];
            int clearBufALen = MAX_ACCOUNT_SIZE;
            // Only the first 2047 bytes are handed to DecodeBuff, which reports the plaintext
            // length through clearBufALen; a nonzero result returns -1.
            if (DecodeBuff(strCipherA, MAX_ACCOUNT_SIZE - 1, ref clearBufA, ref clearBufALen) != 0)
            {
                return -1;
            }
            IntPtr ptrStrA = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(MAX_ACCOUNT_SIZE);
            // clearBufALen - 1 bytes are copied into an unmanaged 2048-byte block and read back as
            // CSI_ACCOUNTA; e.g. a plaintext length of 193 copies 192 bytes, exactly the three
            // 64-byte ANSI fields.
            System.Runtime.InteropServices.Marshal.Copy(clearBufA, 0, ptrStrA, clearBufALen - 1);
            account = (CSI_ACCOUNTA)System.Runtime.InteropServices.Marshal.PtrToStructure(ptrStrA, typeof(CSI_ACCOUNTA));
            // The struct now holds managed string copies, so the unmanaged block can be freed at
            // once.
            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptrStrA);
            System.Environment.CurrentDirectory = currentPath;
            return 0;
        }

        /// <summary>
        /// 密码解密
        /// </summary>
        /// <param name="buff">加密Header长度+真实数据长度</param>
        /// <param name="outData">被处理过的数据</param>
        /// <param name="outLen">真实数据长度</param>
        /// <returns>成功返回0，否则返回-1</returns>
        private int DecodeBuff(byte[] buff, int bufLen, ref byte[] outData, ref int outLen)
        {
            // Loaded by bare name, so it depends on the caller having switched the current
            // directory to the install folder, as GetOldODBCAcount does.
            IntPtr handle = LoadLibraryEx("asdcen.dll", IntPtr.Zero, 8u);
            if (handle == IntPtr.Zero)
            {
                return -1;
            }
            // All three exports must exist; a missing one releases the module and returns -1.
            IntPtr procAddr = GetProcAddress(handle, "ASETPKIGetEncryptionHeaderSize");
            if (procAddr == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return -1;
            }
            IntPtr procAddr2 = GetProcAddress(handle, "ASETPKIGetBufferLengthFromHeader");
            if (procAddr2 == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return -1;
            }
            IntPtr procAddr3 = GetProcAddress(handle, "BABDecrypt_Ex");
            if (procAddr3 == IntPtr.Zero)
            {
                FreeLibrary(handle);
                return -1;
            }

            CI_GetEncryptionHeaderSize GetEncryptionHeaderSize = (CI_GetEncryptionHeaderSize)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr, typeof(CI_GetEncryptionHeaderSize));
            // The header size is fetched but not used; the check below rests on the length read
            // from the header.
            GetEncryptionHeaderSize();
            CI_GetBufferLengthFromHeader GetBufferLengthFromHeader = (CI_GetBufferLengthFromHeader)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr2, typeof(CI_GetBufferLengthFromHeader));
            int dataLen = 0;
            // bufLen bytes are treated as header plus payload; a reported payload length of 0 is
            // treated as failure and ends with -1.
            GetBufferLengthFromHeader(buff, bufLen, out dataLen);
            if (dataLen == 0)
            {
                FreeLibrary(handle);
                return -1;
            }
            CI_BABDecrypt_Ex dec_ex = (CI_BABDecrypt_Ex)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(procAddr3, typeof(CI_BABDecrypt_Ex));
            // clearLen starts as the output capacity, 2048, and the native call overwrites it with
            // the plaintext length, which is passed back as outLen; the decryptor's own return
            // value is not checked, so 0 is returned once the length check has passed.
            int clearLen = MAX_ACCOUNT_SIZE;
            dec_ex(buff, bufLen, outData, ref clearLen);
            outLen = clearLen;
            FreeLibrary(handle);
            return 0;
        }

        #endregion

        #region 内部结构体

        /// <summary>
        /// Managed copy of the fixed version block: thirteen 32-bit words, 52 bytes in all, with
        /// sequential layout so PtrToStructure maps it field by field.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        private struct VS_FIXEDFILEINFO
        {
            public uint dwSignature;
            public uint dwStrucVersion;
            /// <summary>
            /// dwFileVersionMS is split into two 16-bit halves; on little-endian machines the low
            /// word comes first, so this field holds the minor version and the next one the major.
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

        #endregion

        #region 导出函数原型

        /// <summary>
        /// 检测集群状态函数
        /// </summary>
        /// <returns>0:无集群,其他:有集群</returns>
        internal delegate UInt32 Cst_getHAPlatform();

        #endregion
    }
}
