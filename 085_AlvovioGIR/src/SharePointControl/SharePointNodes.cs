using System.Collections.Generic;
using Alvovio.ELNETEC.SharePoint;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.SharePointControl
{
    /// <summary>
    /// Called by the search with the results gathered so far; returns true to stop the search.
    /// </summary>
    internal delegate bool CheckForCancelDelegate(List<SharePointFileEntry> searchResult);
    internal delegate void UpdateSearchUIDelegate(List<SharePointFileEntry> threadResult);
    internal delegate void SearchCompleteDelegate();

    /// <summary>
    /// Tree root for the SharePoint farm backed up in one recovery point.
    /// </summary>
    public sealed class SharePointServerNode : ServerNode
    {
        private readonly RecoveryPoint recoveryPoint;

        public SharePointServerNode(RecoveryPoint recoveryPoint)
            : base(recoveryPoint.RecoveryPointName)
        {
            this.recoveryPoint = recoveryPoint;
        }

        public RecoveryPoint NodeRecoveryPoint
        {
            get { return recoveryPoint; }
        }
    }

    /// <summary>
    /// A web application of the farm; its children are the top folders of its content databases.
    /// </summary>
    public sealed class WebApplicationNode : BaseTreeNode
    {
        private readonly SPSWebApplication webApplication;
        private readonly SharePointVersion version;

        public WebApplicationNode(SharePointServerNode parent, SPSWebApplication webApplication, SharePointVersion version)
            : base(webApplication.Name)
        {
            this.myParent = parent;
            this.webApplication = webApplication;
            this.version = version;
            this.DisplayPath = parent.DisplayPath + @"\" + webApplication.Name;
            this.ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"c:\");
            this.SelectedImageIndex = this.ImageIndex;
            Nodes.Add("@@placeholder@@");
        }

        public SPSWebApplication WebApplication
        {
            get { return webApplication; }
        }

        public SharePointVersion SPVersion
        {
            get { return version; }
        }
    }

    /// <summary>
    /// A folder of a content database, read through the manager of that database.
    /// </summary>
    public sealed class SharePointFolderNode : BaseTreeNode
    {
        private readonly SharePointFolder folder;
        private readonly SharePointManager manager;

        public SharePointFolderNode(WebApplicationNode parent, SharePointFolder folder, SharePointManager manager)
            : this((BaseTreeNode)parent, folder, manager)
        {
        }

        public SharePointFolderNode(SharePointFolderNode parent, SharePointFolder folder)
            : this(parent, folder, parent.SharePointManager)
        {
        }

        private SharePointFolderNode(BaseTreeNode parent, SharePointFolder folder, SharePointManager manager)
            : base(folder.Name)
        {
            this.myParent = parent;
            this.folder = folder;
            this.manager = manager;
            this.DisplayPath = parent.DisplayPath + @"\" + folder.Name;
            this.ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"C:\folder\");
            this.SelectedImageIndex = this.ImageIndex;
            Nodes.Add("@@placeholder@@");
        }

        public SharePointManager SharePointManager
        {
            get { return manager; }
        }

        /// <summary>
        /// The folder's path as the content database names it.
        /// </summary>
        public object CurrentFolderPath
        {
            get { return folder.FolderPathHierarchy; }
        }
    }
}
