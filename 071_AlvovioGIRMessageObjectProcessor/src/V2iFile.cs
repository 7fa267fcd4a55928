using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using RPAM;
using Alvovio.GIR.MessageObjectProcessor.RunTimeException;
using Alvovio.GIR.GIRObjects;
using System.Collections;
namespace Alvovio.GIR.MessageObjectProcessor
{
	/// The V2iFile class allows us to mount and then dismount V2i images using the RecoveryPointMountDriver.
	/// In the mount method, the RecoveryPointMountDriver, Mount method is called with three specified parameters.
	/// 1) The path of the V2i image
	/// 2) The password for V2i files that are encrypted
	/// 3) The use of the call back mechanism to get the driver mounted path
	public sealed class V2iFile
	{
		private IV2iImageInfo imageInfo;
		private string mountedPath = string.Empty;
		private bool isMounted = false;
		/// <summary>
		/// While this event is signalled, a mount is in progress; the completion callback resets
		/// it.
		/// </summary>
		private ManualResetEvent mountingThreadEvent = new ManualResetEvent(false);
		private bool isImageHasBeenRead = false;
		private string password = String.Empty;
		private List<string> mountPointPathList = new List<string>();
		private bool isMountPointExist = false;
		private string serialNumber = string.Empty;
		private string volumeLabel = string.Empty;

		//SetsVolumeInformation using Win API
		[DllImport("kernel32.dll")]
		private static extern long GetVolumeInformation(string PathName, StringBuilder VolumeNameBuffer,
					UInt32 VolumeNameSize, ref UInt32 VolumeSerialNumber,
							ref UInt32 MaximumComponentLength, ref UInt32 FileSystemFlags,
							  StringBuilder FileSystemNameBuffer, UInt32 FileSystemNameSize);

		/// Based on the IV2iImageInfo object from the RPAM (object model) the following properties can be set.
		/// If IV2iProtectedHeaders.Mountpoint is empty it is assumed to be the entire VHD.  By providing the name of 
		/// the drive to be applied, the * will be replaced with the corresponding drive letter. 
		/// < param name="path">The path of the V2i file to be mounted.</param>
		public V2iFile(string path)
			: this(RecoveryPointAccessor.GetImageInfo(path))
		{ }

		public V2iFile(IV2iImageInfo image)
		{
			imageInfo = image;
			string mountPath = imageInfo.ProtectedHeaders.Mountpoint;
			if (string.IsNullOrEmpty(mountPath))
			{
				// The "*:\" placeholder means the image has no recorded mount point and gets the
				// next free drive letter.
				mountPath = @"*:\"; //this is to handle GZ 2.5 image so that V2I's are mounted on next available drive letters
			}
			mountPointPathList.Add(mountPath);
			// A three-character mount point such as "C:\" is a plain drive root, so only longer
			// paths count as a real mount point.
			isMountPointExist = mountPath.Length != 3;
			isMounted = false;
			isImageHasBeenRead = false;
			password = string.Empty;
		}

		public bool MountPointExist
		{
			get { return isMountPointExist; }
		}

		public string SerialNumber
		{
			get { return serialNumber; }
		}

		public List<string> MountPointPathList
		{
			get { return mountPointPathList; }
		}

		/// Lets the program know that the RecoveryPointMountDriver object has completed its job of mounting.
		public bool Mounted
		{
			get { return isMounted; }
		}

		/// Lets the program know that the RecoveryPointMountDriver object is in the process of mounting recovery points.
		public bool MountInProgress
		{
			// Checks the event without blocking.
			get { return mountingThreadEvent.WaitOne(0, false); }
		}

		/// Returns the path the recovery point is mounted to.
		public string MountedPath
		{
			get { return this.mountedPath; }
		}

		/// Returns the path of the V2i file.
		public string Name
		{
			get { return imageInfo.FilePath; }
		}

		/// This returns the name of the computer which created the recovery point.
		public string ComputerName
		{
			get { return imageInfo.ExposedHeaders.MachineName; }
		}

