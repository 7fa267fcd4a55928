/*
 * Mirrors Windows service-control constants and structures for interop. It defines access-right,
 * service-type, start, error-control, state, accepted-control and control-code values as uint
 * enums, along with the SERVICE_STATUS and QUERY_SERVICE_CONFIG layouts, the advapi32
 * SetServiceStatus import and a pointer-size check. The values must match the native ones exactly,
 * because they are passed to Windows or compared with what it returns.
 */
using System;
using System.Runtime.InteropServices;

namespace BranchCFG
{
    class Win32Methods
    {
        /// <summary>
        /// Bit flags, OR-ed together when requesting access to the service control manager.
        /// </summary>
        public enum SCM_ACCESS_TYPE : uint
        {
            SC_MANAGER_CONNECT = 0x00001,
            SC_MANAGER_CREATE_SERVICE = 0x0002,
            SC_MANAGER_ENUMERATE_SERVICE = 0x0004,
            SC_MANAGER_LOCK = 0x0008,
            SC_MANAGER_QUERY_LOCK_STATUS = 0x0010,
            SC_MANAGER_MODIFY_BOOT_CONFIG = 0x0020,
        };
        public enum SERVICE_ACCESS_TYPE : uint
        {
            SERVICE_QUERY_CONFIG = 0x0001,
            SERVICE_CHANGE_CONFIG = 0x0002,
            SERVICE_QUERY_STATUS = 0x0004,
            SERVICE_ENUMERATE_DEPENDENTS = 0x0008,
            SERVICE_START = 0x0010,
            SERVICE_STOP = 0x0020,
            SERVICE_PAUSE_CONTINUE = 0x0040,
            SERVICE_INTERROGATE = 0x0080,
            SERVICE_USER_DEFINED_CONTROL = 0x0100,
        };
        /// <summary>
        /// STANDARD_RIGHTS_REQUIRED is DELETE, READ_CONTROL, WRITE_DAC and WRITE_OWNER OR-ed
        /// together: 0x10000 | 0x20000 | 0x40000 | 0x80000 = 0xF0000. SYNCHRONIZE is not part of
        /// it.
        /// </summary>
        public enum STANDARD_ACCESS_TYPE : uint
        {
            DELETE = 0x00010000,
            READ_CONTROL = 0x00020000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,
            STANDARD_RIGHTS_REQUIRED = 0x000F0000,
        };
        /// <summary>
        /// Repeats the standard rights and adds the generic and special bits. The uint base type is
        /// required because GENERIC_READ, 0x80000000, exceeds int.MaxValue. STANDARD_RIGHTS_ALL is
        /// REQUIRED plus SYNCHRONIZE: 0xF0000 | 0x100000 = 0x1F0000.
        /// </summary>
        public enum ACCESS_TYPE : uint
        {
            DELETE = 0x00010000,
            READ_CONTROL = 0x00020000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,
            STANDARD_RIGHTS_REQUIRED = 0x000F0000,

            /// <summary>
            /// These three names share the value 0x20000, so converting that value back to a name
            /// may give any of them.
            /// </summary>
            STANDARD_RIGHTS_READ = (READ_CONTROL),
            STANDARD_RIGHTS_WRITE = (READ_CONTROL),
            STANDARD_RIGHTS_EXECUTE = (READ_CONTROL),

            STANDARD_RIGHTS_ALL = 0x001F0000,
            SPECIFIC_RIGHTS_ALL = 0x0000FFFF,

            ACCESS_SYSTEM_SECURITY = 0x01000000,
            MAXIMUM_ALLOWED = 0x02000000,

