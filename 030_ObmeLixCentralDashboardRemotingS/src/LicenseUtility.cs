using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;
using System.Resources;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Calls these apis to Validate license. Needed files : ascore.dll, asdbsql.dll, ADSQLRPC.DLL, ADSQL.DLL, msvcr80.dll
    /// if cannot find these files, copy files from ProgramFilesFolder/ALROREN/PellaRa Backup/
    /// </summary>
    public class LicenseUtility
    {
        #region inter operation
        /// <summary>
        /// Bit mask that marks a product code as a dashboard product; the static constructor keeps
        /// every code that shares at least one bit with it.
        /// </summary>
        private const uint GDB = 0x415;
        /// <summary>
        /// Relative path, resolved against the current directory; this is why the methods below
        /// first move the current directory to the install home.
        /// </summary>
        private const string ASCORE_Library = "..\\ASCORE.dll";

        /// <summary>
        /// primaryServer: the name of the primary server, (="" NULL if primary server on localhost)
        /// machineName: the name of the localhost
        /// productId: product id number defined in ASLIC.H
        /// machineIndex: index of the machine specified in machineName, returning value (index of the specified server including key machine
        /// if the specified machine has already entered a license, the matching position is returned)
        /// isRegistered: returning value (=0: no license had registered, =1: already registered license)
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_license_check_for_server(
            string primaryServer, string machineName, uint productId, out int machineIndex, out int isRegistered);

        /// <summary>
        /// remoteServer: ServerName (NULL when local server),
        /// domain: Domain Name,
        /// domainLength: input buffer length of the size of the domain name,
        /// primaryServer: the primary server of domain name receives,
        /// bufLength: the size of primaryServer buffer
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASGetDomainConfig(
            string remoteServer, string domain, uint domainLength, StringBuilder primaryServer, uint bufLength);

        /// <summary>
        /// computer: primary server name,
        /// productId: product id number defined in ASLIC.H,
        /// wgCount: result of parameter 7 of ASCPca_license_check_for_server
        /// processError: check invilad/expired Errors or not
        /// pcaLicError: the result of current license check, return value equals to pcaLicError if the function is successful
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_license_check2(string computer, uint productId, int wgCount, int processError, out int pcaLicError);

        /// <summary>
        /// computer: primary server name,
        /// productId : product id number defined in ASLIC.H,
        /// machineName : machine name,
        /// wgCount : returning value of win count (suppose begin from 0)
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_license_check3(string computer, uint productId, StringBuilder machineName, out int wgCount);

        /// <summary>
        /// computer: primary server name,
        /// productId : product id number defined in ASLIC.H,
        /// machineName : machine name
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_license_check4(string computer, uint productId, StringBuilder machineName);

        /// <summary>
        /// compouter: primary server name,
        /// compCount: number of bytes needed for specified IntPtr. If compList Size > compCount, ASE_BUFTOOSMALL(1) will return
        /// compList: IntPtr that will save the returning value, this function will allocate the memory of IntPtr defult
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_GetInstalledComponent(string computer, out int compCount, IntPtr compList);


        /// <summary>
        /// compouter: primary server name,
        /// productId: product id number defined in ASLIC.H,
        /// machineList: IntPtr that will save the returning value, this function will allocate the memory of IntPtr defult,
        /// machineCount: total counts of IntPtr that allocated 
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_GetMachineForComponentIDExW(string computer, uint productId, IntPtr machineList, out int machineCount);
        /// <summary>
        /// compouter: primary server name,
        /// productId: product id number defined in ASLIC.H,
        /// machineName: machine name
        /// </summary>
        [DllImport(ASCORE_Library, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        private extern static int ASCPca_license_remove3(string computer, uint productId, string machineName, out int machineCount);

        #endregion

        #region private enum
        private enum ASLicReturn
        {
            ASLIC_AOK = 0,     // AOK return for the library
            ASLIC_TERMINATE = 1,     // The license check is being terminated
            ASLIC_NO_PRODSUBTYPE = 2,     // No product/subtype combo was found
            ASLIC_NO_COMPCODE = 3,     // No component code was found
            ASLIC_INVALID_ARGUMENTS = 4,     // Invalid arguments
            ASLIC_UNEXPECTED_EXCEPTION = 5, // Unexpected exception. Usually xml serialization/deserilization exceptions
        }

        private enum ASResult
        {
            ASE_SUCCESS = 0,
            ASE_BUFTOOSMALL = 1,		/*!< Specified buffer too small */
            ASE_NOCONNECTION = 2,		/*!< Could not establish connection */
            ASE_INVALIDPARAM = 3,		/*!< Invalid parameter */
            ASE_ERROR = 4,		/*!< Generic error */
            ASE_NOPELLARA = 5,		/*!< This module is not running on ASSrv */
            ASE_ERRPELLARA = 6,		/*!< Cannot contact the primary server */
            ASE_INVALIDSERVER = 7,		/*!< Specified server name is not valid */
            ASE_INVALIDBUFFER = 8,		/*!< Specified buffer/unuseable */
            ASE_NOMOREENTRIES = 9,		/*!< No more entries found */
            ASE_NETAPIFAILED = 10,		/*!< Network API failed */
            ASE_INVALIDQUEUE = 11,		/*!< Invalid queue handle */
            ASE_OPENFAILED = 12,		/*!< Open function failed */
            ASE_READFAILED = 13,		/*!< Read function failed */
            ASE_WRITEFAILED = 14,		/*!< Write function failed */
            ASE_MEMALLOCFAILED = 15,		/*!< Memory allocation failed */
            ASE_MEMLOCKFAILED = 16,		/*!< Memory locking failed */
            ASE_INVALIDSETMEMBER = 17,		/*!< Invalid Set member */
            ASE_INVALIDQJOB = 18,		/*!< Invalid Queue Job */
            ASE_CREATEFAILED = 19,		/*!< Create function failed */
            ASE_INVALIDOWNER = 20,		/*!< Invalid Set member owner */
            ASE_APTARGETNOTFOUND = 100,	/*!< ArcAutoPatrol target machine not found */
        }

        /// <summary>
        /// Layout must match one native entry, including the fixed 256-character name, because
        /// Marshal.SizeOf of it sets the step when walking the returned array.
        /// </summary>
        private struct ComponentName_LicStatus
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string ComponentName;
            public uint ComponentID;
            public uint UsedLicCount;
            public uint TotalLicCount;
            public uint FailedLicCount;
        }

        /// <summary>
        /// Unicode layout with a fixed 64-character name, matching the wide-character machine list
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct Component_MachineList
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string MachineName; // machine name 
            [MarshalAs(UnmanagedType.U2)]
            public ushort Flags; // NOT_REGISTERED, REGISTERED, EWGED
        }

        private enum LicErrFlag
        {
            LIC_ERR_APP = 0,  // Error report against Application (File or App_Code)
            LIC_ERR_LIC,    // Error report against License code (Only in case of Component_Code)
        }

        private enum LicReturn
        {
            LIC_AOK = 7300,      // AOK return when found the correct license code
            LIC_NO_LICENSE = 7302,      // No License code is entered
            LIC_WG_COUNT = 7303,      // License count reaches to limitation
            LIC_EXPIRED = 7304,      // The license code expired
            LIC_WILL_EXPIRE = 7305,      // The license code will expire in a few days (this return code is internal return)
            LIC_DLL_EXPIRED = 7306,      // The license DLL itself expired
            LIC_CANT_OPEN = 7309,      // Unable to open File product*.dat
            LIC_CORR_FILE = 7311,      // File Corrupted
            LIC_CANT_READ = 7312,      // Unable to read File
            LIC_MAC_SERIAL = 7315,      // Machine Serial mismatch
            LIC_MACHINETYPE = 7316,      // Machine Type mismatch
            LIC_TERMINATE = 7317,      // User want to terminate the license check
            LIC_EE_COUNT = 7318,      // Exceed free license count
            LIC_UPG_AOK = 7319,      // License upgrade succeed
            LIC_UPG_NAOK = 7320,      // License upgrade failed
            LIC_REG_LATER = 7321,      // License need registered
            LIC_SAFETY = 7322,      // Safety License code will expire soon
            LIC_INTERNAL_ERROR = 7399,      // Internal error
        }

        /// <summary>
        /// The Product Code, defined in aslic.h
        /// </summary>
        public enum ProductType : uint
        {
            // From CAUTL10.DAT File
            EnterpriseOption = 0x102,

            // Global Dashboard Component
            GlobalDashboard15 = 0x2415,
            GlobalDashboard16 = 0x4415,
            GlobalDashboard16_5 = 0x8415,

        }

        #endregion

        #region property

        /// <summary>
        /// Every product code that matches the dashboard mask, in enum order; filled once by the
        /// static constructor.
        /// </summary>
        public static ProductType[] AllGDBProductTypes { get; private set; }

        /// <summary>
        /// The dashboard product code with the highest numeric value.
        /// </summary>
        public static ProductType CurrentGDBProductType { get; private set; }
        #endregion

        /// <summary>
        /// Builds the dashboard product list and picks the highest code. CurrentGDBProductType
        /// starts at 0, so the first match always replaces it. Example: 0x102 &amp; 0x415 = 0x100
        /// &gt; 0, so EnterpriseOption is also kept and compared.
        /// </summary>
        static LicenseUtility()
        {
            List<ProductType> allTypes = new List<ProductType>();
            foreach (var item in Enum.GetValues(typeof(ProductType)))
            {
                ProductType type = (ProductType)item;
                uint code = (uint)type;
                if ((code & GDB) > 0)
                {
                    allTypes.Add(type);
                    uint currentValue = (uint)LicenseUtility.CurrentGDBProductType;
                    if (currentValue < code)
                    {
                        LicenseUtility.CurrentGDBProductType = type;
                    }
                }
            }

            LicenseUtility.AllGDBProductTypes = allTypes.ToArray();
        }


        /// <summary>
        /// Major 16 with minor 5 maps to 16_5, any other 16.x maps to 16, and every other major
        /// maps to 15. The initial current-product value is always overwritten.
        /// </summary>
        public static ProductType GetProductCodeByVersion(BranchVersionInfo version)
        {
            ProductType product = LicenseUtility.CurrentGDBProductType;
            switch (version.MajorVersion)
            {
                case 16:
                    switch (version.MinorVersion)
                    {
                        case 5:
                            product = ProductType.GlobalDashboard16_5;
                            break;
                        default:
                            product = ProductType.GlobalDashboard16;
                            break;
                    }
                    break;
                default:
                    product = ProductType.GlobalDashboard15;
                    break;
            }
            return product;
        }


        /// <summary>
        /// Checks one machine's licence against the primary server and can register it as licensed
        /// or as unlicensed. The current directory is switched to the install home so the native
        /// library can find its files, and every return path puts it back.
        /// </summary>
        public static LicenseCheckResults Check(ProductType product, string primaryServer, string branchName,
            bool needRegisterIfSucc, bool needRegisterIfFailed)
        {
            StringBuilder sb = new StringBuilder(256);
            // An empty branch name means the local machine is checked.
            string machineName = string.IsNullOrEmpty(branchName) ? Environment.MachineName : branchName;
            int machineIndex = 0;
            int isRegistered = 0;

            string homePath = GetHomePath();
            if (string.IsNullOrEmpty(homePath))
            {
                // With no home path in the registry, falls back to the parent of the current
                // directory.
                homePath = Environment.CurrentDirectory + "\\..";
            }
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = homePath;

            int ret = 0;

            int errCode = 0;

            if (string.IsNullOrEmpty(primaryServer))
            {
                // With no primary server given, asks the domain configuration for it; if that
                // fails, the checked machine is treated as its own primary server.
                ret = ASGetDomainConfig(null, null, 0, sb, 256);
                if (ret != 0)
                {
                    sb = new StringBuilder(machineName);
                }
            }
            else
            {
                sb.Append(primaryServer);
            }

            ret = ASCPca_license_check_for_server(sb.ToString(), machineName, (uint)product, out machineIndex,
                out isRegistered);
            if (ret != 0)
            {
                Environment.CurrentDirectory = currentPath;
                return LicenseCheckResults.CheckServerError;
            }

            // An unregistered machine would take the next slot, so the count passed on is index +
            // 1; a registered one keeps its own index.
            ret = ASCPca_license_check2(sb.ToString(), (uint)product, (isRegistered != 0 ? machineIndex : machineIndex + 1), 1, out errCode);
            // A user-count failure is reported before the generic return code mapping below, which
            // would otherwise turn it into Expired, NoProduct or UnknonwError.
            if (ret != 0 && errCode == (int)LicReturn.LIC_WG_COUNT)
            {
                Environment.CurrentDirectory = currentPath;
                return LicenseCheckResults.UserLimitReached;
            }

            LicenseCheckResults retvalue = LicenseCheckResults.Success;

            switch (ret)
            {
                case 0:
                    retvalue = LicenseCheckResults.Success;
                    break;
                case 1:
                    retvalue = LicenseCheckResults.Expired;
                    break;
                case 2:
                    retvalue = LicenseCheckResults.NoProduct;
                    break;
                default:
                    retvalue = LicenseCheckResults.UnknonwError;
                    break;

            }

            // A success registers the machine as licensed. Any other result, or a success without
            // registration asked, registers it as unlicensed only when needRegisterIfFailed is
            // set.
            if (ret == 0 && needRegisterIfSucc == true)
            {
                ASCPca_license_check3(sb.ToString(), (uint)product, new StringBuilder(machineName), out machineIndex);
            }
            else if (needRegisterIfFailed)
            {
                ASCPca_license_check4(sb.ToString(), (uint)product, new StringBuilder(machineName));
            }

            Environment.CurrentDirectory = currentPath;
            return retvalue;
        }

        /// <summary>
        /// Reads the install home from the native registry view first, then from the 32-bit view;
        /// null when the key is missing from both.
        /// </summary>
        public static string GetHomePath()
        {
            object aobj = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\ALROREN PellaRa Backup\Base\Path",
                "HOME", "");
            if (aobj == null)
            {
                aobj = Microsoft.Win32.Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\ALROREN PellaRa Backup\Base\Path",
                    "HOME",
                    ""
                );

                if (aobj == null)
                {
                    return null;
                }
            }

            if (aobj != null)
            {
                return aobj.ToString();
            }
            return null;
        }

        /// <summary>
        /// Get license valid branches
        /// </summary>
        /// <param name="centralPrimaryServer">central server machine name</param>
        /// <returns></returns>
        public static IList<string> GetValidBranches(string centralPrimaryServer)
        {
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = LicenseUtility.GetHomePath();

            IList<string> rptBranches = new List<string>();

            int total = 0;
            int ret = ASCPca_GetMachineForComponentIDExW(centralPrimaryServer, (uint)ProductType.GlobalDashboard15, IntPtr.Zero, out total);
            if (ret == (int)ASResult.ASE_SUCCESS && total > 0)
            {
                int compListSize = Marshal.SizeOf(typeof(Component_MachineList));
                IntPtr vPtr = Marshal.AllocHGlobal(compListSize * total);
                if (ASCPca_GetMachineForComponentIDExW(centralPrimaryServer, (uint)ProductType.GlobalDashboard15, vPtr, out total) == (int)ASResult.ASE_SUCCESS)
                {
                    for (int i = 0; i < total; i++)
                    {
                        // Entry i starts at base + size * i; the address is computed in 64 bits so
                        // it is right on both 32- and 64-bit processes.
                        IntPtr iPtr = new IntPtr(vPtr.ToInt64() + compListSize * i);
                        if (IntPtr.Zero != iPtr)
                        {
                            var box = (Component_MachineList)Marshal.PtrToStructure(iPtr, typeof(Component_MachineList));
                            rptBranches.Add(box.MachineName);
                        }
                    }
                }
                Marshal.FreeHGlobal(vPtr);
            }

            Environment.CurrentDirectory = currentPath;

            return rptBranches;
        }

        /// <summary>
        /// Get license valid branches
        /// </summary>
        /// <param name="centralPrimaryServer">central server machine name</param>
        /// <returns></returns>
        public static IList<string> GetValidBranchesEx(string centralPrimaryServer, ProductType product)
        {
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = LicenseUtility.GetHomePath();

            IList<string> rptBranches = new List<string>();

            int total = 0;
            int ret = ASCPca_GetMachineForComponentIDExW(centralPrimaryServer, (uint)product, IntPtr.Zero, out total);
            if (ret == (int)ASResult.ASE_SUCCESS && total > 0)
            {
                int compListSize = Marshal.SizeOf(typeof(Component_MachineList));
                IntPtr vPtr = Marshal.AllocHGlobal(compListSize * total);
                if (ASCPca_GetMachineForComponentIDExW(centralPrimaryServer, (uint)product, vPtr, out total) == (int)ASResult.ASE_SUCCESS)
                {
                    for (int i = 0; i < total; i++)
                    {
                        IntPtr iPtr = new IntPtr(vPtr.ToInt64() + compListSize * i);
                        if (IntPtr.Zero != iPtr)
                        {
                            var box = (Component_MachineList)Marshal.PtrToStructure(iPtr, typeof(Component_MachineList));
                            rptBranches.Add(box.MachineName);
                        }
                    }
                }
                Marshal.FreeHGlobal(vPtr);
            }

            Environment.CurrentDirectory = currentPath;

            return rptBranches;
        }

        /// <summary>
        /// Checks the local machine as its own primary server without registering anything.
        /// Reaching the user limit does not count as expired.
        /// </summary>
        public static bool IsLicenseExpired()
        {
            LicenseCheckResults result = LicenseUtility.Check(LicenseUtility.CurrentGDBProductType, Environment.MachineName,
                    Environment.MachineName, false, false);

            return (result != LicenseCheckResults.Success && result != LicenseCheckResults.UserLimitReached);

        }

        /// <summary>
        /// Check license is valid
        /// </summary>
        /// <param name="centralPrimaryServer">central server machine name</param>
        /// <param name="branchName"></param>
        /// <returns>Valid if Success</returns>
        public static LicenseCheckResults CheckBranchValid(string centralPrimaryServer, string branchName)
        {
            return Check(ProductType.GlobalDashboard15, centralPrimaryServer, branchName, true, false);
        }

        /// <summary>
        /// Check license is valid
        /// </summary>
        /// <param name="centralPrimaryServer">central server machine name</param>
        /// <param name="branchName"></param>
        /// <returns>Valid if Success</returns>
        public static LicenseCheckResults CheckBranchValidEx(string centralPrimaryServer, string branchName, BranchVersionInfo version)
        {
            return Check(LicenseUtility.GetProductCodeByVersion(version), centralPrimaryServer, branchName, true, false);
        }
        /// <summary>
        /// Check license is valid
        /// </summary>
        /// <param name="centralPrimaryServer">central server machine name</param>
        /// <param name="branchName"></param>
        /// <param name="product"></param>
        /// <returns></returns>
        public static LicenseCheckResults CheckBranchProductValid(string centralPrimaryServer, string branchName, ProductType product)
        {
            return Check(product, centralPrimaryServer, branchName, true, false);
        }

        /// <summary>
        /// Remove branch
        /// </summary>
        /// <param name="centralPrimaryServer">central server machine name</param>
        /// <param name="branchName"></param>
        /// <returns></returns>
        public static bool RemoveBranch(string centralPrimaryServer, string branchName)
        {
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = LicenseUtility.GetHomePath();

            int machineCount;
            bool isRemovedItemExist = false;

            for (int i = 0; i < LicenseUtility.AllGDBProductTypes.Length; i++)
            {
                int removedResult = ASCPca_license_remove3(centralPrimaryServer, (uint)LicenseUtility.AllGDBProductTypes[i], branchName, out machineCount);

                if (removedResult == (int)ASResult.ASE_SUCCESS)
                    isRemovedItemExist = true;
            }

            Environment.CurrentDirectory = currentPath;

            return isRemovedItemExist;


        }

        public static bool RemoveBranchEx(string centralPrimaryServer, string branchName, ProductType product)
        {
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = LicenseUtility.GetHomePath();

            int machineCount;
            int removedResult = ASCPca_license_remove3(centralPrimaryServer, (uint)product, branchName, out machineCount);

            Environment.CurrentDirectory = currentPath;

            return ((int)ASResult.ASE_SUCCESS == removedResult);


        }

        /// <summary>
        /// Get license status
        /// </summary>
        /// <param name="primaryServer"></param>
        /// <param name="totalCount"></param>
        /// <param name="usedCount"></param>
        /// <returns></returns>
        public static bool GetLicenseStatus(string primaryServer, ProductType productId, out uint totalCount, out uint usedCount)
        {
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = LicenseUtility.GetHomePath();

            int compCount = 0;
            int ret = ASCPca_GetInstalledComponent(primaryServer, out compCount, IntPtr.Zero);
            if (ret == 0 && compCount > 0)
            {
                int compListSize = Marshal.SizeOf(typeof(ComponentName_LicStatus));
                IntPtr vPtr = Marshal.AllocHGlobal(compListSize * compCount);
                ret = ASCPca_GetInstalledComponent(primaryServer, out compCount, vPtr);
                totalCount = 0;
                usedCount = 0;
                if (ret == 0)
                {
                    for (int i = 0; i < compCount; i++)
                    {
                        IntPtr iPtr = new IntPtr(vPtr.ToInt64() + compListSize * i);
                        if (IntPtr.Zero != iPtr)
                        {
                            var box = (ComponentName_LicStatus)Marshal.PtrToStructure(iPtr, typeof(ComponentName_LicStatus));
                            if (((uint)productId & box.ComponentID) == (uint)productId)
                            {
                                totalCount = box.TotalLicCount;
                                usedCount = box.UsedLicCount;
                                // Early return frees the buffer and restores the directory itself,
                                // because the shared cleanup below is skipped.
                                Marshal.FreeHGlobal(vPtr);
                                Environment.CurrentDirectory = currentPath;
                                return true;
                            }
                        }
                    }
                }
                Marshal.FreeHGlobal(vPtr);
            }
            totalCount = 0;
            usedCount = 0;
            Environment.CurrentDirectory = currentPath;
            return false;
        }

        /// <summary>
        /// Registers the branch as unlicensed under GlobalDashboard15 without checking it and
        /// without switching the current directory.
        /// </summary>
        public static void AddInvalidBranchWithoutCheck(string branchName)
        {
            ASCPca_license_check4(Environment.MachineName, (uint)ProductType.GlobalDashboard15, new StringBuilder(branchName));
        }
        public static void AddInvalidBranchWithoutCheckEx(string branchName, ProductType product)
        {
            ASCPca_license_check4(Environment.MachineName, (uint)product, new StringBuilder(branchName));
        }

        /// <summary>
        /// Checks the branch for GlobalDashboard15 on the local primary server and registers it as
        /// licensed or unlicensed by the result. Success means only that the server check ran, not
        /// that the branch is licensed.
        /// </summary>
        public static LicenseCheckResults AddInvalidBranch(string branchName)
        {
            string homePath = GetHomePath();
            if (string.IsNullOrEmpty(homePath))
            {
                homePath = Environment.CurrentDirectory + "\\..";
            }
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = homePath;

            int machineIndex;
            int isRegistered;
            int ret = ASCPca_license_check_for_server(Environment.MachineName, branchName,
                (uint)ProductType.GlobalDashboard15, out machineIndex, out isRegistered);
            if (ret != 0)
            {
                Environment.CurrentDirectory = currentPath;
                return LicenseCheckResults.CheckServerError;
            }

            int errCode;

            ret = ASCPca_license_check2(Environment.MachineName,
                (uint)ProductType.GlobalDashboard15,
                (isRegistered != 0 ? machineIndex : machineIndex + 1),
                1, out errCode);
            if (ret == 0)
            {
                ASCPca_license_check3(Environment.MachineName, (uint)ProductType.GlobalDashboard15, new StringBuilder(branchName), out machineIndex);
            }
            else
            {
                ASCPca_license_check4(Environment.MachineName, (uint)ProductType.GlobalDashboard15, new StringBuilder(branchName));
            }

            Environment.CurrentDirectory = currentPath;
            return LicenseCheckResults.Success;
        }

        /// <summary>
        /// Same as AddInvalidBranch for the given product.
        /// </summary>
        public static LicenseCheckResults AddInvalidBranchEx(string branchName, ProductType product)
        {
            string homePath = GetHomePath();
            if (string.IsNullOrEmpty(homePath))
            {
                homePath = Environment.CurrentDirectory + "\\..";
            }
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = homePath;

            int machineIndex;
            int isRegistered;
            int ret = ASCPca_license_check_for_server(Environment.MachineName, branchName,
                (uint)product, out machineIndex, out isRegistered);
            if (ret != 0)
            {
                Environment.CurrentDirectory = currentPath;
                return LicenseCheckResults.CheckServerError;
            }

            int errCode;

            ret = ASCPca_license_check2(Environment.MachineName,
                (uint)product,
                (isRegistered != 0 ? machineIndex : machineIndex + 1),
                1, out errCode);
            if (ret == 0)
            {
                ASCPca_license_check3(Environment.MachineName, (uint)product, new StringBuilder(branchName), out machineIndex);
            }
            else
            {
                ASCPca_license_check4(Environment.MachineName, (uint)product, new StringBuilder(branchName));
            }

            Environment.CurrentDirectory = currentPath;
            return LicenseCheckResults.Success;
        }

    }
}
