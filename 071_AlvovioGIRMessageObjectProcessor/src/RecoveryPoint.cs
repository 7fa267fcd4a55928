using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor.RunTimeException;
using Alvovio.GIR.GIRObjects;


namespace Alvovio.GIR.MessageObjectProcessor
{
	/// This class has been created to allow for mounting and dismounting a recovery point.
	public sealed class RecoveryPoint
	{
		private List<V2iFile> v2iFileList = new List<V2iFile>();
		private DateTime backupTime = DateTime.Now;
		private string recoveryPointName = string.Empty;
		private ExchangeInfo exchangeInfoFile;
		private bool isDirty = false;
		private bool isSelected = false;
		private string backupInformationFolder = string.Empty;
		private SPSInfo sharePointServerInfo;
		private bool driveInfoUpdated = false;

		/// The constructor that takes the backup time and the name of the recovery point.
		public RecoveryPoint(DateTime dateTime, string recoveryPointName)
		{
			this.backupTime = dateTime;
			this.recoveryPointName = recoveryPointName;
			isDirty = false;
		}

		public bool IsSelected
		{
			get { return isSelected; }
			set { isSelected = value; }
		}

		/// Provides access to the backUpTime member variable.
		/// When using C# the property name is the same as the method name but with differnet case being used.
		public DateTime BackupTime
		{
			get { return backupTime; }
		}

		/// Provides access to the recoveryPointName member variable.
		public string RecoveryPointName
		{
			get { return recoveryPointName; }
		}

		/// Provides access to the v2iFileList member variable.
		public List<V2iFile> V2iFileList
		{
			get { return v2iFileList; }
		}

		/// Provides access to the isDirty member variable.
		public bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		/// Provides the BackupInformationFolder member variable..
		public string BackupInformationFolder
		{
			get { return backupInformationFolder; }
			set { backupInformationFolder = value; }
		}

		public ExchangeInfo ExchangeInformationFile
		{
			get
			{
				GetExchangeInfo();

				return exchangeInfoFile;
			}
		}

		public override string ToString()
		{
			return backupTime.ToString();
		}

		/// MountAll goes through V2iFiles and mounts their recovery point component parts.
		public bool MountAll()
		{
			foreach (V2iFile v2iFile in v2iFileList)
			{
				// Every image is started first and then waited on, so a failure is only reported
				// after all mounts have been requested.
				v2iFile.Mount();
			}

			foreach (V2iFile v2iFile in v2iFileList)
			{
				// Waits for each image's mount to finish while keeping the UI message loop
				// running; the first image that ends up unmounted makes the whole call return
				// false.
				while (v2iFile.MountInProgress)
				{
					Application.DoEvents();
				}

				if (!v2iFile.Mounted)
				{
					return false;
				}
			}

			return true;
		}

		public void UpdateDriveInfoUsingSerialNumbers()
		{
			// Runs once per instance; the flag is set before any work, so a call that throws is
			// not retried.
			if (driveInfoUpdated) return;
			driveInfoUpdated = true;
			// Without server details, each image falls back to its volume label as its only extra
			// mount point; reading VolumeLabel may mount the image.
			if(this.ExchangeInformationFile == null)
			{
				foreach (V2iFile v2iFile in v2iFileList)
				{
					v2iFile.MountPointPathList.Add(v2iFile.VolumeLabel);
				}
				return;
			}

			foreach (VolumeInfo volumeInfo in exchangeInfoFile._volumeList)
			{
				foreach (V2iFile v2iFile in v2iFileList)
				{
					// Images are matched to stored volumes by serial number, which is only filled
					// in once the image has been mounted.
					if (v2iFile.SerialNumber != volumeInfo._serialNumber)
						continue;


					foreach (MountPoint mountPoint in volumeInfo._mountPoints)
					{
						bool found = false;
						foreach (string path in v2iFile.MountPointPathList)
						{
							// An image that still carries the "*:\" placeholder never receives
							// mount points from the server details.
							if (mountPoint._path == path || path == "*:\\")
							{
								found = true;
								break;
							}
						}

						if (!found)
						{
							v2iFile.MountPointPathList.Add(mountPoint._path);
						}
					}
				}

			}
		}
		/// DismountAll dismounts every V2iFile of the recovery point.
		public void DismountAll()
		{
			foreach (V2iFile v2iFile in v2iFileList)
			{
				v2iFile.Dismount();
			}
			IsDirty = false;
		}

