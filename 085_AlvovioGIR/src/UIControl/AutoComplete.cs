using System;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.UIControl.Properties;
using System.IO;

using Alvovio.GIR.UIControl;
using Alvovio.GIR.MessageObjectProcessor;
using System.Windows.Forms.Design;

namespace Alvovio.GIR.UIControl
{
	#region EventHandler
	[Serializable]
	internal sealed class RestoreFilesArgs : EventArgs
	{
		public FilterEngine FilterEngine;
		public ServerNode ServerNode;
		public RestoreOptions RestoreOptions;
	}
	#endregion

	#region UIControlUtil
	/// <summary>
	/// Common methods of UIControl Tool
	/// </summary>
	/// 
	public sealed class UIControlUtil
	{
		/// <summary>
		/// Private and Empty Constructor
		/// </summary>
		/// 
		private UIControlUtil()
		{
		}

		/// <summary>
		/// Validate UNC Path
		/// </summary>
		/// <param name="folderPath"></param>
		/// <returns></returns>
		public static bool IsValidUNCPath(string folderPath ,IntPtr winHandle)
		{			
			// Appending a backslash makes GetDirectoryName return the whole input, so
			// "\\srv\share" stays "\\srv\share" rather than being cut to "\\srv". It returns null
			// for a root or an empty path.
			string path = Path.GetDirectoryName(folderPath + "\\");			
			if(string.IsNullOrEmpty(path)) 
			{
				ErrBox.Show(String.Format(
					Resources.InvalidUNCLocation,folderPath));				
				return false;
			}
			else
			{
				// Searching from index 2 skips the leading "\\"; with no later separator the path
				// names only a server, as in "\\srv", and has no share.
				int index = path.IndexOf("\\",2);
				if(index == -1) 
				{
					ErrBox.Show(String.Format(
						Resources.InvalidUNCLocation,folderPath));					
					return false;
				} // end if
			}
			try
			{
				// A failure here is taken as "not reachable yet", not as an error, and it leads to
				// the connect-then-create path below.
				Directory.GetDirectories(path);
			}
			catch
			{
				// This connects to the share using the window handle. Only when that fails is the
				// path reported as missing.
				if(!Win32NativeManager.ConnectToRemoteLocation (
					winHandle,path))
				{					
					ErrBox.Show(new DirectoryNotFoundException());					
					return false;
				}

                //This code is to ensure that you get locked into a network drive when the path specified is valid.
                //Copy does not create a directory if the destination is a non existing directory on a valid network share.

                try
                {
                    // After a successful connect, a missing folder on a valid share is created
                    // here, and listing it again confirms access. Any exception from these calls
                    // ends in an error box and false.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }

                    Directory.GetDirectories(path);
                }
				catch(Exception ex)
				{
					ErrBox.Show(ex);
					return false;
				} // end catch
			} // end catch
			return true;
		} // end function
		public static bool IsValidDirectory(string path)
		{
			// Paths starting with "\\" skip all character checks here and always return true;
			// IsValidUNCPath is left to check them.
			if(!path.StartsWith("\\\\"))
			{
				// check for invalid path chars and existence of more than one "\\" 
				string invalidChars = new string(Path.GetInvalidPathChars() );
				// add more invalid file-name chars to the invalid characters
				invalidChars += @"*?<>+!@#$%^&~";

				// A local path is rejected if it has any listed character or if it has no
				// backslash, so "C:" fails while "C:\data" passes.
				if( path.IndexOfAny(invalidChars.ToCharArray()) >=0  ||
					path.IndexOf(@"\")<0)
				{
					return false;
				}
			}
			return true;
		}
	} // class UIControlUtil
	#endregion

	#region BaseTreeNode
	/// <summary>
	/// Base tree node of the path tree
	/// </summary> 	
	public abstract class BaseTreeNode : TreeNode 
	{	
		/// <summary> Parent tree node of this tree node </summary> 	
		protected TreeNode myParent = null;

		/// <summary> Display path of the tree node</summary> 
		protected string displayPath = string.Empty;
		
		/// <summary>
		/// Constructor building the tree node with the display path
		/// </summary> 
		public BaseTreeNode(string displayPath)
		{
			this.displayPath = displayPath;
			this.Text = this.displayPath;
			// Index 1 is the unchecked state. IsChecked treats only indices 2, 3, 5 and 6 as
			// checked.
			this.StateImageIndex = 1;
		} // end constructor

		/// <summary> Property returning or setting the displaypath </summary> 	
		public string DisplayPath
		{
			get { return displayPath;}
			set { displayPath = value;}
		} // end property

		/// <summary>
		/// Property returning the parent tree node of this tree node
		/// </summary> 
		public virtual TreeNode MyParent { get { return myParent;} }

		/// <summary>
		/// Property returning the state of the tree node(checked or not)
		/// </summary>
		public bool IsChecked
		{
			get
			{ 
				return StateImageIndex==2    // normal
					|| StateImageIndex==5 // normal temporary
					|| StateImageIndex==6 //children temporary
					|| StateImageIndex==3; //Temporarily disabled
			} // end get
		} // end property		
	} // end class BaseTreeViewTreeNode
	#endregion

	#region ServerNode
	/// <summary>
	/// Class for server node.Which firstly creates a empty node as placeholder. 
	/// </summary>	
	public abstract class ServerNode:BaseTreeNode 
	{		
		/// <summary>
		/// Constructor building the server node with server name 
		/// </summary>
		/// <param name="serverName">New server name</param>
		public ServerNode(string serverName):base(serverName)
		{			
			//create a placeholder
			myParent = null;
			//set machine icon base ,
			this.ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"\\machine");							
			this.SelectedImageIndex = this.ImageIndex;
			// This dummy child makes the node show an expand glyph before its real children are
			// loaded. Code that fills the node has to remove it first.
			Nodes.Add("@@placeholder@@");
		} // end constructor
	}
	#endregion

