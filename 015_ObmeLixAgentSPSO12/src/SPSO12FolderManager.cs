/*
 * Prepares and applies Windows folder and share permissions for backup and restore. Account lists
 * come from WindowsAccountUtility, optionally extended with a semicolon-separated string of extra
 * accounts returned by SPSO12Log.getAddtionalAccountForBackupRestoreSharedFolder; the backup path
 * first resolves a farm object from an SPSO12BrowseManager topology. SetFolderPermission and
 * SetFolderSharedWithPermission turn a list into SPSO12PermissionInformation entries, shaped by
 * the flag fixed at construction, and pass them to SPSO12PermissionUtil or SPSO12SharedFolderUtil.
 * Public methods catch exceptions raised inside their try blocks and return them as messages in an
 * SPSO12CallResultInformation, so callers must check the result.
 */
using System;
using System.Collections;
using Microsoft.SharePoint.Administration.Backup;

namespace ObmeLix.Agent.SPSO12
{
	/// <summary>
	/// Serializable, so instances can be copied across serialization boundaries together with the
	/// constructor flag; the static delimiter is not part of the serialized state.
	/// </summary>
	[Serializable]
	internal class SPSO12FolderManager : ISPSO12FolderManager
	{
		/// <summary>
		/// Separator between accounts in the extra-account string, e.g. "X;Y" yields two accounts.
		/// </summary>
		private static char AppendAccountDelimiter = ';';
		/// <summary>
		/// Set once in the constructor; when true, both permission-setting methods grant Everyone
		/// full control only and ignore the account list passed to them.
		/// </summary>
		private bool m_IsEveryOneFullControl;

		internal SPSO12FolderManager(bool isEveryOneFullControl)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.SPSO12FolderManager() Entered", new Object[0]);
			m_IsEveryOneFullControl = isEveryOneFullControl;
			SPSO12Log.Debug("SPSO12FolderManager.SPSO12FolderManager() m_IsEveryOneFullControl = {0}", m_IsEveryOneFullControl);
			SPSO12Log.Verbose("SPSO12FolderManager.SPSO12FolderManager() Exited", new Object[0]);
		}

