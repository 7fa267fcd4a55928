/*
 * Wraps native calls that report which database engine a computer runs and fill an account record,
 * next to the Win32 logon and handle calls. Each public wrapper forwards directly to its import.
 * CSI_ACCOUNT is passed by reference so native code fills its fields in place.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.CommunicationFoundation.PInvoke.ASDB
{
    public enum DatabaseType
    {
        ASDB_Express,
        ASDB_MSSQL,

        // Other names the callers use: an alias has the value of the member it names.
        ASDB_SQL_EXPRESS = ASDB_Express,
        SQLEXPRESS = ASDB_Express,
        SqlExpress = ASDB_Express,
        SQLE = ASDB_Express,
        EMBEDDED = ASDB_Express,
        MSSQL = ASDB_MSSQL,
        DATEBASE_MSSQL = ASDB_MSSQL,
        MicrosoftSQLServer = ASDB_MSSQL,
        MicrosoftSql = ASDB_MSSQL,
        SQLSERVER = ASDB_MSSQL,
        SqlServer = ASDB_MSSQL,
        SQL2005 = ASDB_MSSQL,
        SQLServer2005 = ASDB_MSSQL,
        Sqldb = ASDB_MSSQL,
        SQLMSD = ASDB_MSSQL,
        RMDB = ASDB_MSSQL,
        /// <summary>
        /// Explicit numbering continues after ASDB_MSSQL (1), so the codes 0 to 6 each have a name.
        /// </summary>
        ASDB_INFORMIX = 2,
        Access = 3,
        AurolaDb = 4,
        PostgreSQL = 5,
        SybaseSQLAnywhere = 6,
    }

    /// <summary>
    /// With the default sequential Ansi layout, each field is an inline 64-byte buffer. Longer text
    /// is truncated to leave room for the terminating null.
    /// </summary>
    public struct CSI_ACCOUNT
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string domain;             
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string user;              
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string pw;         
    };

    public class ASDB
    {
        private const string LIBRARY = "Asdbapi.dll";
        private const string LIBRARY_NATIVE = "ASDB.Native.dll";

        [DllImport(LIBRARY, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern UInt16 ASDB_GetDatabaseTypeW(string computerName);

        public static DatabaseType GetDatabaseType(string computerName)
        {
            UInt16 type = ASDB_GetDatabaseTypeW(computerName);
            // The cast does no range check. Code 1 becomes ASDB_MSSQL, the same value as
            // SqlServer, while an unlisted code such as 9 passes through unnamed.
            return (DatabaseType)type;
        }

        [DllImport(LIBRARY_NATIVE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern int ASDB_GetUserAndPassword(ref CSI_ACCOUNT account);
        
        public static int GetUserAndPassword(ref CSI_ACCOUNT account)
        {
            return ASDB_GetUserAndPassword(ref account);
        }

        [DllImport(LIBRARY_NATIVE, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private static extern string ASDB_GetSQLSecurityMode();

        public static string GetSQLSecurityMode()
        {
            return ASDB_GetSQLSecurityMode();
        }


        /// <summary>
        /// On success, phToken receives a handle to release with CloseHandle. When it returns
        /// false, Marshal.GetLastWin32Error gives the cause.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool LogonUser(
            string lpszUsername, string lpszDomain,
            string lpszPassword, int dwLogonType,
            int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern Boolean CloseHandle(IntPtr handle);

        /// <summary>
        /// Unlike the other database imports, this one uses StdCall.
        /// </summary>
        [DllImport("cstool.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 CstGetUserAccount(
            [MarshalAs(UnmanagedType.LPStr)] string serverName, 
            ref CSI_ACCOUNT account);

    }
}