            GENERIC_READ = 0x80000000,
            GENERIC_WRITE = 0x40000000,
            GENERIC_EXECUTE = 0x20000000,
            GENERIC_ALL = 0x10000000,
        };
        /// <summary>
        /// The nine per-service flags, 0x1 through 0x100, OR to 0x1FF, so the result is 0xF0000 |
        /// 0x1FF = 0xF01FF.
        /// </summary>
        public static uint SERVICE_ALL_ACCESS = (uint)Win32Methods.STANDARD_ACCESS_TYPE.STANDARD_RIGHTS_REQUIRED |
                            (uint)(Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_QUERY_CONFIG |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_CHANGE_CONFIG |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_QUERY_STATUS |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_ENUMERATE_DEPENDENTS |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_START |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_STOP |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_PAUSE_CONTINUE |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_INTERROGATE |
                            Win32Methods.SERVICE_ACCESS_TYPE.SERVICE_USER_DEFINED_CONTROL);

        public enum SERVICE_TYPE : uint
        {
            SERVICE_FILE_SYSTEM_DRIVER = 0x00000002,
            SERVICE_KERNEL_DRIVER = 0x00000001,
            SERVICE_WIN32_OWN_PROCESS = 0x00000010,
            SERVICE_WIN32_SHARE_PROCESS = 0x00000020,
            SERVICE_INTERACTIVE_PROCESS = 0x00000100,
        };
        /// <summary>
        /// Start types are consecutive values from 0 to 4, one per service, not flags to combine.
        /// </summary>
        public enum SERVICE_START_TYPE : uint
        {
            SERVICE_BOOT_START = 0x00000000,
            SERVICE_SYSTEM_START = 0x00000001,
            SERVICE_AUTO_START = 0x00000002,
            SERVICE_DEMAND_START = 0x00000003,
            SERVICE_DISABLED = 0x00000004,
        };
        public enum SERVICE_ERROR_CODE : uint
        {
            SERVICE_ERROR_IGNORE = 0x00000000,
            SERVICE_ERROR_NORMAL = 0x00000001,
            SERVICE_ERROR_SEVERE = 0x00000002,
            SERVICE_ERROR_CRITICAL = 0x00000003,
        };
        /// <summary>
        /// States 1 to 7 are exclusive values, so dwCurrentState is compared with ==, not with a
        /// bit mask.
        /// </summary>
        public enum SERVICE_STATE : uint
        {
            SERVICE_STOPPED = 0x00000001,
            SERVICE_START_PENDING = 0x00000002,
            SERVICE_STOP_PENDING = 0x00000003,
            SERVICE_RUNNING = 0x00000004,
            SERVICE_CONTINUE_PENDING = 0x00000005,
            SERVICE_PAUSE_PENDING = 0x00000006,
            SERVICE_PAUSED = 0x00000007,
        };
        /// <summary>
        /// Each accepted control is a single bit from 0x1 to 0x80, and they are combined with |.
        /// </summary>
        public enum SERVICE_CONTROLS_ACCEPTED : uint
        {
            SERVICE_ACCEPT_NETBINDCHANGE = 0x00000010,
            SERVICE_ACCEPT_PARAMCHANGE = 0x00000008,
            SERVICE_ACCEPT_PAUSE_CONTINUE = 0x00000002,
            SERVICE_ACCEPT_SHUTDOWN = 0x00000004,
            SERVICE_ACCEPT_STOP = 0x00000001,
            SERVICE_ACCEPT_HARDWAREPROFILECHANGE = 0x00000020,
            SERVICE_ACCEPT_POWEREVENT = 0x00000040,
            SERVICE_ACCEPT_SESSIONCHANGE = 0x00000080,
        };