		/// <summary>
		/// Validates the identifier, then delegates with no browse manager, machine names excluded
		/// and extra accounts appended. On failure the error is returned in the result and
		/// accountList keeps whatever it held before, because it is only assigned at the end of the
		/// generation step.
		/// </summary>
		public ISPSO12CallResultInformation GetSharedFolderPermissionAccountListForBackup(ISPSO12FarmObjectIdentifier farmObjectIdentifier, string sharedFolderResidenceMachineName, ref ISPSO12StringArrayList accountList)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup() Entered", new Object[0]);
			SPSO12CallResultInformation result = new SPSO12CallResultInformation();
			try
			{
				if(farmObjectIdentifier == null)
				{
					SPSO12Log.Debug("SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup() input parameter \"farmObjectIdentifier\" Is null", new Object[0]);
					throw new SPSO12InvalidParameterException("SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup", "farmObjectIdentifier");
				}
				// Only GUID-based identifiers are accepted here; a non-GUID identifier is reported
				// as an invalid parameter through the result.
				if(!farmObjectIdentifier.IsGUID)
				{
					SPSO12Log.Debug("SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup() input parameter \"farmObjectIdentifier\" farmObjectIdentifier.IsGUID = {0}", farmObjectIdentifier.IsGUID);
					throw new SPSO12InvalidParameterException("SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup", "farmObjectIdentifier.IsGUID");
				}
				GenerateSharedFolderPermissionAccountListForBackup(null, farmObjectIdentifier, sharedFolderResidenceMachineName, false, true, ref accountList);
			}
			catch(SPSO12Exception e)
			{
				// Agent exceptions are wrapped without an explicit severity, while other
				// exceptions below are wrapped as errors; either way the message is logged and
				// added to the result instead of propagating.
				SPSO12Message message = new SPSO12Message(e);
				SPSO12Log.Error(message, "SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup() SPSO12Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			catch(Exception e)
			{
				SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Error);
				SPSO12Log.Error(message, "SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup() Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			SPSO12Log.Verbose("SPSO12FolderManager.GetSharedFolderPermissionAccountListForBackup() Exited", new Object[0]);
			return result;
		}

		/// <summary>
		/// Internal worker that throws rather than reporting, so callers must wrap it. A caller
		/// already holding a browse manager with its topology can pass it to avoid rebuilding.
		/// Extra accounts are added only when includeMachineName is false and
		/// appendAccountsFromRegistry is true; the public backup call passes false and true, so it
		/// gets them.
		/// </summary>
		internal void GenerateSharedFolderPermissionAccountListForBackup(SPSO12BrowseManager browseManager, ISPSO12FarmObjectIdentifier farmObjectIdentifier, string sharedFolderResidenceMachineName, bool includeMachineName, bool appendAccountsFromRegistry,
			ref ISPSO12StringArrayList accountList)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.GenerateSharedFolderPermissionAccountListForBackup() Entered", new Object[0]);
			// With no manager supplied, the farm topology is generated here before spBRObjectTop
			// is read on the next step.
			if(browseManager == null)
			{
				browseManager = new SPSO12BrowseManager();
				browseManager.GenerateFarmTopology();
			}
			SPBackupRestoreObject spBRObject = SPSO12SPBackupRestoreObjectParserUtil.GetSPBackupRestoreObject(farmObjectIdentifier, browseManager.spBRObjectTop, false);
			// The machine name and includeMachineName flag go to the utility, which fills
			// strAccountList from the resolved farm object.
			WindowsAccountUtility windowsAccountUtility = new WindowsAccountUtility(sharedFolderResidenceMachineName, includeMachineName);
			SPSO12StringArrayList strAccountList = new SPSO12StringArrayList(true);
			windowsAccountUtility.GetSharedFolderPermissionAccountListForBackup(spBRObject, strAccountList);
			SPSO12Log.Verbose("SPSO12FolderManager.GenerateSharedFolderPermissionAccountListForBackup() includeMachineName = {0}, appendAccountsFromRegistry = {1}", includeMachineName, appendAccountsFromRegistry);
			if(!includeMachineName)
			{
				if(appendAccountsFromRegistry)
				{
					string addtionalAccountForBackupRestoreSharedFolder = SPSO12Log.getAddtionalAccountForBackupRestoreSharedFolder();
					if(!String.IsNullOrEmpty(addtionalAccountForBackupRestoreSharedFolder))
					{
						AppendAddtionalAccountForBackupRestoreSharedFolder(addtionalAccountForBackupRestoreSharedFolder, strAccountList);
					}
				}
			}
			// The caller's reference is replaced only after every step has succeeded; an exception
			// above leaves it untouched.
			accountList = strAccountList;
			SPSO12Log.Verbose("SPSO12FolderManager.GenerateSharedFolderPermissionAccountListForBackup() Exited", new Object[0]);
		}

		/// <summary>
		/// Same reporting pattern as the backup call, but no farm object is needed: accounts come
		/// from the utility's restore list with machine names excluded, and extra accounts are
		/// appended whenever the configured string is non-empty.
		/// </summary>
		public ISPSO12CallResultInformation GetSharedFolderPermissionAccountListForRestore(string sharedFolderResidenceMachineName, ref ISPSO12StringArrayList accountList)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.GetSharedFolderPermissionAccountListForRestore() Entered", new Object[0]);
			SPSO12CallResultInformation result = new SPSO12CallResultInformation();
			try
			{
				WindowsAccountUtility windowsAccountUtility = new WindowsAccountUtility(sharedFolderResidenceMachineName, false);
				SPSO12StringArrayList strAccountList = new SPSO12StringArrayList(true);
				windowsAccountUtility.GetSharedFolderPermissionAccountListForRestore(strAccountList);
				// A null or empty string skips appending, so the list from the utility is returned
				// as it is.
				string addtionalAccountForBackupRestoreSharedFolder = SPSO12Log.getAddtionalAccountForBackupRestoreSharedFolder();
				if(!String.IsNullOrEmpty(addtionalAccountForBackupRestoreSharedFolder))
				{
					AppendAddtionalAccountForBackupRestoreSharedFolder(addtionalAccountForBackupRestoreSharedFolder, strAccountList);
				}
				accountList = strAccountList;
			}
			catch(SPSO12Exception e)
			{
				SPSO12Message message = new SPSO12Message(e);
				SPSO12Log.Error(message, "SPSO12FolderManager.GetSharedFolderPermissionAccountListForRestore() SPSO12Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			catch(Exception e)
			{
				SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Error);
				SPSO12Log.Error(message, "SPSO12FolderManager.GetSharedFolderPermissionAccountListForRestore() Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			SPSO12Log.Verbose("SPSO12FolderManager.GetSharedFolderPermissionAccountListForRestore() Exited", new Object[0]);
			return result;
		}

		/// <summary>
		/// Splits the string on the delimiter and adds each piece in order, unchanged: "X;Y" adds
		/// two entries, while an empty piece from a doubled or trailing semicolon is added as an
		/// empty string, and surrounding spaces are kept.
		/// </summary>
		private void AppendAddtionalAccountForBackupRestoreSharedFolder(string addtionalAccountForBackupRestoreSharedFolder, SPSO12StringArrayList accountList)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.AppendAddtionalAccountForBackupRestoreSharedFolder() Entered", new Object[0]);
			String[] separatingAccountList = addtionalAccountForBackupRestoreSharedFolder.Split(new char[]{AppendAccountDelimiter});
			for(int i = 0; i < separatingAccountList.Length; i++)
			{
				string account = separatingAccountList[i];
				accountList.AddString(separatingAccountList[i]);
				SPSO12Log.Verbose("SPSO12FolderManager.AppendAddtionalAccountForBackupRestoreSharedFolder() Append Account: {0}", account);
			}
			SPSO12Log.Verbose("SPSO12FolderManager.AppendAddtionalAccountForBackupRestoreSharedFolder() Exited", new Object[0]);
		}

		/// <summary>
		/// Builds the access list and applies it to folderPath in one call. With the everyone flag
		/// set, the list is Everyone with full control and accountList is not read, so it may be
		/// null; otherwise accountList must be non-null, and for ["a","b"] the list is a Full, b
		/// Full, Administrators Full, Everyone Read, in that order.
		/// </summary>
		public ISPSO12CallResultInformation SetFolderPermission(string folderPath, ISPSO12StringArrayList accountList)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.SetFolderPermission() Entered", new Object[0]);
			SPSO12CallResultInformation result = new SPSO12CallResultInformation();
			try
			{
				SPSO12Log.Debug("SPSO12FolderManager.SPSO12FolderManager() m_IsEveryOneFullControl = {0}", m_IsEveryOneFullControl);
				ArrayList permissionAccountList = new ArrayList();
				if(m_IsEveryOneFullControl)
				{
					string accountName = SPSO12AccountGroupName.getEveryOne();
					SPSO12AccessType accessType = SPSO12AccessType.Full;
					SPSO12Log.Debug("SPSO12FolderManager.SetFolderPermission() Add Acount {0}, Folder Permission {1}", accountName, accessType.ToString());
					SPSO12PermissionInformation permissionInfo = new SPSO12PermissionInformation(accountName, accessType);
					permissionAccountList.Add(permissionInfo);
				}
				else
				{
					for(int i = 0; i < accountList.Count; i++)
					{
						string accountName = accountList[i];
						SPSO12AccessType accessType = SPSO12AccessType.Full;
						SPSO12Log.Debug("SPSO12FolderManager.SetFolderPermission() Add Acount {0}, Folder Permission {1}", accountName, accessType.ToString());
						SPSO12PermissionInformation permissionInfo = new SPSO12PermissionInformation(accountName, accessType);
						permissionAccountList.Add(permissionInfo);
					}

					// Administrators full control and Everyone read access are always appended
					// after the given accounts, so they are present even when accountList is
					// empty.
					string accountName2 = SPSO12AccountGroupName.getAdministrators();
					SPSO12AccessType accessType2 = SPSO12AccessType.Full;
					SPSO12Log.Debug("SPSO12FolderManager.SetFolderPermission() Add Acount {0}, Folder Permission {1}", accountName2, accessType2.ToString());
					SPSO12PermissionInformation permissionInfo2 = new SPSO12PermissionInformation(accountName2, accessType2);
					permissionAccountList.Add(permissionInfo2);
					string accountName3 = SPSO12AccountGroupName.getEveryOne();
					SPSO12AccessType accessType3 = SPSO12AccessType.Read;
					SPSO12Log.Debug("SPSO12FolderManager.SetFolderPermission() Add Acount {0}, Folder Permission {1}", accountName3, accessType3.ToString());
					SPSO12PermissionInformation permissionInfo3 = new SPSO12PermissionInformation(accountName3, accessType3);
					permissionAccountList.Add(permissionInfo3);
				}
				// Applied only after the whole list is built; a failure while building leaves the
				// folder untouched.
				SPSO12PermissionUtil.SetFolderPermission(folderPath, permissionAccountList);
			}
			catch(SPSO12Exception e)
			{
				SPSO12Message message = new SPSO12Message(e);
				SPSO12Log.Error(message, "SPSO12FolderManager.SetFolderPermission() SPSO12Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			catch(Exception e)
			{
				SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Error);
				SPSO12Log.Error(message, "SPSO12FolderManager.SetFolderPermission() Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			SPSO12Log.Verbose("SPSO12FolderManager.SetFolderPermission() Exited", new Object[0]);
			return result;
		}

		/// <summary>
		/// Same list rules as SetFolderPermission, but the target is a share named sharedName over
		/// folderPath. With removeExisting set, the old share is removed first so the name can be
		/// reused; errorIfNotFound decides whether a missing share is an error, and if removal
		/// fails the share is not created.
		/// </summary>
		public ISPSO12CallResultInformation SetFolderSharedWithPermission(string folderPath, string sharedName, string sharedDescription, ISPSO12StringArrayList accountList, bool removeExisting, bool errorIfNotFound)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.SetFolderSharedWithPermission() Entered", new Object[0]);
			SPSO12CallResultInformation result = new SPSO12CallResultInformation();
			try
			{
				if(removeExisting)
				{
					SPSO12SharedFolderUtil.RemoveSharedOnFolder(sharedName, errorIfNotFound);
				}
				SPSO12Log.Debug("SPSO12FolderManager.SPSO12FolderManager() m_IsEveryOneFullControl = {0}", m_IsEveryOneFullControl);
				ArrayList permissionAccountList = new ArrayList();
				// This branch and its else build the same list layout as SetFolderPermission; keep
				// the two methods in step when changing either.
				if(m_IsEveryOneFullControl)
				{
					string accountName = SPSO12AccountGroupName.getEveryOne();
					SPSO12AccessType accessType = SPSO12AccessType.Full;
					SPSO12Log.Debug("SPSO12FolderManager.SetFolderSharedWithPermission() Add Acount {0}, Shared Folder Permission {1}", accountName, accessType.ToString());
					SPSO12PermissionInformation permissionInfo = new SPSO12PermissionInformation(accountName, accessType);
					permissionAccountList.Add(permissionInfo);
				}
				else
				{
					for(int i = 0; i < accountList.Count; i++)
					{
						string accountName = accountList[i];
						SPSO12AccessType accessType = SPSO12AccessType.Full;
						SPSO12Log.Debug("SPSO12FolderManager.SetFolderSharedWithPermission() Add Acount {0}, Shared Folder Permission {1}", accountName, accessType.ToString());
						SPSO12PermissionInformation permissionInfo = new SPSO12PermissionInformation(accountName, accessType);
						permissionAccountList.Add(permissionInfo);
					}

					string accountName2 = SPSO12AccountGroupName.getAdministrators();
					SPSO12AccessType accessType2 = SPSO12AccessType.Full;
					SPSO12Log.Debug("SPSO12FolderManager.SetFolderPermission() Add Acount {0}, Folder Permission {1}", accountName2, accessType2.ToString());
					SPSO12PermissionInformation permissionInfo2 = new SPSO12PermissionInformation(accountName2, accessType2);
					permissionAccountList.Add(permissionInfo2);
					string accountName3 = SPSO12AccountGroupName.getEveryOne();
					SPSO12AccessType accessType3 = SPSO12AccessType.Read;
					SPSO12Log.Debug("SPSO12FolderManager.SetFolderSharedWithPermission() Add Acount {0}, Shared Folder Permission {1}", accountName3, accessType3.ToString());
					SPSO12PermissionInformation permissionInfo3 = new SPSO12PermissionInformation(accountName3, accessType3);
					permissionAccountList.Add(permissionInfo3);
				}
				SPSO12SharedFolderUtil.CreateSharedFolder(folderPath, sharedName, sharedDescription, permissionAccountList);
			}
			catch(SPSO12Exception e)
			{
				SPSO12Message message = new SPSO12Message(e);
				SPSO12Log.Error(message, "SPSO12FolderManager.SetFolderSharedWithPermission() SPSO12Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			catch(Exception e)
			{
				SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Error);
				SPSO12Log.Error(message, "SPSO12FolderManager.SetFolderSharedWithPermission() Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			SPSO12Log.Verbose("SPSO12FolderManager.SetFolderSharedWithPermission() Exited", new Object[0]);
			return result;
		}

		/// <summary>
		/// Wrapper that reports removal errors through the result; whether a missing share counts
		/// as an error is left to errorIfNotFound.
		/// </summary>
		public ISPSO12CallResultInformation RemoveFolderShared(string sharedName, bool errorIfNotFound)
		{
			SPSO12Log.Verbose("SPSO12FolderManager.RemoveFolderShared() Entered", new Object[0]);
			SPSO12CallResultInformation result = new SPSO12CallResultInformation();
			try
			{
				SPSO12SharedFolderUtil.RemoveSharedOnFolder(sharedName, errorIfNotFound);
			}
			catch(SPSO12Exception e)
			{
				SPSO12Message message = new SPSO12Message(e);
				SPSO12Log.Error(message, "SPSO12FolderManager.RemoveFolderShared() SPSO12Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			catch(Exception e)
			{
				SPSO12Message message = new SPSO12Message(e, SPSO12MessageSeverity.Error);
				SPSO12Log.Error(message, "SPSO12FolderManager.RemoveFolderShared() Exception", new Object[0]);
				SPSO12Log.Log(message);
				result.AddMessage(message);
			}
			SPSO12Log.Verbose("SPSO12FolderManager.RemoveFolderShared() Exited", new Object[0]);
			return result;
		}
	}
}
