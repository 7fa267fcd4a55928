/*
 * A directory node in the recovery tree that keeps a list of the directory paths it stands for.
 * Either constructor seeds the list with the node's own path, whether the parent is a drive or
 * another directory.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.GIR.UIControl;
using Alvovio.GIR.MessageObjectProcessor;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    // Files & Folders Control will build a tree consisting of these nodes.
    public class RecoveryDirectoryNode : DirectoryNode
    {
        protected List<string> directoryList = new List<string>();

        public RecoveryDirectoryNode(RecoveryDriveNode parent, string path)
            : base(parent, path)
        {
            this.directoryList.Add(path);
        }

        public RecoveryDirectoryNode(RecoveryDirectoryNode parent, string path)
            : base(parent, path)
        {
            this.directoryList.Add(path);
        }

        public List<string> DirectoryList
        {
            get { return directoryList; }
        }
    }
}
