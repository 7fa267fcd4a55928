/*
 * Builds a WMI Win32_SecurityDescriptor whose DACL holds one Win32_ACE per permission entry, in
 * list order, each ACE pairing a Win32_Trustee for the account's SID with an access mask chosen
 * from the entry's access type. All WMI objects are created in the given management scope, while
 * account names are resolved to SIDs locally through NTAccount.
 */
using System;
using System.Security.Principal;
using System.Management;
using System.Collections;

namespace ObmeLix.Agent.SPSO12
{
	internal static class SPSO12SecurityDescriptorUtil
	{
		internal static ManagementObject GetSecurityDescriptor(ManagementScope managementScope, ArrayList permissionInformations)
		{
			SPSO12Log.Verbose("SPSO12SecurityDescriptorUtil::GetSecurityDescriptor() Entered", new Object[0]);
			// An empty list is rejected, so the descriptor always carries at least one ACE.
			if(permissionInformations.Count == 0)
			{
				SPSO12Log.Debug("SPSO12SecurityDescriptorUtil::GetSecurityDescriptor() invalid input parameter permissionInfos.Count == 0", new Object[0]);
				throw new SPSO12InvalidParameterException("SPSO12SecurityDescriptorUtil.GetSecurityDescriptor", "permissionInfos");
			}
			ManagementObject securityDescriptor = new ManagementClass(managementScope, new ManagementPath("Win32_SecurityDescriptor"), null).CreateInstance();
			securityDescriptor["ControlFlags"] = "4";
			Object[] dacl = new Object[permissionInformations.Count];
			for(int i = 0; i < permissionInformations.Count; i++)
			{
				// Every list entry must be an SPSO12PermissionInformation; the as cast gives null
				// for any other type.
				SPSO12PermissionInformation permissionInfo = permissionInformations[i] as SPSO12PermissionInformation;
				dacl[i] = GetAccountAce(managementScope, permissionInfo.AccountName, permissionInfo.AccessType);
			}
			securityDescriptor["DACL"] = dacl;
			SPSO12Log.Verbose("SPSO12SecurityDescriptorUtil::GetSecurityDescriptor() Exited", new Object[0]);
			return securityDescriptor;
		}

		private static ManagementObject GetAccountAce(ManagementScope managementScope, String accountName, SPSO12AccessType accessType)
		{
			SPSO12Log.Verbose("SPSO12SecurityDescriptorUtil::GetAccountAce() Entered", new Object[0]);
			string accessMask = null;
			// Only Full, Change and Read have masks; any other value throws before any WMI object
			// for this ACE is made.
			switch(accessType)
			{
			case SPSO12AccessType.Full:
				accessMask = "2032127";
				break;
			case SPSO12AccessType.Change:
				accessMask = "1245631";
				break;
			case SPSO12AccessType.Read:
				accessMask = "1179817";
				break;
			default:
				SPSO12Log.Debug("SPSO12SecurityDescriptorUtil::GetAccountAce() invalid input parameter accessType = {0}", accessType.ToString());
				throw new SPSO12InvalidParameterException("SPSO12SecurityDescriptorUtil.GetAccountAce", "accessType");
			}
			NTAccount account = new NTAccount(accountName);
			// Translate throws IdentityNotMappedException when the name cannot be resolved, which
			// aborts the whole descriptor.
			SecurityIdentifier accountSid = account.Translate(typeof(SecurityIdentifier)) as SecurityIdentifier;
			// The SID is copied into a byte array sized to its BinaryLength, the form the
			// trustee's SID property is given.
			Byte[] sidArray = new Byte[accountSid.BinaryLength];
			accountSid.GetBinaryForm(sidArray, 0);
			ManagementObject trustee = new ManagementClass(managementScope, new ManagementPath("Win32_Trustee"), null).CreateInstance();
			trustee["SID"] = sidArray;
			trustee["Name"] = accountName;
			ManagementObject ace = new ManagementClass(managementScope, new ManagementPath("Win32_ACE"), null).CreateInstance();
			ace["AccessMask"] = accessMask;
			ace["AceFlags"] = "3";
			ace["AceType"] = 0;
			ace["Trustee"] = trustee;
			SPSO12Log.Verbose("SPSO12SecurityDescriptorUtil::GetAccountAce() Exited", new Object[0]);
			return ace;
		}
	}
}