        /// <summary>
        /// Control codes are consecutive numbers sent one at a time, unlike the accepted-control
        /// bits above.
        /// </summary>
        public enum SERVICE_CONTROL_CODES : uint
        {
            SERVICE_CONTROL_STOP = 0x00000001,
            SERVICE_CONTROL_PAUSE = 0x00000002,
            SERVICE_CONTROL_CONTINUE = 0x00000003,
            SERVICE_CONTROL_INTERROGATE = 0x00000004,
            SERVICE_CONTROL_SHUTDOWN = 0x00000005,
            SERVICE_CONTROL_PARAMCHANGE = 0x00000006,
            SERVICE_CONTROL_NETBINDADD = 0x00000007,
            SERVICE_CONTROL_NETBINDREMOVE = 0x00000008,
            SERVICE_CONTROL_NETBINDENABLE = 0x00000009,
            SERVICE_CONTROL_NETBINDDISABLE = 0x0000000A,
            SERVICE_CONTROL_DEVICEEVENT = 0x0000000B,
            SERVICE_CONTROL_HARDWAREPROFILECHANGE = 0x0000000C,
            SERVICE_CONTROL_POWEREVENT = 0x0000000D,
            SERVICE_CONTROL_SESSIONCHANGE = 0x0000000E,
        };
        /// <summary>
        /// The values mix radixes; ERROR_INVALID_DATA, 0x000D, is 13.
        /// </summary>
        public enum WIN32_ERROR : uint
        {
            NO_ERROR = 0,
            ERROR_CALL_NOT_IMPLEMENTED = 120,
            ERROR_INSUFFICIENT_BUFFER = 122,
            ERROR_NO_MORE_ITEMS = 259,
            ERROR_INVALID_DATA = 0x000D,
            ERROR_SERVICE_SPECIFIC_ERROR = 1066,
        }
        /// <summary>
        /// Declared as a class, so the marshaller passes a pointer to it without ref. The field
        /// order must match the native structure; seven uint fields make 28 bytes, so Pack = 1 adds
        /// no gap. The defaults describe a running own-process service that accepts stop, shutdown
        /// and power events (0x40 | 0x4 | 0x1 = 0x45), with checkpoint and wait hint at zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public class SERVICE_STATUS
        {
            public uint dwServiceType = (uint)SERVICE_TYPE.SERVICE_WIN32_OWN_PROCESS;
            public uint dwCurrentState = (uint)SERVICE_STATE.SERVICE_RUNNING;
            public uint dwControlsAccepted = (uint)(SERVICE_CONTROLS_ACCEPTED.SERVICE_ACCEPT_POWEREVENT |
                                                SERVICE_CONTROLS_ACCEPTED.SERVICE_ACCEPT_SHUTDOWN |
                                                SERVICE_CONTROLS_ACCEPTED.SERVICE_ACCEPT_STOP);
            public uint dwWin32ExitCode = (uint)WIN32_ERROR.NO_ERROR;
            public uint dwServiceSpecificExitCode = (uint)WIN32_ERROR.NO_ERROR;
            public uint dwCheckPoint = 0;
            public uint dwWaitHint = 0;
        }
        /// <summary>
        /// The string fields are marshalled as pointers to UTF-16 text inside a sequential layout,
        /// so the field order must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class QUERY_SERVICE_CONFIG
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint dwServiceType;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwStartType;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwErrorControl;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpBinaryPathName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpLoadOrderGroup;
            [MarshalAs(UnmanagedType.U4)]
            public uint dwTagID;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpDependencies;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpServiceStartName;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string lpDisplayName;
        }
        /// <summary>
        /// All bits set; this is the value the service configuration calls take for a field that
        /// should stay as it is.
        /// </summary>
        public const uint SERVICE_NO_CHANGE = 0xFFFFFFFF;

        // Other names the callers use: the values of the enum members they name.
        public const uint DELETE = (uint)STANDARD_ACCESS_TYPE.DELETE;
        public const uint SERVICE_QUERY_CONFIG = (uint)SERVICE_ACCESS_TYPE.SERVICE_QUERY_CONFIG;
        public const uint ERROR_INSUFFICIENT_BUFFER = (uint)WIN32_ERROR.ERROR_INSUFFICIENT_BUFFER;

        /// <summary>
        /// SetLastError = true keeps the Windows error code, so Marshal.GetLastWin32Error can read
        /// it after a false return.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool SetServiceStatus(System.IntPtr hServiceStatus,
            SERVICE_STATUS lpServiceStatus);

        /// <summary>
        /// IntPtr.Size reflects this process, not Windows: a 32-bit process on 64-bit Windows sees
        /// 4 and gets false.
        /// </summary>
        public static bool Is64bitPlatform
        {
            get
            {
                if (IntPtr.Size == 8)
                    return true;
                else
                    return false;
            }
        }
    }
}
