/*
 * Reads one Windows service's configuration through the Service Control Manager API and wraps one
 * string from it in an SPSO12ServiceInfo. The constructor only stores the machine and service
 * names. GetServiceInfo opens the manager, then the service, and queries the configuration twice:
 * once to learn the buffer size and once to fill the buffer. It closes both handles in a finally
 * block. Each failed step logs what it can and throws SPSO12ServiceInformationRetrieverException,
 * which carries the retriever itself.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    ///////////////////////////////////////////////////////////////////////////
    // Description:
    //      The class that retrieves information from a Windows Service.
    //
    ///////////////////////////////////////////////////////////////////////////
    internal class SPSO12ServiceInformationRetriever
    {
        /// <summary>
        /// Only the code the sizing probe expects is named here; any other error after the first
        /// QueryServiceConfig call counts as a failure.
        /// </summary>
        private enum LastErrorCode : uint
        {
            ERROR_INSUFFICIENT_BUFFER = 122
        }

        /// <summary>
        /// Generic access rights for OpenSCManager; GetServiceInfo uses only GENERIC_READ.
        /// </summary>
        private enum SCManagerAccess : uint
        {
            GENERIC_READ        = 0x80000000,
            GENERIC_WRITE       = 0x40000000,
            GENERIC_EXECUTE     = 0x20000000,
            GENERIC_ALL         = 0x10000000
        }
        
        /// <summary>
        /// CharSet.Auto with LPTStr marshaling keeps the string arguments and the strings later
        /// read with PtrToStringAuto at the same character width.
        /// </summary>
        [DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern IntPtr OpenSCManager([MarshalAs(UnmanagedType.LPTStr)]string machineName, 
                                                   [MarshalAs(UnmanagedType.LPTStr)]string databaseName, 
                                                   uint desiredAccess);

        [DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern IntPtr OpenService(IntPtr scManager, 
                                                 [MarshalAs(UnmanagedType.LPTStr)]string serviceName, 
                                                 int    desiredAccess);

        /// <summary>
        /// Returns nonzero on success. Because SetLastError is true, a failure's code can be read
        /// with Marshal.GetLastWin32Error, and bytesNeeded reports the required buffer size.
        /// </summary>
        [DllImport("advapi32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern int QueryServiceConfig(IntPtr service, 
                                                     IntPtr queryServiceConfig, 
                                                     int    bufferSize, 
                                                     ref int    bytesNeeded);

        /// <summary>
        /// Sequential layout lets PtrToStructure read the fields in declaration order from the
        /// start of the buffer. The pointer fields are IntPtr, so the struct's width follows the
        /// process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct QueryServiceConfigStruct
        {
            public int        serviceType; 
            public int        startType; 
            public int        errorControl; 
            public IntPtr     binaryPathName; 
            public IntPtr     loadOrderGroup; 
            public int        tagID; 
            public IntPtr     dependencies; 
            /// <summary>
            /// The only field GetServiceInfo turns into a string.
            /// </summary>
            public IntPtr     launcherName; 
            public IntPtr     displayName; 
        }

        [DllImport("advapi32.dll")]
        private static extern int CloseServiceHandle(IntPtr hSCObject);

        private string m_MachineName = null;
        private string m_ServiceName = null;
        
        internal string MahineName
        {
            get
            {
                return m_MachineName;
            }
        }
        
        internal string ServiceName
        {
            get
            {
                return m_ServiceName;
            }
        }

        // Description:
        //      The constructor of SPSO12ServiceInformationRetriever.
        // Parameters:
        //      machineName : the machine name. Empty string for local computer
        //      serviceName : the service name
        internal SPSO12ServiceInformationRetriever(string machineName, string serviceName)
        {
            SPSO12Log.Verbose("SPSO12ServiceInformationRetriever.SPSO12ServiceInformationRetriever() Entered");

            // The names are stored unchecked; a bad name only shows up when GetServiceInfo calls
            // OpenSCManager or OpenService.
            m_MachineName = machineName;
            m_ServiceName = serviceName;

            SPSO12Log.Verbose("SPSO12ServiceInformationRetriever.SPSO12ServiceInformationRetriever() Exited");
        }

        // Description:
        //      Get information of the service.
        //      On error : Throw an exception
        // Returns:
        //      the information of the service
        internal SPSO12ServiceInfo GetServiceInfo()
        {
            SPSO12Log.Verbose("SPSO12ServiceInformationRetriever.GetServiceInfo() Entered");
        
            // Both handles start at zero so the finally block can tell which ones were actually
            // opened.
            IntPtr scManager = IntPtr.Zero;
            IntPtr service   = IntPtr.Zero;
            // Assigned only after every native call has succeeded; any earlier failure throws
            // instead of returning.
            SPSO12ServiceInfo serviceInfo = null;

            try
            {
                SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"OpenSCManager()\" Executing");
                // A null database name selects the default services database; read access is
                // enough because the service is only queried.
                scManager = OpenSCManager(m_MachineName, null, (uint)SCManagerAccess.GENERIC_READ);
                if (scManager == IntPtr.Zero)
                {
                    // The error code is read right after the failed call, before later calls can
                    // overwrite it.
                    SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"OpenSCManager()\" failed. Last Error Code: {0}", (uint)Marshal.GetLastWin32Error());
                    throw new SPSO12ServiceInformationRetrieverException(this);
                
                }

                SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"OpenService()\" Executing");
                service = OpenService(scManager, m_ServiceName, 1);
                if (service == IntPtr.Zero)
                {
                    SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"OpenService()\" failed. Last Error Code: {0}", (uint)Marshal.GetLastWin32Error());
                    throw new SPSO12ServiceInformationRetrieverException(this);
                }
                
                int nBytesNeeded = 0;
                QueryServiceConfigStruct queryServiceConfigStruct = new QueryServiceConfigStruct();
                
                SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"Marshal.AllocCoTaskMem()\" Executing");
                IntPtr ptr = IntPtr.Zero;
                // A zero-byte buffer is used only for the sizing probe below.
                ptr = Marshal.AllocCoTaskMem(0);
                if (ptr == IntPtr.Zero)
                {
                    SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"Marshal.AllocCoTaskMem()\" failed");
                    throw new SPSO12ServiceInformationRetrieverException(this);
                }

                SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"QueryServiceConfig()\" Executing");
                // Sizing probe: with a buffer size of zero, the call is expected to fail with
                // ERROR_INSUFFICIENT_BUFFER and set nBytesNeeded.
                int nOK = QueryServiceConfig(service, ptr, 0, ref nBytesNeeded);
                uint nLastErrorCode = (uint)Marshal.GetLastWin32Error();
                // Either success or any other error code means no size was reported, so the method
                // throws instead of retrying; a denied access right, for example, ends here.
                if (nOK != 0 || nLastErrorCode != (uint)LastErrorCode.ERROR_INSUFFICIENT_BUFFER)
                {
                    SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"QueryServiceConfig()\" failed. \"QueryServiceConfig()\" return {0}. Last Error Code: {1}", nOK, nLastErrorCode);
                    throw new SPSO12ServiceInformationRetrieverException(this);
                }
                
                Marshal.FreeCoTaskMem(ptr);
                SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"Marshal.AllocCoTaskMem()\" Executing");
                // Allocates exactly the reported size. For example, if the probe set nBytesNeeded
                // to 300, a 300-byte buffer is passed with bufferSize 300 in the second call.
                ptr = Marshal.AllocCoTaskMem(nBytesNeeded);
                if (ptr == IntPtr.Zero)
                {
                    SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"Marshal.AllocCoTaskMem()\" failed");
                    throw new SPSO12ServiceInformationRetrieverException(this);
                }

                SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"QueryServiceConfig()\" Executing");
                // nBytesNeeded is both the input size and the ref output; its value is not used
                // after this call succeeds.
                nOK = QueryServiceConfig(service, ptr, nBytesNeeded, ref nBytesNeeded);
                if (nOK == 0)
                {
                    SPSO12Log.Debug("SPSO12ServiceInformationRetriever.GetServiceInfo() \"QueryServiceConfig()\" failed. Last Error Code: {0}", (uint)Marshal.GetLastWin32Error());
                    throw new SPSO12ServiceInformationRetrieverException(this);
                }

                // init mem with pointer "0"
                queryServiceConfigStruct.binaryPathName = IntPtr.Zero;
                queryServiceConfigStruct.dependencies   = IntPtr.Zero;
                queryServiceConfigStruct.displayName    = IntPtr.Zero;
                queryServiceConfigStruct.loadOrderGroup = IntPtr.Zero;
                queryServiceConfigStruct.launcherName   = IntPtr.Zero;
                
                // The copy from the start of the buffer overwrites every field. The string
                // pointers it yields point into this same buffer.
                queryServiceConfigStruct = (QueryServiceConfigStruct)Marshal.PtrToStructure(ptr, queryServiceConfigStruct.GetType());

                // Must run before the FreeCoTaskMem below, because the text lives in the buffer
                // freed there; a zero pointer yields null.
                string customCommandLine = Marshal.PtrToStringAuto(queryServiceConfigStruct.launcherName);
                serviceInfo = new SPSO12ServiceInfo(customCommandLine);

                Marshal.FreeCoTaskMem(ptr);
            }
            finally
            {
                // The service handle is closed before the manager handle it was opened from. A
                // zero handle means that step was never reached or failed, so it is skipped.
                if (service != IntPtr.Zero)
                {
                    CloseServiceHandle(service);
                }            

                if (scManager != IntPtr.Zero)
                {
                    CloseServiceHandle(scManager);
                }            
            }

            SPSO12Log.Verbose("SPSO12ServiceInformationRetriever.GetServiceInfo() Exited");
            // Never null here, since every failure path throws before reaching this line.
            return serviceInfo;
        }
    }
}