	#region DriveNode
	/// <summary>
	/// Class for drive node.Which firstly creates an empty node as placeholder.
	/// </summary>
	public class DriveNode:BaseTreeNode 
	{		
		/// <summary>
		/// Build the drive with the driver letter folder with the specified parent
		/// </summary>
		/// <param name="parent">Parent of the drive</param>
		/// <param name="driveLetter">New drive</param>
		public DriveNode(ServerNode parent,string driveLetter):base(driveLetter)
		{			
			//build up the path
			this.myParent = parent;
			// The display path is built on the parent's path, for example parent "\\srv" with "C"
			// gives "\\srv\C".
			this.DisplayPath = parent.DisplayPath + @"\" +driveLetter;
			//set image index of drive icon base
			this.ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"c:\");
			this.SelectedImageIndex = this.ImageIndex;
			//add an empty node as placeholder			
			Nodes.Add("@@placeholder@@");
		} // end constructor
	}
	#endregion
	
	#region DirectoryNode
	/// <summary>
	/// Class of directory treeview node.Which firstly creates a empty node as placeholder.
	/// </summary>
	public class DirectoryNode:BaseTreeNode 
	{
		/// <summary>The actual path the tree node</summary>
		protected string actualPath = string.Empty;

		/// <summary>
		/// Constructor building the path tree node with its drive parent and path
		/// </summary>
		/// <param name="parent">Drive parent of the tree node</param>
		/// <param name="path">Path of the folder of the tree node</param>
		public DirectoryNode(DriveNode parent,string path):base(Path.GetFileName(path))
		{			
			//set node properties
			SetNodeProperties(parent,path);
		} // end constructor

		/// <summary>
		/// Constructor building the path tree node with its path tree parent and path
		/// </summary>
		/// <param name="parent">Path tree parent of the tree node</param>
		/// <param name="path">Path of the folder of the tree node</param>
		public DirectoryNode(DirectoryNode parent,string path):
			base(Path.GetFileName(path))
		{			
			//set node properties
			SetNodeProperties(parent,path);
		} // end constructor

		/// <summary>
		/// Constructor building the path tree node with its path server parent and path
		/// </summary>
		/// <param name="parent">Path server parent of the tree node</param>
		/// <param name="path">Path of the folder of the tree node</param>
		public DirectoryNode(ServerNode parent,string path):
			base(Path.GetFileName(path))
		{			
			//set node properties
			SetNodeProperties(parent,path);
		} // end constructor

		/// <summary> Property returning or setting the actual path of the tree node </summary> 		
		public string ActualPath
		{
			get { return actualPath;}
			set { actualPath = value;}
		} // end property
		
		/// <summary>
		/// Method of setting the node's properties
		/// </summary>
		/// <param name="parent">New parent of the tree node</param>
		/// <param name="path">New path folder of the tree node</param>
		private void SetNodeProperties(BaseTreeNode parent,string path)
		{			
			//build the tree node
			this.actualPath = path;
			// The display path follows the tree chain, while actualPath keeps the real folder path
			// passed in. The two can differ, for instance "\\srv\C\data" against "C:\data".
			this.DisplayPath = parent.DisplayPath + @"\" + Path.GetFileName(path);			
			this.myParent = parent;
			// A fixed sample folder path is used so that every directory node gets the generic
			// folder icon.
			this.ImageIndex = SysImageList.Instance.ImgList.IconIndex(@"C:\folder\");
			this.SelectedImageIndex = this.ImageIndex;
			//add an empty tree node as a placeholder
			Nodes.Add("@@placeholder@@");
		} // end method
	}// end class
	#endregion
}
