/*
 * A drive node in the recovery tree, backed by one or more V2iFile images, starting with the one
 * passed in. Mount starts every image, waits on each in turn and reports the backup times that
 * failed. MountedPathList gives the paths of the images now mounted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    public sealed class RecoveryDriveNode : DriveNode
    {
        private List<V2iFile> v2iList = new List<V2iFile>();

        public RecoveryDriveNode(RecoveryServerNode parent, V2iFile v2i, string originalPath)
            : base(parent, originalPath)
        {
            this.v2iList.Add(v2i);
        }

        public List<string> MountedPathList
        {
            get
            {
                List<string> mountedPathList = new List<string>();
                foreach (V2iFile v2i in this.v2iList)
                {
                    if (v2i.Mounted && !string.IsNullOrEmpty(v2i.MountedPath))
                        mountedPathList.Add(v2i.MountedPath);
                }
                return mountedPathList;
            }
        }

        public List<V2iFile> V2iFileList
        {
            get { return v2iList; }
        }

        public MountError Mount()
        {
            MountError error = new MountError();
            foreach (V2iFile v2i in v2iList)
            {
                // Every mount is started before the first wait.
                v2i.Mount();
            }

            foreach (V2iFile v2i in v2iList)
            {
                // The message loop is pumped while waiting, so the UI keeps processing events.
                while (v2i.MountInProgress)
                    Application.DoEvents();

                if (!v2i.Mounted)
                {
                    error.FailedDates.Add(v2i.BackupTime.ToString());
                }
            }

            // No failures leaves Severity at Success; all failed gives Failed and some gives
            // Warning, so 1 failure out of 3 images is a Warning.
            if (error.FailedDates.Count > 0)
            {
                if (error.FailedDates.Count == this.v2iList.Count)
                {
                    error.Severity = MountError.ErrorSeverity.Failed;
                }
                else
                {
                    error.Severity = MountError.ErrorSeverity.Warning;
                }
            }

            return error;
        }
    }
}
