/*
 * Checks whether a product license is granted to this machine by calling native license functions
 * from a library loaded by relative path. Check locates the home directory through GetHomePath and
 * makes it the working directory. It then resolves the primary server, asks that server for this
 * machine's index and registration state, runs the license check, and maps its native code to a
 * LicenseResult. It ends with one of two further native calls chosen by that outcome, and it
 * restores the previous working directory on both paths that return normally.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;

namespace Common.Utilities
{
    public class LicenseUtil
    {
        // The return value of the license API 
        private enum ASLicReturn
        {
            /// <summary>
            /// Only the first three values get their own LicenseResult in Check; 3, 4, 5 and any
            /// other code become UnknonwError.
            /// </summary>
            ASLIC_AOK = 0,
            ASLIC_TERMINATE = 1,
            ASLIC_NO_PRODSUBTYPE = 2,
            ASLIC_NO_COMPCODE = 3,
            ASLIC_INVALID_ARGUMENTS = 4,
            ASLIC_UNEXPECTED_EXCEPTION = 5    
        }

        // The return value of the domain API
        private enum ASResult
        {
            /// <summary>
            /// Check compares results only against ASE_SUCCESS, so every non-zero code is handled
            /// the same way.
            /// </summary>
            ASE_SUCCESS = 0,
            ASE_BUFTOOSMALL = 1,
            ASE_NOCONNECTION = 2,
            ASE_INVALIDPARAM = 3,
            ASE_ERROR = 4,
            ASE_NOPELLARA = 5,
            ASE_ERRPELLARA = 6,
            ASE_INVALIDSERVER = 7,
            ASE_INVALIDBUFFER = 8,
            ASE_NOMOREENTRIES = 9,
            ASE_NETAPIFAILED = 10,
            ASE_INVALIDQUEUE = 11,
            ASE_OPENFAILED = 12,
            ASE_READFAILED = 13,
            ASE_WRITEFAILED = 14,
            ASE_MEMALLOCFAILED = 15,
            ASE_MEMLOCKFAILED = 16,
            ASE_INVALIDSETMEMBER = 17,
            ASE_INVALIDQJOB = 18,
            ASE_CREATEFAILED = 19,
            ASE_INVALIDOWNER = 20,
            ASE_APTARGETNOTFOUND = 100
        }

        private enum LicErrFlag
        {
            LIC_ERR_APP = 0,
            LIC_ERR_LIC = 1
        }

        // The return value of PCA API
        // These values come from commond.dll
        // However, common.dll has dependency on wxdll.dll, that cause a crash for us .
        // We'd better not include common.dll.
        private enum LicReturn
        {
            LIC_AOK = 7300,
            LIC_NO_LICENSE = 7302,
            LIC_WG_COUNT = 7303,
            LIC_EXPIRED = 7304,
            LIC_WILL_EXPIRE = 7305,
            LIC_DLL_EXPIRED = 7306,
            LIC_CANT_OPEN = 7309,
            LIC_CORR_FILE = 7311,
            LIC_CANT_READ = 7312,
            LIC_MAC_SERIAL = 7315,
            LIC_MACHINETYPE = 7316,
            LIC_TERMINATE = 7317,
            LIC_EE_COUNT = 7318,
            LIC_UPG_AOK = 7319,
            LIC_UPG_NAOK = 7320,
            LIC_REG_LATER = 7321,
            LIC_SAFETY = 7322,
            LIC_INTERNAL_ERROR = 7399
        }

        public enum ProductType
        {
            /// <summary>
            /// Cast to uint and passed as productId to all four license-check calls, as 258 for
            /// this member.
            /// </summary>
            EnterpriseOption = 0x00000102 // License::OB_PRODSUBTYPE_AGENT         
        }

        public enum LicenseResult
        {
            /// <summary>
            /// Success comes only from an ASLIC_AOK license check, and CheckServerError only from a
            /// failed machine lookup before that check.
            /// </summary>
            Success = 0,
            CheckServerError = 1,
            Expired = 2,
            NoProduct = 3,
            UnknonwError = 4
        }

        /// <summary>
        /// Because this is a relative path, where the library is found depends on the working
        /// directory, which Check switches to the home path around its native calls.
        /// </summary>
        private const string Library = "..\\ASCORE.dll";

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        private static extern int ASCPca_license_check_for_server(
                    string primaryServer,
                    string machineName,
                    uint productId,
                    out int machineIndex,
                    out int isRegistered);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int ASGetDomainConfig(
                    string remoteServer,
                    string domain,
                    uint domainLength,
                    StringBuilder primaryServer,
                    uint bufLength);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int ASCPca_license_check2(
                    string computer,
                    uint productId,
                    int wgCount,
                    int processError,
                    out int pcaLicError);

        [DllImport(Library, CallingConvention=CallingConvention.Cdecl, CharSet=CharSet.Ansi)]
        static extern int ASCPca_license_check3(
                    string computer,
                    uint productId,
                    StringBuilder machineName,
                    out int wgCount );

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        static extern int ASCPca_license_check4(
                    string computer,
                    uint productId,
                    StringBuilder machineName);

        /// <summary>
        /// Reads HOME from the native registry key, and from its Wow6432Node counterpart only when
        /// the first key is missing. Registry.GetValue gives null for a missing key but the default
        /// "" for an existing key without HOME, so this returns null only when both keys are absent
        /// and can return an empty string, which Check treats like null.
        /// </summary>
        public static string GetHomePath()
        {
            object env = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\ALROREN PellaRa Backup\Base\Path", "HOME", "");
            if (env == null)
            {
                env = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\EvbeRex\ALROREN PellaRa Backup\Base\Path", "HOME", "");
                if (env == null)
                {
                    return null;
                }
            }

            if (env != null)
            {
                string strValue = env.ToString();
                return strValue;
            }
            
            return null;
        }
        
        /// <summary>
        /// Returns CheckServerError without running the license check if the machine lookup fails;
        /// otherwise the result comes solely from the ASCPca_license_check2 code. An empty
        /// primaryServer means the server comes from the domain configuration, or is this machine
        /// when that lookup fails.
        /// </summary>
        public static LicenseResult Check(ProductType product, string primaryServer)
        {
            // Get primary server name
            const int bufferLength = 256;
            StringBuilder primary = new StringBuilder( bufferLength );
            String machineName = Environment.MachineName;
            int machineIndex = 0;
            int registered = 0;

            string homePath = GetHomePath();
            if (String.IsNullOrEmpty(homePath))
            {
                // Without a home path, the parent of the current directory is used; for example,
                // C:\App\bin becomes C:\App\bin\..
                homePath = Environment.CurrentDirectory + @"\..";
            }
            
            string currentPath = Environment.CurrentDirectory;
            Environment.CurrentDirectory = homePath;
            
            int result = 0;
            if (String.IsNullOrEmpty(primaryServer))
            {
                result = ASGetDomainConfig(null, null, 0, primary, bufferLength);

                // Issue : when the function get the error, the primary server string would be uninitialized
                // This code makes assumption that we can treat this machine as a primary server when this call fails
                if (result != (int)ASResult.ASE_SUCCESS)
                {
                    primary = new StringBuilder(machineName);
                }
            }
            else
            {
                // The buffer is still empty here, so it ends up holding exactly primaryServer.
                primary.Append(primaryServer);
            }


            // Yields this machine's index and whether it is registered; both feed the seat count
            // passed to the next call.
            result = ASCPca_license_check_for_server(
                        primary.ToString(),
                        machineName,
                        (uint)product,
                        out machineIndex,
                        out registered);

            if (result != (int)ASResult.ASE_SUCCESS)
            {
                Environment.CurrentDirectory = currentPath;
                return LicenseResult.CheckServerError;
            }



            int pcaError = (int)LicReturn.LIC_AOK;

            // The seat count is machineIndex when the machine is registered and one more
            // otherwise: index 3 unregistered gives 4, while registered gives 3.
            result = ASCPca_license_check2(
                        primary.ToString(),
                        (uint)product,
                        (registered != 0) ? machineIndex : (machineIndex + 1),
                        (int)LicErrFlag.LIC_ERR_LIC,
                        out pcaError);

            LicenseResult returnValue = LicenseResult.Success;
            // Maps 0 to Success, 1 to Expired and 2 to NoProduct; any other code, such as 4 for
            // invalid arguments, becomes UnknonwError.
            switch (result)
            {
                case (int)ASLicReturn.ASLIC_AOK:
                    returnValue = LicenseResult.Success;
                    break;
                case (int)ASLicReturn.ASLIC_TERMINATE:
                    returnValue = LicenseResult.Expired;
                    break;
                case (int)ASLicReturn.ASLIC_NO_PRODSUBTYPE:
                    returnValue = LicenseResult.NoProduct;
                    break;
                default:
                    returnValue = LicenseResult.UnknonwError;
                    break;
            }

            // release machine seat
            if (result == (int)ASLicReturn.ASLIC_AOK)
            {
                // ASCPca_license_check3 follows only an ASLIC_AOK result and ASCPca_license_check4
                // follows every other code; neither return value changes what Check reports.
                ASCPca_license_check3(
                    primary.ToString(),
                    (uint)product,
                    new StringBuilder(machineName),
                    out machineIndex);
            }
            else
            {
                ASCPca_license_check4(
                    primary.ToString(),
                    (uint)product,
                    new StringBuilder(machineName));
            }

            // Restores the directory saved before the native calls, so callers see their working
            // directory unchanged.
            Environment.CurrentDirectory = currentPath;

            return returnValue;
        }
    }
}