		/// Returns if the V2iFile is password protected
		/// <value>Yes if File is password protected</value>
		public bool PasswordProtectedImage
		{
			get
			{
				if (!this.isImageHasBeenRead)
				{
					Initialize();
				}

				return imageInfo.ExposedHeaders.Encryption != eIMAGE_ENCRYPTION.eIMAGE_ENCRYPTION_NONE;
			}
		}

		/// Returns the date and time the recovery point was created.
		/// <value>Datetime the recovery point was created.</value>
		public DateTime BackupTime
		{
			get
			{
				if (!this.isImageHasBeenRead)
				{
					Initialize();
				}

				return imageInfo.ProtectedHeaders.BackupDate.ToLocalTime();
			}
		}

		public string VolumeLabel
		{
			get
			{
				// Reading the label mounts the image if needed, because the label is only read on
				// a successful mount.
				if (string.IsNullOrEmpty(volumeLabel) && this.Mounted == false)
				{
					this.Mount();
					while (MountInProgress)
					{
						Application.DoEvents();
					}
				}
				return volumeLabel;
			}
		}

		public void Initialize()
		{
			if (this.imageInfo == null || this.imageInfo.ExposedHeaders == null || this.imageInfo.ProtectedHeaders == null)
			{
				return;
			}

			// Only refills the list when it has been emptied, as VerifyPassword does, so an
			// existing list is never duplicated.
			if (this.mountPointPathList.Count <= 0 && string.IsNullOrEmpty(imageInfo.ProtectedHeaders.Mountpoint) == false)
			{
				mountPointPathList.Add(imageInfo.ProtectedHeaders.Mountpoint);
				isMountPointExist = (imageInfo.ProtectedHeaders.Mountpoint.Length != 3);
			}

			isImageHasBeenRead = true;
		}

		/// Mount retrieves the system drive available from the operating system and uses it to mount the V2i file.
		/// <return>True if the recoveryPoint is successfully mounted.</return>
		public bool Mount()
		{
			if (Mounted) return true;
			string driveLetter = string.Empty;

			// A drive letter is only chosen on OS major version 6 or later; on older versions an
			// empty letter goes to the driver.
			if (Environment.OSVersion.Version.Major >= 6)
			{
				try
				{
					ArrayList availabledrives = Utilities.AvailableDrivesList; 
					driveLetter = (string)availabledrives[0];
				}
				catch (OutOfDrivesException oode)
				{
					// Rethrowing the exception this way resets its stack trace.
					throw oode;
				}
			}
			return this.Mount(driveLetter, password);
		}

		public bool Mount(string driveLetter)
		{
			if (Mounted) return true;
			return this.Mount(driveLetter, password);
		}

		/// Mount hands the V2i file to the RecoveryPointMountDriver and waits until the mount has completed.
		/// <param name="driveLetter">Path or drive to mount the V2i to</param>
		/// <param name="password">The password required in case the recovery point is password protected</param>
		/// <return>True if the recoveryPoint is successfully mounted.</return>
		public bool Mount(string driveLetter, string password)
		{
			if (Mounted) return true;
			// Clearing the event first means the Set below cannot be confused with a leftover
			// signal from an earlier mount.
			this.mountingThreadEvent.Reset();
			MountArgs mountArgs = new MountArgs();
			mountArgs.ImageFilename = imageInfo.FilePath;
			mountArgs.Password = password;
			mountArgs.MountThreadComplete = new MountThreadCompleteDelegate(MountCompleteCallback);
			mountArgs.Win2kDriveLetter = driveLetter;
			// Set before queueing, so the callback's Reset cannot come first and leave it set.
			this.mountingThreadEvent.Set();
			if (!ThreadPool.QueueUserWorkItem(new WaitCallback(RecoveryPointMountDriver.Instance.Mount), mountArgs))
			{
				this.mountingThreadEvent.Reset();
			}
			// Keeps the UI responsive while the pool thread mounts; the callback clears the event
			// when it finishes.
			while (this.MountInProgress)
			{
				Application.DoEvents();
			}

			return this.isMounted;
		}

