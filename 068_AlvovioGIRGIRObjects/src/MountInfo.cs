/*
 * MountInfo pairs an image file with the path where it was mounted. MountArgs carries the image,
 * password and drive letter, plus the callback to run when mounting finishes.
 */
using System;

namespace Alvovio.GIR.GIRObjects {
	#region Mount Info
  public sealed class MountInfo : BaseEntity {
    #region Fields
    public string MountedPath = string.Empty;
    public string ImageFile = string.Empty;
    #endregion
  } //MountInfo 
	#endregion
	#region Mounthread Class
  public sealed class MountArgs : EventArgs {
    #region Fields
    public MountThreadCompleteDelegate MountThreadComplete;
    public string ImageFilename = string.Empty;
    public string Password = string.Empty;
    public string Win2kDriveLetter = string.Empty;
    #endregion
  } // Class MountArgs
	#endregion
} // Namespace Alvovio.GIR.GIRObjects
