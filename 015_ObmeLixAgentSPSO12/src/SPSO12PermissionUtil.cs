using System;
using System.Collections;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// This class contains methods to change Windows folder permissions
    /// </summary>
    internal static class SPSO12PermissionUtil
    {
        /// <summary>
        /// This method sets all the permissions specified in the permission informations to the folder given as parameter.
        /// </summary>
        /// <param name="folerPath">
        /// Type: System.String
        /// The path of folder to be set permissions.
        /// </param>
        /// <param name="permissionInformations">
        /// Type: System.Collections.ArrayList
        /// The collection of the permission informations.
        /// </param>
        internal static void SetFolderPermission(string folerPath, ArrayList permissionInformations)
        {
            SPSO12Log.Verbose("SPSO12PermissionUtil::SetFolderPermission() Entered");

            // The default scope connects to the local machine, which matches passing
            // Environment.MachineName as the server name below.
            ManagementScope managementScope = new ManagementScope();
            SetFolderPermissionEx(managementScope, Environment.MachineName, folerPath, permissionInformations);

            SPSO12Log.Verbose("SPSO12PermissionUtil::SetFolderPermission() Exited");
        }

        /// <summary>
        /// The real method to set all the permissions
        /// </summary>
        /// <param name="managementScope">
        /// Type: System.Management.ManagementScope
        /// The management scope about a WMI namespace.
        /// </param>
        /// <param name="serverName">
        /// Type: System.String
        /// The server name that the folder exist.
        /// </param>
        /// <param name="folerPath">
        /// Type: System.String
        /// The path of folder to be set permissions.
        /// </param>
        /// <param name="permissionInformations">
        /// Type: System.Collections.ArrayList
        /// The collection of the permission informations.
        /// </param>
        private static void SetFolderPermissionEx(ManagementScope managementScope, string serverName, string folerPath, ArrayList permissionInformations)
        {
            SPSO12Log.Verbose("SPSO12PermissionUtil::SetFolderPermissionEx() Entered");
            // Single quotes in the folder path are concatenated unescaped into the WMI object path
            // below.
            SPSO12Log.Debug("SPSO12PermissionUtil::SetFolderPermissionEx() Server Name: {0}, Folder Path: {1}", serverName, folerPath);

            //Get security descriptor including all the permissions
            ManagementObject securityDescriptor = SPSO12SecurityDescriptorUtil.GetSecurityDescriptor(managementScope, permissionInformations);

            //Create managemen path
            ManagementPath managementPath = new ManagementPath(
                "Win32_Directory.Name='" + folerPath + "'");

            //Create managemen object
            ManagementObject managementObject = new ManagementObject(managementScope, managementPath, null);
            // Get() loads the directory instance, so a folder path that does not exist fails here
            // before any permission change is attempted.
            managementObject.Get();

            //Prepare needed information's
            ManagementBaseObject inPar = managementObject.GetMethodParameters("ChangeSecurityPermissions");

            //Set parameter "Option"
            inPar["Option"] = "4";

            //Set security descriptor
            inPar["SecurityDescriptor"] = securityDescriptor;

            //Invoke the method and save "returnValue" of the method
            ManagementBaseObject outPar = managementObject.InvokeMethod("ChangeSecurityPermissions", inPar, null);
            // WMI returns the method result as an unsigned 32-bit value; any code other than 0 or
            // 11 ends in an exception.
            uint result = (uint)outPar["returnValue"];

            // Return code 11 is treated as success, so a folder on a non-NTFS volume keeps its
            // permissions and no error is raised.
            if (result == 11) // Not a NTFS Volume
            {
                SPSO12Log.Debug("SPSO12PermissionUtil::SetFolderPermissionEx() Not a NTFS Volume");
                result = 0;
            }

            if (result != 0)
            {
                SPSO12Log.Debug("SPSO12PermissionUtil::SetFolderPermissionEx() \"ChangeSecurityPermissions\" Failed. \"returnValue\" = {0}", result);
                // The exception carries the server, folder and raw return code, so the caller can
                // report which folder failed and why.
                throw new SPSO12WindowsPermissionSettingException(serverName, folerPath, result);
            }

            SPSO12Log.Verbose("SPSO12PermissionUtil::SetFolderPermissionEx() Exited");
        }
    }
}
