using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Security.Permissions;
using RPAM;
using Alvovio.GIR.GIRObjects;

namespace Alvovio.GIR.MessageObjectProcessor
{
	public sealed class RecoveryPointAccessor
	{
		/// <summary>
		/// Shared configuration; GetRecoveryPoints replaces its storage locations whenever a
		/// location is passed.
		/// </summary>
		internal static RPAMConfiguration Config = new RPAMConfigurationClass();

		private RecoveryPointAccessor()
		{
		}

		public static ArrayList GetComputersFromStorageLocation(string location)
		{
			ArrayList computers = new ArrayList();
			
			IV2iImageInfo[] recPoints = GetRecoveryPoints(string.Empty, location);
			// A null result from the search yields an empty list, not null.
			if (recPoints == null) return computers;
			foreach (object recoveryPoint in recPoints)
			{
				IV2iImageInfo imageInfo = recoveryPoint as IV2iImageInfo;
				// Machine names are distinct and compared exactly as stored, so different case
				// gives separate entries.
				if (imageInfo != null && imageInfo.ExposedHeaders != null 
					&& 
					!string.IsNullOrEmpty(imageInfo.ExposedHeaders.MachineName) 
					&& !computers.Contains(imageInfo.ExposedHeaders.MachineName))
				{
					computers.Add(imageInfo.ExposedHeaders.MachineName);
				}
			}

			return computers;
		}

		public static IV2iImageInfo[] GetRecoveryPoints(string computer)
		{
			return GetRecoveryPoints(computer, string.Empty);
		}

		public static IV2iImageInfo[] GetRecoveryPoints(string computer, string location)
		{
			return GetRecoveryPoints(computer, location, null);
		}

		public static IV2iImageInfo[] GetRecoveryPoints(string computer, string location, PasswordCallBackDelegate passwordCallback)
		{
			return GetRecoveryPoints(computer, location, passwordCallback, eADDLOCATIONTYPE.eADDLOCATION_DONT_CACHE_RP | eADDLOCATIONTYPE.eADDLOCATION_CDS_OBJECT);
		}

		public static IV2iImageInfo[] GetRecoveryPoints(string computer, string location, PasswordCallBackDelegate passwordCallback, eADDLOCATIONTYPE locationType)
		{
			if (!string.IsNullOrEmpty(location))
			{
				// Clears the earlier locations so that only this one is searched.
				Config.StorageLocations = null;
				Config.AddLocationEx(location, locationType);
			}
			string endString = string.Empty;

			// GetImageInfo accepts empty filter which says 'match-all', but not null.
			object recoveryPoints = Config.GetImageInfo(
				computer, 
				endString, // File name (wildcards '*', '?' are accepted, also file name can be specified as 'DOS' or 'LFN')
				location,  // Location - makes no sense when we already configured the object	
				endString,                  // Managed by
				endString,                  // Managed by
				endString,                  // Managed by
				endString,                  // Managed by
				DateTime.MinValue,               // Lower limit for backup file creation time
				DateTime.MaxValue);              // Upper limit for backup file creation time
            // Callers get null when nothing could be read, and also when the password prompt is
            // cancelled.
            if (recoveryPoints == null) return null;
			//If there is a password callback specified, use it to prompt for a password...
			if (passwordCallback != null)
			{
				bool addedPassword = false;
				foreach (object recoveryPoint in (object[])recoveryPoints)
				{
					IV2iImageInfo imageInfo = recoveryPoint as IV2iImageInfo;
					// For a small location, only images directly inside that folder are checked;
					// the folder name is compared without regard to case.
					if ((locationType & eADDLOCATIONTYPE.eADDLOCATION_SMALL_LOCATION) == eADDLOCATIONTYPE.eADDLOCATION_SMALL_LOCATION
						&& !string.IsNullOrEmpty(location)
						&& !Path.GetDirectoryName(imageInfo.FilePath).ToLower().Equals(location.ToLower()))
							continue; // We don't need any under revamp methodology
					V2iFile v2iFile = new V2iFile(imageInfo);
					// Asks for a password only when the protected image cannot be mounted with the
					// passwords already known.
					if (v2iFile.PasswordProtectedImage && !v2iFile.Mount())
					{
						string password = passwordCallback(v2iFile);
						// An empty answer stops the whole search.
						if (string.IsNullOrEmpty(password))
						{
							//No valid password given...
							return null;
						}
						Config.AddPassword(password);
						addedPassword = true;
					}

					try
					{
						if (v2iFile.Mounted)
						{
							v2iFile.Dismount();
						}
					}
					catch (Exception mountException)
					{
						DebugController.OutputDebugInfo(mountException.ToString());
					}

				}
				// Headers read before the password was known may be incomplete, so the search is
				// run again.
				if (addedPassword)
				{
					//A password was given - get the recovery points again, this time
					//with the passwords..
					Config.AddLocationEx(location, locationType);
					recoveryPoints = Config.GetImageInfo(
					computer,
					endString, // File name (wildcards '*', '?' are accepted, also file name can be specified as 'DOS' or 'LFN')
					location,  // Location - makes no sense when we already configured the object	
					endString,                  // Managed by
					endString,                  // Managed by
					endString,                  // Managed by
					endString,                  // Managed by
					DateTime.MinValue,               // Lower limit for backup file creation time
					DateTime.MaxValue);              // Upper limit for backup file creation time
				}
			}

			ArrayList resultList = new ArrayList();

			foreach (object recoveryPoint in (object[])recoveryPoints)
			{
				// Entries that are not IV2iImageInfo are added as null.
				resultList.Add(recoveryPoint as IV2iImageInfo);
			}

			return (IV2iImageInfo[])resultList.ToArray(typeof(IV2iImageInfo));
		}

		public static IV2iImageInfo GetImageInfo(string filePath)
		{
			return GetImageInfo(filePath, null);
		}

		public static IV2iImageInfo GetImageInfo(string filePath, PasswordCallBackDelegate passwordCallback)
		{
			if (String.IsNullOrEmpty(filePath))
			{
				// The same exception type as VerifyPassword is used for a missing path.
				throw new NullReferenceException("File Path cannot be null or empty");
			}

			string fileName = Path.GetFileName(filePath);
			string directory = Path.GetDirectoryName(filePath);
			// Searches only the file's own folder, then keeps the entry whose image name equals
			// the file name exactly.
			object recoveryPoints = RecoveryPointAccessor.GetRecoveryPoints(string.Empty, directory, passwordCallback, eADDLOCATIONTYPE.eADDLOCATION_DONT_CACHE_RP | eADDLOCATIONTYPE.eADDLOCATION_SMALL_LOCATION | eADDLOCATIONTYPE.eADDLOCATION_CDS_OBJECT);

			IV2iImageInfo retValue = null;
			if (recoveryPoints == null) return retValue;
			foreach (object recoveryPoint in (object[])recoveryPoints)
			{
				retValue = recoveryPoint as RPAM.IV2iImageInfo;
				if (retValue != null && string.Equals(fileName, retValue.ImageName))
				{
					break;
				}
				// Cleared on each pass so that null is returned when no entry matches.
				retValue = null;
			}

			return retValue;
		}
	}
}
