using System.Windows.Forms;

using ShimLibrary;

namespace Alvovio.GIR.ExchangeMailControl
{
    /// <summary>
    /// Tree node that represents a managed folder.
    /// </summary>
    internal sealed class FolderItem : TreeNode
    {
        /// <summary>
        /// Managed folder type.
        /// </summary>
        private ManagedFolder managedFolder;

        /// <summary>
        /// FolderItem Contructor.
        /// </summary>
        /// <param name="folder">Instance of ManagedFolder</param>
        public FolderItem(ManagedFolder folder)
            : base(folder.Name)
        {
            this.managedFolder = folder;
            // The same "Inbox" image key is used whether or not the node is selected, so every
            // folder node shows one icon.
            this.SelectedImageKey = "Inbox";
            this.ImageKey = "Inbox";
        }

        /// <summary>
        /// Represents the managed folder.
        /// </summary>
        public ManagedFolder Folder
        {
            get
            {
                return this.managedFolder;
            }
        }

        /// <summary>
        /// Gets the name of the folder.
        /// </summary>
        public string FolderName
        {
            get
            {
                // Goes through the stored folder, so it always matches the folder passed to the
                // constructor, even if the node Text is changed.
                return Folder.Name;
            }
        }
    }
}
