/*
 * Singleton that mounts and dismounts images through the RPAM MountContainer. Mount runs as a
 * thread-pool work item with a MountArgs state object. It catches exceptions from the mount itself
 * and still invokes the completion callback, so a caller waiting on that callback is released.
 * Dismount scans every currently mounted image, dismounts each whose mount point or symbolic link
 * matches, and turns any failure into a MountException.
 */
using System;
using System.Security.Permissions;
using Alvovio.GIR.GIRObjects;
using RPAM;

namespace Alvovio.GIR.MessageObjectProcessor
{
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public sealed class RecoveryPointMountDriver
	{
		private static readonly RecoveryPointMountDriver instance;

		// explicit static constructor to tell C# compiler
		// not to mark type as beforefieldinit
		static RecoveryPointMountDriver()
		{
			instance = new RecoveryPointMountDriver();
		}

		RecoveryPointMountDriver()
		{
		}

		public static RecoveryPointMountDriver Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Thread-pool entry: mounts MountArgs.ImageFilename and reports 0 and the mounted path, or
		/// 1 and an empty path, through MountArgs.MountThreadComplete.
		/// </summary>
		public void Mount(object state)
		{
			MountArgs mountArgs = (MountArgs)state;
			int result = 1;
			string mountedPath = string.Empty;
			try
			{
				RPAM.IMount mount = new RPAM.MountContainer().Mount(mountArgs.ImageFilename, mountArgs.Password, mountArgs.Win2kDriveLetter);
				mountedPath = mount.Mountpoint;
				result = 0;
				DebugController.OutputDebugInfo("Mount Image: " + mountArgs.ImageFilename + " at " + mountedPath);
			}
			catch (Exception e)
			{
				DebugController.OutputDebugInfo(e.ToString());
			}
			// This call sits outside the try, so a failed mount still reports 1 with an empty
			// path.
			mountArgs.MountThreadComplete(result, mountedPath);
		}

		public void Dismount(string volumeToDismount)
		{
			try
			{
				RPAM.MountContainer mountContainer = new RPAM.MountContainer();
				object mounts = mountContainer.MountedImages;
				foreach (object mount in (object[])mounts)
				{
					RPAM.IMount obj = mount as RPAM.IMount;
					// The comparison is exact and case-sensitive, and every matching mount is
					// dismounted, not just the first.
					if (obj.Mountpoint == volumeToDismount || obj.SymbolicLink == volumeToDismount)
					{
						obj.Dismount();
						DebugController.OutputDebugInfo("Dismount Volume/Link: " + volumeToDismount);
					}
				}
			}
			catch (Exception e)
			{
				DebugController.OutputDebugInfo(e.ToString());
				// The whole exception text, stack included, becomes the MountException message.
				throw new MountException(e.ToString());
			}
		}
	}
}