		/// MapPath maps a path of the backed up machine to the matching path inside the mounted recovery point.
		public string MapPath(string path)
		{
			// Longest-prefix match: for a path "D:\Data\x" with mount points "D:\" and "D:\Data",
			// "D:\Data" wins because 7 characters beat 2.
			int maxCharactersMatch = 0;
			string matchedPath = string.Empty;

			foreach (V2iFile v2iFile in v2iFileList)
			{
				foreach (string mountpoint in v2iFile.MountPointPathList)
				{
					string adjustedMountpoint = mountpoint.TrimEnd(new char[] {'\\'}); // Trim the training back slash if needed.
					// The prefix test ignores case, so "d:\data" matches the mount point
					// "D:\Data".
					if ((path.ToLower().StartsWith(adjustedMountpoint.ToLower()) && (path.Length == adjustedMountpoint.Length || adjustedMountpoint.EndsWith(":") || path[adjustedMountpoint.Length] == '\\' || path[adjustedMountpoint.Length] == ':')) || mountpoint == "*:\\")
					{
						if (maxCharactersMatch < adjustedMountpoint.Length)
						{
							// A "*:\" entry has length 2 after trimming, so it is only tried while
							// no real mount point longer than two characters has matched yet.
							if (mountpoint == "*:\\")
							{
								// The purpose of this code is to provide a path to the logfile under the backup information folder.
								if (!v2iFile.Mount()) continue;
								string pattern = "{0}\\{1}";
								string computedPath = string.Format(pattern, v2iFile.MountedPath.TrimEnd(new char[] { '\\' }), path.Substring(adjustedMountpoint.Length).TrimStart(new char[] { ':', '\\' }));
								// The placeholder result is returned at once, but only if that
								// folder exists on the mounted image; otherwise the search goes
								// on.
								if (SymbolicDirectory.Exists(computedPath))
								{
									matchedPath = computedPath;
									return computedPath;
								}
							}
							else
							{
								maxCharactersMatch = adjustedMountpoint.Length;
								matchedPath = v2iFile.MountedPath;
							}
						}
					}
				}
			}

			// Nothing matched, so there is no mounted location to build a path on.
			if(maxCharactersMatch == 0 && matchedPath == string.Empty)
			{
				throw new PathMappingException(path); // if matching is not possible for any mount point
			}
			string remainingPath = path.Substring(maxCharactersMatch);
			// Joins the mounted root and the rest of the path with exactly one backslash, e.g.
			// "F:\" plus ":\Data\x" gives "F:\Data\x".
			return matchedPath.TrimEnd(new char[] { '\\' }) + "\\" + remainingPath.TrimStart(new char[] { ':', '\\' });
		}

		public ExchangeInfo GetExchangeInfo()
		{
			// Cached after the first successful load; while the result is null, each call mounts
			// images again and retries.
			if(exchangeInfoFile != null)
			{
				return exchangeInfoFile;
			}

			// The first image that holds the Exchange information file is the one used.
			foreach(V2iFile v2iFile in v2iFileList)
			{
				if(exchangeInfoFile != null) break;
				if (v2iFile.Mount())
				{
					string exchangeInfoFilePath = v2iFile.GetExchangeInfoFilePath();
					if(!string.IsNullOrEmpty(exchangeInfoFilePath))
					{
						exchangeInfoFile = ExchangeInfoHelper.Load(exchangeInfoFilePath);
					}
				}
			}

			return exchangeInfoFile;
		}

		public SPSInfo GetSpsInfo()
		{
			if(sharePointServerInfo != null)
			{
				return sharePointServerInfo;
			}

			foreach(V2iFile v2iFile in v2iFileList)
			{
				if(sharePointServerInfo != null) break;
				if (v2iFile.Mount())
				{
					string sharePointFilePath = v2iFile.GetSharePointFilePath();
					if(!string.IsNullOrEmpty(sharePointFilePath))
					{
						sharePointServerInfo = SharePointInfoHelper.Load(sharePointFilePath);
						// The backup information folder is only set here, beside the SharePoint
						// file, and it always gets exactly one separating backslash.
						if (v2iFile.MountedPath.EndsWith("\\"))
						{
							this.backupInformationFolder = v2iFile.MountedPath + "Backup Information";
						}
						else
						{
							this.backupInformationFolder = v2iFile.MountedPath + "\\Backup Information";

						}
					}
				}
			}
			return sharePointServerInfo;
		}
	
	}

}
