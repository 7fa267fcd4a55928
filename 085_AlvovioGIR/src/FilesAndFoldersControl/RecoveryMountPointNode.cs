/*
 * A mount point folder under a recovery drive. Before mounting, it walks up to the server node and
 * scans the selected recovery points there for V2iFile images whose mount point paths end its
 * display path. Mount then starts those images, waits on each, and succeeds only if all of them
 * mount. The node shows the icon for "C:\" and adds its path once more to the inherited directory
 * list, after the base constructor has added it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    // Mount Point Folder's MountPoint is substring of Mounted RecoveryPoint's mountedpath
    // and Mount Point Folder's MounPoint is substring of Original RecoveryPoint's original path
    public class RecoveryMountPointNode : RecoveryDirectoryNode
    {
        /// <summary>
        /// This list is filled by EnumerateMountPoint and stays empty until Mount is first called.
        /// </summary>
        System.Collections.Generic.List<V2iFile> v2iList = new List<V2iFile>();

        private bool isEnumed;

        public RecoveryMountPointNode(RecoveryDriveNode parent, string path)
            : base(parent, path)
        {
            this.directoryList.Add(path);
            this.ImageIndex = SysImageList.Instance.ImgList.IconIndex("C:\\");
            this.SelectedImageIndex = this.ImageIndex;
        }

        public List<V2iFile> V2iFileList
        {
            get { return v2iList; }
        }

        public List<string> MountedPathList
        {
            get
            {
                // Unlike the drive node's list, this one does not filter out unmounted images or
                // empty paths.
                List<string> mountedPathList = new List<string>();
                foreach (V2iFile v2i in this.v2iList)
                {
                    mountedPathList.Add(v2i.MountedPath);
                }
                return mountedPathList;
            }
        }

        /// <summary>
        /// The mount point case is tested before the directory case because RecoveryMountPointNode
        /// derives from RecoveryDirectoryNode. A drive node's parent is taken as the server, and
        /// any other node gives null.
        /// </summary>
        private RecoveryServerNode GetRecoveryServerNode(TreeNode node)
        {
            if (node is RecoveryDriveNode)
            {
                RecoveryDriveNode recoveryDriveNode = node as RecoveryDriveNode;
                return recoveryDriveNode.MyParent as RecoveryServerNode;
            }
            else if (node is RecoveryMountPointNode)
            {
                RecoveryMountPointNode recoveryMountPointNode = node as RecoveryMountPointNode;
                return GetRecoveryServerNode(recoveryMountPointNode.MyParent);
            }
            else if (node is RecoveryDirectoryNode)
            {
                RecoveryDirectoryNode recoveryDirectoryNode = node as RecoveryDirectoryNode;
                return GetRecoveryServerNode(recoveryDirectoryNode.MyParent);
            }
            return null;
        }

        private void EnumerateMountPoint(RecoveryMountPointNode recoveryMountPointNode)
        {
            if (isEnumed)
            {
                return;
            }
            // The flag is set before the lookup, so enumeration runs at most once per node, even
            // when no server node is found.
            isEnumed = true;

            RecoveryServerNode rootRecoveryServerNode = GetRecoveryServerNode(recoveryMountPointNode);

            if (rootRecoveryServerNode == null)
            {
                return;
            }

            foreach (RecoveryPoint recoveryPoint in (List<RecoveryPoint>)rootRecoveryServerNode.NodeRecoveryPointFolder)
            {
                if (recoveryPoint.IsSelected)
                {
                    foreach (V2iFile v2i in recoveryPoint.V2iFileList)
                    {
                        if (v2i.MountPointExist)
                        {
                            foreach (string mountPoint in v2i.MountPointPathList)
                            {
                                // An image is added once for each of its mount points that the
                                // display path ends with.
                                if (recoveryMountPointNode.DisplayPath.EndsWith(mountPoint
                                    ))
                                {
                                    recoveryMountPointNode.V2iFileList.Add(v2i);
                                }
                            }
                        }
                    }
                }
            }
        }

        // return true if mount succeed
        public bool Mount()
        {
            EnumerateMountPoint(this);

            foreach (V2iFile v2i in v2iList)
            {
                v2i.Mount();
            }

            // all must succeed
            foreach (V2iFile v2i in v2iList)
            {
                // It returns false at the first image in list order that did not mount, without
                // waiting on later ones; an empty list gives true.
                while (v2i.MountInProgress)
                    Application.DoEvents();

                if (!v2i.Mounted)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
