/*
 * Creates and removes Windows file shares on the local machine through WMI's Win32_Share class.
 * Each internal method builds a default management scope and passes it, with the machine name, to
 * a private worker. The worker calls the WMI method and turns a non-zero return code into
 * SPSO12WindowsShareSettingException. The machine name only appears in logs and exceptions. Share
 * permissions come from SPSO12SecurityDescriptorUtil, which turns the given permission list into
 * the descriptor passed to Create.
 */
using System;
using System.Collections;
using System.Management;

namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12SharedFolderUtil
    {
        #region create shared folder

        /// <summary>
        /// The default ManagementScope connects to the local machine's default WMI namespace, so
        /// the share is always created on this machine.
        /// </summary>
        internal static void CreateSharedFolder(
            string folderPath,          //Should use local path(like C:\Folder)
            string folderSharedName,    //Shared name(like Folder)
            string sharedDescription,   //Shared description
            ArrayList permissionInformations)    //SPSO12PermissionEntry(like Account = Everyone, Permission = Full Control)
        {
            SPSO12Log.Verbose("SPSO12SharedFolderUtil::CreateSharedFolder() Entered");

            ManagementScope wmiMgtScope = new ManagementScope();

            CreateSharedFolderEx(wmiMgtScope, Environment.MachineName, folderPath, folderSharedName, 
                sharedDescription, permissionInformations);

            SPSO12Log.Verbose("SPSO12SharedFolderUtil::CreateSharedFolder() Exited");
        }

        /// <summary>
        /// Exceptions thrown while building the descriptor or invoking WMI pass through unchanged.
        /// Only a completed call with a non-zero return code is converted, and the exception
        /// carries that code so the failure reason can be looked up.
        /// </summary>
        private static void CreateSharedFolderEx(
            ManagementScope managementScope, 
            string serverName,
            string folderPath,          //Should use local path(like C:\Folder)
            string folderSharedName,    //Shared name(like Folder)
            string sharedDescription,   //Shared description
            ArrayList permissionInformations)  //SPSO12PermissionEntry(like Account = Everyone, Permission = Full Control)
        {
            SPSO12Log.Verbose("SPSO12SharedFolderUtil::CreateSharedFolderEx() Entered");
            SPSO12Log.Debug("SPSO12PermissionUtil::CreateSharedFolderEx() Server Name: {0}, Folder Path: {1}, Shared Folder Name: {2}"
                , serverName, folderPath, folderSharedName);

            // Get security descriptor
            ManagementObject securityDescriptor = SPSO12SecurityDescriptorUtil.GetSecurityDescriptor(
                managementScope, permissionInformations);

            //Prepare the method invocation - you can only prepare Management classes in this way, 
            //trying to prepare instances i.e. ManagementObject types gives 'Not Implimented' exception
            ManagementClass managementClass = new ManagementClass(
                                                             managementScope,
                                                             new ManagementPath("Win32_Share"), 
                                                             null);

            //Get the parameters to execute the method
            ManagementBaseObject managementBaseObject
                         = managementClass.GetMethodParameters("Create");

            managementBaseObject["Description"] = sharedDescription;    //Shared description
            managementBaseObject["Name"] = folderSharedName;            //Shared name
            managementBaseObject["Path"] = folderPath;                  //Folder path
            // Type 0 asks Win32_Share for an ordinary disk-drive share rather than a printer,
            // device or administrative share.
            managementBaseObject["Type"] = 0x0;
            // Access takes the security descriptor built above, so the share's permissions are set
            // in the same call that creates it.
            managementBaseObject["Access"] = securityDescriptor;

            //Execute the method and obtain the return values.
            ManagementBaseObject result
                = managementClass.InvokeMethod("Create", managementBaseObject, null);

            // Handle errors
            uint returnValue = (uint)result.Properties["ReturnValue"].Value;
            // A return of 0 means the share was created; any other value is logged and thrown with
            // the code attached.
            if (returnValue != 0)
            {
                SPSO12Log.Debug("SPSO12PermissionUtil::SetFolderPermissionEx() \"Create\" Failed. \"returnValue\" = {0}", returnValue);
                throw new SPSO12WindowsShareSettingException(serverName, folderPath, folderSharedName, returnValue);
            }

            SPSO12Log.Verbose("SPSO12SharedFolderUtil::CreateSharedFolderEx() Exited");
        }
        #endregion create shared folder

        #region remove shared folder
        /// <summary>
        /// Removes the share named folderSharedName on this machine; the folder itself is not
        /// touched. With errorIfNotFound false, a share that does not exist counts as already
        /// removed.
        /// </summary>
        internal static void RemoveSharedOnFolder(
            string folderSharedName,
            bool errorIfNotFound)
        {
            SPSO12Log.Verbose("SPSO12SharedFolderUtil::RemoveSharedOnFolder() Entered");

            ManagementScope wmiMgtScope = new ManagementScope();

            RemoveSharedOnFolderEx(wmiMgtScope, Environment.MachineName, folderSharedName, errorIfNotFound);

            SPSO12Log.Verbose("SPSO12SharedFolderUtil::RemoveSharedOnFolder() Exited");
        }

        private static void RemoveSharedOnFolderEx(
            ManagementScope managementScope,
            string serverName,
            string folderSharedName,
            bool errorIfNotFound)
        {
            SPSO12Log.Verbose("SPSO12SharedFolderUtil::RemoveSharedOnFolderEx() Entered");
            SPSO12Log.Debug("SPSO12PermissionUtil::RemoveSharedOnFolderEx() Server Name: {0}, Shared Folder Name: {1}, Error If Not Found: {2}"
                , serverName, folderSharedName, errorIfNotFound);

            // Binds to the share by its key property; for a share named "Backup" the path becomes
            // Win32_Share.Name="Backup". The object is only fetched from WMI when Delete is
            // invoked, so a missing share shows up at that call.
            ManagementPath path = new ManagementPath(string.Format(@"Win32_Share.Name=""{0}""", folderSharedName));
            ManagementObject share = new ManagementObject(path);
            ManagementBaseObject inputs = null;
            ManagementBaseObject returnValue = null;
            bool needDeleteShared = true;

            try
            {
                // Execute the method without parameters
                returnValue = share.InvokeMethod("Delete", inputs, null);
            }
            catch (ManagementException ex)
            {
                // NotFound is tolerated only when the caller allows it; every other WMI error, and
                // NotFound when errorIfNotFound is true, is rethrown.
                if (!errorIfNotFound && ex.ErrorCode == ManagementStatus.NotFound)
                {
                    SPSO12Log.Debug("SPSO12SharedFolderUtil::RemoveSharedOnFolderEx() Server {0} Folder Shared Name {1} Not Found",
                        serverName, folderSharedName);
                    // Skips the result check, because returnValue stays null when Delete threw.
                    needDeleteShared = false;
                }
                else
                {
                    throw ex;
                }
            }

            if (needDeleteShared)
            {
                // Check the result
                uint resultCode = (uint)returnValue.Properties["ReturnValue"].Value;
                // A non-zero Delete code becomes a share exception; the folder path is passed
                // empty because only the share name is known here.
                if (resultCode != 0)
                {
                    SPSO12Log.Debug("SPSO12SharedFolderUtil::RemoveSharedOnFolderEx() \"Delete\" Failed. \"returnValue\" = {0}", resultCode);
                    throw new SPSO12WindowsShareSettingException(serverName, "", folderSharedName, resultCode);
                }
            }

            SPSO12Log.Verbose("SPSO12SharedFolderUtil::RemoveSharedOnFolderEx() Exited");
        }

        #endregion remove shared folder
    }
}
