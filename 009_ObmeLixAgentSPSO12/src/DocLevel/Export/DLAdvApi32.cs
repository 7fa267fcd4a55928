/*
 * Declares advapi32 entry points and the marshalled structures, enums and constants they take.
 * They fall into five groups: account and SID lookup, logon and thread impersonation, LSA policy
 * rights, CryptoAPI keys and hashes, and service control manager configuration. The calls chain
 * through native handles the caller owns: OpenSCManager feeds OpenService, whose handle goes to
 * QueryServiceConfig or ChangeServiceConfig before CloseServiceHandle, and LsaOpenPolicy feeds
 * LsaAddAccountRights before LsaClose. CryptAcquireContext feeds CryptCreateHash, CryptHashData
 * and CryptDeriveKey, whose key serves CryptEncrypt or CryptDecrypt before key, hash and context
 * are destroyed and released. The type keeps no state, so every handle and buffer lifetime is
 * managed by the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Principal;
using System.Security;


namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal static class DLAdvApi32
    {
        /// <summary>
        /// Every import below names this one library, and each entry point is bound the first time
        /// it is called.
        /// </summary>
        const string AdvApi = "advapi32.dll";

        #region Win32 Functions

        /// <summary>
        /// With this attribute the unmanaged-code permission is checked once, when the immediate
        /// caller is compiled, instead of by a stack walk on every call, so any code that can reach
        /// these members gets native access.
        /// </summary>
        [System.Security.SuppressUnmanagedCodeSecurity] // We won't use this method for C# code access security
        internal class UnsafeNativeMethods
        {
            #region Security

            /// <summary>
            /// On success pSid points to a SID the system allocated with LocalAlloc, which the
            /// caller must release with LocalFree; the string may be the S-1-... form or an SDDL
            /// alias such as BA.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool ConvertStringSidToSid(
                [MarshalAs(UnmanagedType.LPWStr)] string stringSid,
                out IntPtr pSid);

            /// <summary>
            /// Both sizes count characters, not bytes, and are written back: a call with sizes too
            /// small fails with ERROR_INSUFFICIENT_BUFFER and reports the sizes needed, so the
            /// usual pattern grows both StringBuilders and calls again. peUse receives a
            /// SID_NAME_USE value as a plain int.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool LookupAccountSid(
                [In] [MarshalAs(UnmanagedType.LPWStr)] string SystemName,
                [In] IntPtr Sid,
                [Out] StringBuilder Name,
                ref int cbName,
                [Out] StringBuilder DomainName,
                ref int cbDomainName,
                ref int peUse);

            /// <summary>
            /// Same two-call pattern for the SID: pass IntPtr.Zero with cbSid 0, read the byte
            /// count written back after the failure, allocate that many bytes and call again;
            /// cchReferencedDomainName counts characters and the failure code is read with
            /// Marshal.GetLastWin32Error.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool LookupAccountName(
                [In] [MarshalAs(UnmanagedType.LPWStr)] string lpSystemName,
                [In] [MarshalAs(UnmanagedType.LPWStr)] string lpAccountName,
                [In] IntPtr Sid,
                ref int cbSid,
                [Out] StringBuilder ReferencedDomainName,
                ref int cchReferencedDomainName,
                out SID_NAME_USE peUse);

            // LogonUser API
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool LogonUser(
                [In] [MarshalAs(UnmanagedType.LPWStr)] String UserName, 
                [In] [MarshalAs(UnmanagedType.LPWStr)] String Domain, 
                [In] [MarshalAs(UnmanagedType.LPWStr)] String Password, 
                LogonType LogonType, 
                LogonProvider LogonProvider, 
                out IntPtr phToken );

            /// <summary>
            /// Only the calling thread, not the process, takes on the token, for example one
            /// produced by LogonUser; the thread keeps impersonating until it reverts, for instance
            /// through SetThreadToken with a zero thread and a zero token.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool ImpersonateLoggedOnUser(IntPtr hToken);

            /// <summary>
            /// The handle returned is a primary token, and CheckTokenMembership needs an
            /// impersonation token, so a primary token has to be duplicated first, which means
            /// opening it with TOKEN_DUPLICATE as well as TOKEN_QUERY; the caller must close the
            /// handle.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool OpenProcessToken(
                IntPtr ProcessHandle,
                TokenAccessRights DesiredAccess,
                out IntPtr TokenHandle
                );

            /// <summary>
            /// Sid is passed by value, so the native side receives the SID pointer itself.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CheckTokenMembership(
                IntPtr hToken, 
                IntPtr Sid,
                ref bool pfIsMember
                );

            // OpenThreadToken is available on 2000 server and above only
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool OpenThreadToken(
                IntPtr ThreadHandle,
                TokenAccessRights DesiredAccess,
                bool OpenAsSelf,
                out IntPtr TokenHandle
                );

            // SetThreadToken and ImpersonateSelf are available on Windows 2000 or higher 
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool SetThreadToken(IntPtr Thread, IntPtr Token);

            /// <summary>
            /// EntryPoint maps the native ImpersonateSelf to this name. On success the calling
            /// thread carries a copy of the process token at the given level, which OpenThreadToken
            /// can then open; on a thread that is not impersonating OpenThreadToken fails with
            /// ERROR_NO_TOKEN.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode, EntryPoint = "ImpersonateSelf", SetLastError = true)]
            internal static extern bool Win32ImpersonateSelf(
                SECURITY_IMPERSONATION_LEVEL ImpersonationLevel
                );

            #endregion

            #region Policy

            /// <summary>
            /// SystemName and ObjectAttributes are classes marshalled by reference to their native
            /// layouts, and a null SystemName becomes a null pointer, which targets the local
            /// system. Adding account rights needs POLICY_LOOKUP_NAMES, plus POLICY_CREATE_ACCOUNT
            /// when the account has no LSA entry yet. The result is an NTSTATUS, so success means
            /// STATUS_SUCCESS, not true.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern NTSTATUS LsaOpenPolicy(
                [In] [MarshalAs(UnmanagedType.LPStruct)] LSA_UNICODE_STRING SystemName,
                [In] [MarshalAs(UnmanagedType.LPStruct)] LSA_OBJECT_ATTRIBUTES ObjectAttributes,
                [In] PolicyAccessMask DesiredAccess,
                [Out] out IntPtr PolicyHandle );

            // add a privilege to an account SID
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern NTSTATUS LsaAddAccountRights(
                [In] IntPtr PolicyHandle,
                [In] [MarshalAs(UnmanagedType.LPArray)] byte[] AccountSid,
                [In] [MarshalAs(UnmanagedType.LPStruct)] LSA_UNICODE_STRING UserRights,
                [In] UInt32 CountOfRights
                );

            /// <summary>
            /// Closes a handle from LsaOpenPolicy. LsaAddAccountRights marshals UserRights as a
            /// single LSA_UNICODE_STRING, so one right is added per call with CountOfRights 1, and
            /// AccountSid takes the binary SID form, such as the bytes from
            /// SecurityIdentifier.GetBinaryForm.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern NTSTATUS LsaClose([In] IntPtr ObjectHandle);
            
            #endregion

            #region Crypt

            /// <summary>
            /// pszContainer and pszProvider may be null for the default container and provider;
            /// with CRYPT_VERIFYCONTEXT no persisted container is opened. The context must be
            /// released with CryptReleaseContext after every key and hash made from it is
            /// destroyed.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptAcquireContext(out IntPtr phProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags);

            /// <summary>
            /// Frees the key handle only; a key kept in a persisted container is not deleted by
            /// this.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptDestroyKey(IntPtr hKey);
 
            /// <summary>
            /// pdwDataLen carries the plaintext length in and the ciphertext length out, while
            /// dwBufLen is the capacity of pbData. With Final true a block cipher pads: for AES,
            /// with 16-byte blocks, 16 bytes of plaintext become 32, so pbData must hold 32. A
            /// buffer that is too small fails with ERROR_MORE_DATA and the size needed is reported
            /// in pdwDataLen.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool CryptEncrypt(IntPtr hKey, IntPtr hHash, [MarshalAs(UnmanagedType.Bool)] bool Final, uint dwFlags, [In, Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pbData, ref uint pdwDataLen, uint dwBufLen);

            /// <summary>
            /// Decrypts in place: pdwDataLen enters as the ciphertext length and leaves as the
            /// plaintext length once padding is stripped with Final true, for example 32 bytes back
            /// to 16.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptDecrypt(IntPtr hKey, IntPtr hHash, [MarshalAs(UnmanagedType.Bool)] bool Final, uint dwFlags, [In, Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pbData, ref uint pdwDataLen);

            /// <summary>
            /// hBaseData is a hash handle already fed through CryptHashData; the upper 16 bits of
            /// dwFlags can hold the key length in bits, for example 256 shifted left 16, ORed with
            /// flags such as CRYPT_EXPORTABLE.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptDeriveKey(IntPtr hProv, uint Algid, IntPtr hBaseData, uint dwFlags, out IntPtr phKey);
 
            /// <summary>
            /// Passing null for pbData returns only the blob size in pdwDataLen, so the caller
            /// allocates that many bytes and calls again; dwBlobType is one of the blob constants
            /// below.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool CryptExportKey (IntPtr hKey,  IntPtr hExpKey,  uint dwBlobType,  uint dwFlags,  [Out] [MarshalAs(UnmanagedType.LPArray)] byte[] pbData, ref uint pdwDataLen);

            /// <summary>
            /// Rebuilds a key inside hProv from a blob made by CryptExportKey; hPubKey is
            /// IntPtr.Zero for blobs that are not encrypted, such as PLAINTEXTKEYBLOB.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptImportKey ( IntPtr hProv, [In] [MarshalAs(UnmanagedType.LPArray)] byte[] pbData,  uint dwDataLen,  IntPtr hPubKey,  uint dwFlags,  out IntPtr phKey);

            /// <summary>
            /// dwFlags must be 0.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptReleaseContext(IntPtr hProv,uint dwFlags);

            /// <summary>
            /// Generates a random key in hProv; as with CryptDeriveKey, the upper 16 bits of
            /// dwFlags may hold the key length in bits.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptGenKey(IntPtr hProv, uint Algid, uint dwFlags, out IntPtr phKey );

            /// <summary>
            /// For a plain hash algorithm hKey is IntPtr.Zero; a key is passed only for keyed
            /// hashes.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptCreateHash(IntPtr hProv, uint Algid, IntPtr hKey, uint dwFlags, out IntPtr phHash);

            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CryptDestroyHash(IntPtr hHash);

            /// <summary>
            /// This overload reads one DWORD, used with HP_HASHSIZE and a length of 4 to learn the
            /// digest size, for example 32 for CALG_SHA_256.
            /// </summary>
            [DllImport(AdvApi, SetLastError = true)]
            internal static extern bool CryptGetHashParam(IntPtr hHash, uint param, out uint data, ref uint length, uint flags); 

            /// <summary>
            /// This overload reads HP_HASHVAL into a buffer sized from the HP_HASHSIZE call; once
            /// the value is read the hash is finished and takes no more data.
            /// </summary>
            [DllImport(AdvApi, SetLastError = true)]
            internal static extern bool CryptGetHashParam(IntPtr hHash, uint param, [Out] [MarshalAs(UnmanagedType.LPArray)] byte[] digest, ref uint length, uint flags);

            /// <summary>
            /// dwDataLen is how many bytes of pbData are hashed, so a prefix of a larger array can
            /// be hashed; repeated calls append to the same hash.
            /// </summary>
            [DllImport(AdvApi, CharSet = CharSet.Unicode)] 
            internal static extern bool CryptHashData(IntPtr hHash, [In] [MarshalAs(UnmanagedType.LPArray)] byte[] pbData, uint dwDataLen, uint dwFlags);

            #endregion

            #region Services
            // change service configuration
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool ChangeServiceConfig([In] IntPtr hService, ServiceType dwServiceType, ServiceStartType dwStartType, ServiceErrorControlType dwErrorControl, /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpBinaryPathName, /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpLoadOrderGroup, /* OPTIONAL */[Out] IntPtr lpdwTagId, /* OPTIONAL */[In] string lpDependencies, /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpServiceStartName, /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpPassword, /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpDisplayName);

            // open a service from SCM
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern IntPtr OpenService([In] IntPtr hSCManager, [In] [MarshalAs(UnmanagedType.LPWStr)] string lpServiceName, ServiceAccessRights desiredAccess);

            // close a service from SCM
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern bool CloseServiceHandle([In] IntPtr hSCObject);

            // open service control manager
            [DllImport(AdvApi, CharSet = CharSet.Unicode)]
            internal static extern IntPtr OpenSCManager(
                /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpMachineName,
                /* OPTIONAL */[In] [MarshalAs(UnmanagedType.LPWStr)] string lpDatabaseName,
                [In] ServiceControlManagerAccessRights desiredAccess);

            // query service config
            [DllImport(AdvApi, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool QueryServiceConfig(
                IntPtr hService,
                [MarshalAs(UnmanagedType.LPStruct)] QUERY_SERVICE_CONFIG lpServiceConfig, /* OPTIONAL */
                int cbBufSize,
                out int cbBytesNeeded);

            // query service config
            [DllImport(AdvApi, CharSet = CharSet.Unicode, SetLastError = true)]
            internal static extern bool QueryServiceConfig(
                IntPtr hService,
                IntPtr lpServiceConfig, /* OPTIONAL */
                int cbBufSize,
                out int cbBytesNeeded);

            #endregion
        }

        #endregion

        #region Structures

        /// <summary>
        /// Passed by reference to LsaOpenPolicy, which expects every member to be zero; the field
        /// initializers provide that and the constructor adds nothing.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class LSA_OBJECT_ATTRIBUTES
        {
            public ulong Length;
            public IntPtr RootDirectory = IntPtr.Zero;
            public IntPtr ObjectName = IntPtr.Zero;
            public ulong Attributes = 0L;
            public IntPtr SecurityDescriptor = IntPtr.Zero;
            public IntPtr SecurityQualityOfService = IntPtr.Zero;

            public LSA_OBJECT_ATTRIBUTES()
            {
            }
        }
        
        /// <summary>
        /// Managed view of the native counted string: Length and MaximumLength are byte counts, and
        /// Buffer is marshalled as a pointer to a UTF-16 copy of the string.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class LSA_UNICODE_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            [MarshalAs(UnmanagedType.LPWStr)] public string Buffer;

            /// <summary>
            /// The parameterless form gives an empty string with both lengths 0.
            /// </summary>
            public LSA_UNICODE_STRING()
                : this(String.Empty)
            {
            }

            public LSA_UNICODE_STRING(string buffer)
            {
                Buffer = buffer;
            // A null buffer gives both lengths 0; otherwise each UTF-16 character counts 2 bytes,
            // so SeServiceLogonRight, 19 characters, gives 38. Strings over 32767 characters wrap
            // past 65535 in the ushort cast.
            if (buffer != null) {
                Length = (ushort) (Buffer.Length * 2);
                MaximumLength = Length;
            } else {
                Length = 0;
                MaximumLength = 0;
            }
            }

            /// <summary>
            /// Returns Buffer as it is, so null when built from null.
            /// </summary>
            override public string ToString()
            {
                return Buffer;
            }
        }

        /// <summary>
        /// Matches the native layout that QueryServiceConfig fills. With the IntPtr overload the
        /// caller calls once with cbBufSize 0 to get cbBytesNeeded, allocates that many bytes and
        /// calls again. It then copies this header with Marshal.PtrToStructure, and because the
        /// string members point into that same buffer, each one is read with Marshal.PtrToStringUni
        /// before the buffer is freed.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal class QUERY_SERVICE_CONFIG
        {
            internal int dwServiceType = 0;
            internal int dwStartType = 0;
            internal int dwErrorControl = 0;
            internal IntPtr lpBinaryPathName = IntPtr.Zero; // string
            internal IntPtr lpLoadOrderGroup = IntPtr.Zero; // string
            internal int dwTagId = 0;
            /// <summary>
            /// Points to null-terminated names ended by an extra null, so reading it as one string
            /// stops after the first name.
            /// </summary>
            internal IntPtr lpDependencies = IntPtr.Zero; // vs_TCHAR
            internal IntPtr lpServiceStartName = IntPtr.Zero; // string
            internal IntPtr lpDisplayName = IntPtr.Zero; // string
            
            public QUERY_SERVICE_CONFIG()
            {
            }
        }
        #endregion
        
        #region Win32 Constants
        
        //
        // MessageId: SID_NAME_USE_enum
        //
        internal enum SID_NAME_USE:int
        {
            /// <summary>
            /// Values start at 1; LookupAccountSid and LookupAccountName report the kind of account
            /// as one of these.
            /// </summary>
            SidTypeUser                     = 1,
            SidTypeGroup                    = 2,
            SidTypeDomain                   = 3,
            SidTypeAlias                    = 4,
            SidTypeWellKnownGroup           = 5,
            SidTypeDeletedAccount           = 6,
            SidTypeInvalid                  = 7,
            SidTypeUnknown                  = 8,
            SidTypeComputer                 = 9
        }

        //
        // MessageId: Security_Logon_Type_enum
        //
        internal enum LogonType : int
        {
            /// <summary>
            /// Passed to LogonUser; LOGON32_LOGON_NEW_CREDENTIALS keeps the local identity, uses
            /// the new credentials only for outbound network access, and needs
            /// LOGON32_PROVIDER_WINNT50.
            /// </summary>
            LOGON32_LOGON_BATCH = 4,
            LOGON32_LOGON_INTERACTIVE = 2,
            LOGON32_LOGON_NETWORK = 3,
            LOGON32_LOGON_NETWORK_CLEARTEXT = 8,
            LOGON32_LOGON_NEW_CREDENTIALS = 9,
            LOGON32_LOGON_SERVICE = 5,
            LOGON32_LOGON_UNLOCK = 7
        }

        internal enum LogonProvider : int
        {
            /// <summary>
            /// LOGON32_PROVIDER_DEFAULT lets the system choose the provider for the logon type.
            /// </summary>
            LOGON32_PROVIDER_DEFAULT = 0,
            LOGON32_PROVIDER_WINNT35 = 1,
            LOGON32_PROVIDER_WINNT40 = 2,
            LOGON32_PROVIDER_WINNT50 = 3
        }

        // NTSTATUS
        internal enum NTSTATUS : int
        {
            /// <summary>
            /// LSA calls report NTSTATUS codes where 0 is success; error codes have the high bit
            /// set and need unchecked to fit a signed int.
            /// </summary>
            STATUS_SUCCESS = 0x0,
            STATUS_OBJECT_NAME_NOT_FOUND = unchecked((int)0xC0000034),
        }

        // PolicyAccessMask
        [FlagsAttribute]
        internal enum PolicyAccessMask : int
        {
            POLICY_VIEW_LOCAL_INFORMATION = 0x00000001,
            POLICY_VIEW_AUDIT_INFORMATION = 0x00000002,
            POLICY_GET_PRIVATE_INFORMATION = 0x00000004,
            POLICY_TRUST_ADMIN = 0x00000008,
            POLICY_CREATE_ACCOUNT = 0x00000010,
            POLICY_CREATE_SECRET = 0x00000020,
            POLICY_CREATE_PRIVILEGE = 0x00000040,
            POLICY_SET_DEFAULT_QUOTA_LIMITS = 0x00000080,
            POLICY_SET_AUDIT_REQUIREMENTS = 0x00000100,
            POLICY_AUDIT_LOG_ADMIN = 0x00000200,
            POLICY_SERVER_ADMIN = 0x00000400,
            POLICY_LOOKUP_NAMES = 0x00000800,
            POLICY_NOTIFICATION = 0x00001000,
            /// <summary>
            /// 0xF0000 standard required rights plus the bits 0x001 through 0x800;
            /// POLICY_NOTIFICATION at 0x1000 lies outside it and has to be added on its own.
            /// </summary>
            POLICY_ALL_ACCESS = 0x000F0FFF,
        }

        /// <summary>
        /// Right names passed to LsaAddAccountRights inside an LSA_UNICODE_STRING; names ending in
        /// Right are logon rights held only in LSA policy, names ending in Privilege are also token
        /// privileges, and a Deny right overrides the matching grant.
        /// </summary>
        internal class LsaAccountRights
        {
            internal const string SE_ASSIGNPRIMARYTOKEN_NAME = "SeAssignPrimaryTokenPrivilege";
            internal const string SE_BATCH_LOGON_NAME = "SeBatchLogonRight";
            internal const string SE_DENY_BATCH_LOGON_NAME = "SeDenyBatchLogonRight";
            internal const string SE_DENY_INTERACTIVE_LOGON_NAME = "SeDenyInteractiveLogonRight";
            internal const string SE_DENY_NETWORK_LOGON_NAME = "SeDenyNetworkLogonRight";
            internal const string SE_DENY_REMOTE_INTERACTIVE_LOGON_NAME = "SeDenyRemoteInteractiveLogonRight";
            internal const string SE_DENY_SERVICE_LOGON_NAME = "SeDenyServiceLogonRight";
            internal const string SE_INCREASE_QUOTA_NAME = "SeIncreaseQuotaPrivilege";
            internal const string SE_INTERACTIVE_LOGON_NAME = "SeInteractiveLogonRight";
            internal const string SE_NETWORK_LOGON_NAME = "SeNetworkLogonRight";
            internal const string SE_REMOTE_INTERACTIVE_LOGON_NAME = "SeRemoteInteractiveLogonRight";
            internal const string SE_SERVICE_LOGON_NAME = "SeServiceLogonRight";
        }

        // SECURITY_IMPERSONATION_LEVEL
        internal enum SECURITY_IMPERSONATION_LEVEL : int
        {
            /// <summary>
            /// Levels rise in order: SecurityIdentification lets a server query the token but not
            /// access objects as the client, while SecurityImpersonation allows local access as the
            /// client.
            /// </summary>
            SecurityAnonymous = 0,
            SecurityIdentification = 1,
            SecurityImpersonation = 2,
            SecurityDelegation = 3
        }

        // TokenAccessRights
        [FlagsAttribute]
        internal enum TokenAccessRights : int
        {
            /// <summary>
            /// Rights asked for when opening a token: CheckTokenMembership needs TOKEN_QUERY, and
            /// turning a primary token into an impersonation token needs TOKEN_DUPLICATE.
            /// </summary>
            TOKEN_ASSIGN_PRIMARY = 0x00000001,
            TOKEN_DUPLICATE = 0x00000002,
            TOKEN_IMPERSONATE = 0x00000004,
            TOKEN_QUERY = 0x00000008,
            TOKEN_QUERY_SOURCE = 0x00000010,
            TOKEN_ADJUST_PRIVILEGES = 0x00000020,
            TOKEN_ADJUST_GROUPS = 0x00000040,
            TOKEN_ADJUST_DEFAULT = 0x00000080,
            TOKEN_ADJUST_SESSIONID = 0x00000100,
        }

        // StandardAccessRights
        [FlagsAttribute]
        internal enum StandardAccessRights : int
        {
            /// <summary>
            /// Bits 0x10000 to 0x1F0000 are standard rights shared by every object type, bits
            /// within 0xFFFF are type-specific, and the top four bits are generic rights each
            /// object type maps to its own set.
            /// </summary>
            READ_CONTROL = 0x00020000,
            DELETE = 0x00010000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,
            ACCESS_SYSTEM_SECURITY = 0x1000000,
            MAXIMUM_ALLOWED = 0x02000000,
            /// <summary>
            /// 0x80000000 exceeds int.MaxValue, hence unchecked.
            /// </summary>
            GENERIC_READ = unchecked((int)0x80000000),
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_ALL = 0x10000000,
            /// <summary>
            /// DELETE, READ_CONTROL, WRITE_DAC and WRITE_OWNER together make 0xF0000;
            /// STANDARD_RIGHTS_ALL adds SYNCHRONIZE to reach 0x1F0000.
            /// </summary>
            STANDARD_RIGHTS_REQUIRED = 0xF0000,
            STANDARD_RIGHTS_ALL = 0x1F0000,
            STANDARD_RIGHTS_READ = 0x20000,
            STANDARD_RIGHTS_WRITE = 0x20000,
            STANDARD_RIGHTS_EXECUTE = 0x20000,
            SPECIFIC_RIGHTS_ALL = 0xFFFF,
        }

        // ServiceAccessRights
        [FlagsAttribute]
        internal enum ServiceAccessRights : int
        {
            /// <summary>
            /// C# lets an enum member use members declared after it; 0xF0000 ORed with the nine
            /// service bits, 0x1FF, gives 0xF01FF.
            /// </summary>
            SERVICE_ALL_ACCESS = (int)StandardAccessRights.STANDARD_RIGHTS_REQUIRED | SERVICE_QUERY_CONFIG | SERVICE_CHANGE_CONFIG | SERVICE_QUERY_STATUS | SERVICE_ENUMERATE_DEPENDENTS | SERVICE_START | SERVICE_STOP | SERVICE_PAUSE_CONTINUE | SERVICE_INTERROGATE | SERVICE_USER_DEFINED_CONTROL,
            /// <summary>
            /// The OpenService handle needs this right before ChangeServiceConfig, and
            /// SERVICE_QUERY_CONFIG before QueryServiceConfig.
            /// </summary>
            SERVICE_CHANGE_CONFIG = 0x00000002,
            SERVICE_ENUMERATE_DEPENDENTS = 0x00000008,
            SERVICE_INTERROGATE = 0x00000080,
            SERVICE_PAUSE_CONTINUE = 0x00000040,
            SERVICE_QUERY_CONFIG = 0x00000001,
            SERVICE_QUERY_STATUS = 0x00000004,
            SERVICE_START = 0x00000010,
            SERVICE_STOP = 0x00000020,
            SERVICE_USER_DEFINED_CONTROL = 0x00000100,
        }

        // ServiceControlManagerAccessRights
        [FlagsAttribute]
        internal enum ServiceControlManagerAccessRights : int
        {
            /// <summary>
            /// 0xF0000 ORed with 0x3F gives 0xF003F; a manager handle opened with only
            /// SC_MANAGER_CONNECT is enough for OpenService.
            /// </summary>
            SC_MANAGER_ALL_ACCESS = (int)StandardAccessRights.STANDARD_RIGHTS_REQUIRED | SC_MANAGER_CONNECT | SC_MANAGER_CREATE_SERVICE | SC_MANAGER_ENUMERATE_SERVICE | SC_MANAGER_LOCK | SC_MANAGER_QUERY_LOCK_STATUS | SC_MANAGER_MODIFY_BOOT_CONFIG,
            SC_MANAGER_CONNECT = 0x00000001,
            SC_MANAGER_CREATE_SERVICE = 0x00000002,
            SC_MANAGER_ENUMERATE_SERVICE = 0x00000004,
            SC_MANAGER_LOCK = 0x00000008,
            SC_MANAGER_QUERY_LOCK_STATUS = 0x00000010,
            SC_MANAGER_MODIFY_BOOT_CONFIG = 0x00000020,
        }

        // ServiceErrorControlType
        internal enum ServiceErrorControlType : int
        {
            SERVICE_ERROR_CRITICAL = 3,
            SERVICE_ERROR_IGNORE = 0,
            SERVICE_ERROR_NORMAL = 1,
            SERVICE_ERROR_SEVERE = 2,
            /// <summary>
            /// 0xFFFFFFFF, seen here as -1, tells ChangeServiceConfig to keep the current setting;
            /// the same marker appears in ServiceStartType and ServiceType, and null strings keep
            /// string settings unchanged.
            /// </summary>
            SERVICE_NO_CHANGE = unchecked((int)0xFFFFFFFF),
        }

        // ServiceStartType
        internal enum ServiceStartType : int
        {
            /// <summary>
            /// Start types are single values, not flags, so they are compared for equality.
            /// </summary>
            SERVICE_AUTO_START = 2,
            SERVICE_BOOT_START = 0,
            SERVICE_DEMAND_START = 3,
            SERVICE_DISABLED = 4,
            SERVICE_NO_CHANGE = unchecked((int)0xFFFFFFFF),
            SERVICE_SYSTEM_START = 1,
        }

        // ServiceType
        [FlagsAttribute]
        internal enum ServiceType : int
        {
            SERVICE_ADAPTER = 0x00000004,
            /// <summary>
            /// 0x1 | 0x2 | 0x8 = 0xB.
            /// </summary>
            SERVICE_DRIVER = SERVICE_KERNEL_DRIVER | SERVICE_FILE_SYSTEM_DRIVER | SERVICE_RECOGNIZER_DRIVER,
            SERVICE_FILE_SYSTEM_DRIVER = 0x00000002,
            SERVICE_INTERACTIVE_PROCESS = 0x00000100,
            SERVICE_KERNEL_DRIVER = 0x00000001,
            /// <summary>
            /// With every bit set, this value passes any HasFlag or mask test in this flags enum,
            /// so it has to be checked by equality.
            /// </summary>
            SERVICE_NO_CHANGE = unchecked((int)0xFFFFFFFF),
            SERVICE_RECOGNIZER_DRIVER = 0x00000008,
            /// <summary>
            /// 0x30 | 0x4 | 0xB | 0x100 = 0x13F.
            /// </summary>
            SERVICE_TYPE_ALL = SERVICE_WIN32 | SERVICE_ADAPTER | SERVICE_DRIVER | SERVICE_INTERACTIVE_PROCESS,
            SERVICE_WIN32 = SERVICE_WIN32_OWN_PROCESS | SERVICE_WIN32_SHARE_PROCESS,
            SERVICE_WIN32_OWN_PROCESS = 0x00000010,
            SERVICE_WIN32_SHARE_PROCESS = 0x00000020,
        }

        /// <summary>
        /// Each Crypt function reads its own flags, so equal values such as CRYPT_DELETEKEYSET and
        /// CRYPT_NO_SALT at 0x10, or CRYPT_NEWKEYSET and CRYPT_UPDATE_KEY at 0x8, are told apart
        /// only by the call they go to.
        /// </summary>
        internal const uint CRYPT_CREATE_SALT        = 0x00000004;
        internal const uint CRYPT_DELETEKEYSET       = 0x00000010;
        internal const uint CRYPT_EXPORTABLE         = 0x00000001;
        internal const uint CRYPT_MACHINE_KEYSET     = 0x00000020;
        internal const uint CRYPT_NEWKEYSET          = 0x00000008;
        internal const uint CRYPT_NO_SALT            = 0x00000010;
        internal const uint CRYPT_SILENT             = 0x00000040;
        internal const uint CRYPT_UPDATE_KEY         = 0x00000008;
        /// <summary>
        /// Used with CryptAcquireContext and a null container for keys that live only in memory.
        /// </summary>
        internal const uint CRYPT_VERIFYCONTEXT      = 0xF0000000;
 
        // currently defined Crypt Only Flags
        internal const uint CRYPTPROTECT_AUDIT              = 0x00000010;
        /// <summary>
        /// These flags are read by DPAPI's CryptProtectData and CryptUnprotectData.
        /// </summary>
        internal const uint CRYPTPROTECT_CRED_SYNC          = 0x00000008;
        internal const uint CRYPTPROTECT_LOCAL_MACHINE      = 0x00000004;
        internal const uint CRYPTPROTECT_UI_FORBIDDEN       = 0x00000001;

        /// <summary>
        /// An ALG_ID packs the class in bits 13 to 15, the type in bits 9 to 12 and the
        /// sub-identifier in the low 9 bits; each CALG value below ORs the three.
        /// </summary>
        internal const uint ALG_CLASS_ALL = 0x0000E000;
        internal const uint ALG_CLASS_ANY = 0x00000000;
        internal const uint ALG_CLASS_DATA_ENCRYPT = 0x00006000;
        internal const uint ALG_CLASS_HASH = 0x00008000;
 
        /// <summary>
        /// Sub-identifiers are unique only within a class: ALG_SID_AES_128 and ALG_SID_SHA_512 are
        /// both 14, and ALG_SID_3DES and ALG_SID_MD5 both 3, yet their CALG values differ.
        /// </summary>
        internal const uint ALG_SID_3DES = 3;
        internal const uint ALG_SID_3DES_112 = 9;
        internal const uint ALG_SID_AES = 17;
        internal const uint ALG_SID_AES_128 = 14;
        internal const uint ALG_SID_AES_192 = 15;
        internal const uint ALG_SID_AES_256 = 16;
        internal const uint ALG_SID_ANY = 0;
        internal const uint ALG_SID_DES = 1;
        internal const uint ALG_SID_MD5 = 3;
        internal const uint ALG_SID_SHA = 4;
        internal const uint ALG_SID_SHA_256 = 12;
        internal const uint ALG_SID_SHA_384 = 13;
        internal const uint ALG_SID_SHA_512 = 14;
        internal const uint ALG_SID_SHA1 = 4;

        internal const uint ALG_TYPE_ANY = 0;
        internal const uint ALG_TYPE_BLOCK = 0x00000600;
 
        /// <summary>
        /// 0x6000 | 0x600 | 3 = 0x6603.
        /// </summary>
        internal const uint CALG_3DES = (ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_3DES);
        internal const uint CALG_3DES_112 =(ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_3DES_112);
        internal const uint CALG_AES = (ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_AES);
        internal const uint CALG_AES_128 = (ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_AES_128);
        internal const uint CALG_AES_192 = (ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_AES_192);
        /// <summary>
        /// 0x6000 | 0x600 | 16 = 0x6610; CALG_AES_128 and CALG_AES_192 come to 0x660E and 0x660F.
        /// </summary>
        internal const uint CALG_AES_256 = (ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_AES_256);
        internal const uint CALG_DES = (ALG_CLASS_DATA_ENCRYPT|ALG_TYPE_BLOCK|ALG_SID_DES);
        internal const uint CALG_MD5 = (ALG_CLASS_HASH|ALG_TYPE_ANY|ALG_SID_MD5);
        internal const uint CALG_SHA = (ALG_CLASS_HASH|ALG_TYPE_ANY|ALG_SID_SHA);
        /// <summary>
        /// 0x8000 | 0 | 12 = 0x800C; CALG_SHA_512 is 0x800E, distinct from CALG_AES_128 at 0x660E
        /// although both sub-identifiers are 14.
        /// </summary>
        internal const uint CALG_SHA_256 = (ALG_CLASS_HASH|ALG_TYPE_ANY|ALG_SID_SHA_256);
        internal const uint CALG_SHA_384 = (ALG_CLASS_HASH|ALG_TYPE_ANY|ALG_SID_SHA_384);
        internal const uint CALG_SHA_512 = (ALG_CLASS_HASH|ALG_TYPE_ANY|ALG_SID_SHA_512);
        /// <summary>
        /// Same value as CALG_SHA, 0x8004.
        /// </summary>
        internal const uint CALG_SHA1 = (ALG_CLASS_HASH|ALG_TYPE_ANY|ALG_SID_SHA1);

        /// <summary>
        /// Parameter ids for CryptGetHashParam: HP_HASHSIZE reads the digest length as a DWORD,
        /// HP_HASHVAL the digest itself.
        /// </summary>
        internal const uint HP_HASHSIZE             = 4;
        internal const uint HP_HASHVAL              = 2;
 
        /// <summary>
        /// Blob types for CryptExportKey and CryptImportKey: PLAINTEXTKEYBLOB carries raw session
        /// key bytes, while SIMPLEBLOB carries a session key encrypted with a public key.
        /// </summary>
        internal const uint OPAQUEKEYBLOB           = 0x9;
        internal const uint PLAINTEXTKEYBLOB        = 0x8;
        internal const uint PRIVATEKEYBLOB          = 0x7;
        /// <summary>
        /// Provider types for CryptAcquireContext; AES and SHA-256 or larger hashes need
        /// PROV_RSA_AES, as PROV_RSA_FULL does not offer them.
        /// </summary>
        internal const uint PROV_RSA_AES            = 24;
        internal const uint PROV_RSA_FULL           = 1;
        internal const uint PUBLICKEYBLOB           = 0x6;
        internal const uint SIMPLEBLOB              = 0x1;

        #endregion
    }
}