		public bool VerifyPassword(string password)
		{
			if (String.IsNullOrEmpty(password))
			{
				// An empty password is rejected before any mount is tried.
				throw new NullReferenceException("Password cannot be null or empty");
			}

			bool status = false;
			try
			{
				// Mounts once to test the password; on success the password is registered and the
				// image headers are read again, since they may only be readable once decrypted.
				status = Mount(string.Empty, password);
				if (status)
				{
					RecoveryPointAccessor.Config.AddPassword(password);
					this.imageInfo = RecoveryPointAccessor.GetImageInfo(this.Name);
					this.mountPointPathList.Clear();
					this.Initialize();
				}
				// The image is always dismounted afterwards, whether or not the password was
				// correct.
				Dismount();
			}
			catch (Exception ex)
			{
				// Failures are logged and reported as false.
				DebugController.OutputDebugInfo("User supplied password Failed : " + ex.ToString());
			}
			return status;
		}

		public string GetExchangeInfoFilePath()
		{
			string backupInformationFolder = string.Empty;
			while (this.MountInProgress)
			{
				Application.DoEvents();
			}

			if (this.Mounted)
			{
				// Returns the file path, not the folder, despite the variable's name; an empty
				// string means the image is not mounted or the file is missing.
				string backupInformationFile = this.MountedPath + @"\Backup Information\ExchangeBackup.eif";
				if (SymbolicDirectory.Exists(backupInformationFile))
				{
					backupInformationFolder = backupInformationFile;
				}
			}
			return backupInformationFolder;
		}

		/// <summary>
		/// Returns SharePoint info file (inside Backup Information folder) if this mounted recovery point 
		/// has a SharePoint server information
		/// </summary>
		public string GetSharePointFilePath()
		{
			string backupInformationFolder = string.Empty;
			while (this.MountInProgress)
			{
				Application.DoEvents();
			}

			if (this.Mounted)
			{
				string backupInformationFile = this.MountedPath + @"\Backup Information\spsinfo.xml";
				if (SymbolicDirectory.Exists(backupInformationFile))
				{
					backupInformationFolder = backupInformationFile;
				}
			}
			return backupInformationFolder;
		}

		/// Dismount calls the RecoveryPointMountDriver object's Dismount method with the mounted path as a parameter.
		public void Dismount()
		{
			if (!this.isMounted) return;
			RecoveryPointMountDriver.Instance.Dismount(mountedPath);
			this.isMounted = false;
		}

		private void MountCompleteCallback(int result, string mountedPath)
		{
			if (result == 0)
			{
				this.isMounted = true;
				// The volume is read from the callback's path argument before the field is
				// updated.
				this.SetVolumeInformation(mountedPath, ref volumeLabel, ref serialNumber);
				this.mountedPath = mountedPath;
			}
			else
			{
				this.isMounted = false;
			}
			this.mountingThreadEvent.Reset();
		}

		private void SetVolumeInformation(string mountedPath, ref string volumeLabel, ref string volumeSerialNumber)
		{
			// The mounted path should end with a "\"
			if (!mountedPath.EndsWith(@"\")) mountedPath += @"\";

			uint serialNumber = 0;
			uint maxComponentLength = 0;
			StringBuilder volumeSB = new StringBuilder(256);

			uint flags = 0;
			StringBuilder systemSB = new StringBuilder(256);

			// All that is wanted is the volume information.  The VolumeSerialNumber, VolumeName
			// and the SystemName are all that is needed.  The SystemName is not being retrieved
			// here because of the delay in connecting to a network share.
			GetVolumeInformation(mountedPath,
									volumeSB, (uint)volumeSB.Capacity,
									ref serialNumber, ref maxComponentLength,
									ref flags, systemSB, (uint)systemSB.Capacity);

			volumeLabel = volumeSB.ToString();
			// The serial number is stored as a decimal string and compared as text with the stored
			// volume serials.
			volumeSerialNumber = serialNumber.ToString();
		}
	}
}
