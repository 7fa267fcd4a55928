using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.GIR.UIControl;
using Alvovio.ELNETEC.SharePoint;

namespace Alvovio.GIR.SharePointControl
{
  /// <summary>
  /// This class is wrapper class for the SharepointFile. It implements all property 
  /// and fileds from its parent FileEntry class, which are used commonly in the 
  /// MOCUI control. In simple terms this class acts as "adaptor" between the 
  /// MOCUI and SharepointFile class.
  /// </summary>
  public sealed class SharePointFileEntry : FileEntry
  {
    /// <summary>
    /// Holds the document-library file this entry reads its name, size and date from.
    /// </summary>
    private SharePointFile mSharePointFile;

    /// <summary>
    /// Entries are always top-level files: no parent, so IsVersion is false, and no tree children.
    /// </summary>
    public SharePointFileEntry(SharePointFile sharePointFile, string path)
      : base(null, path)
    {
      this.mSharePointFile = sharePointFile;
      // Name comes from the wrapped file, so mSharePointFile must be set before this line;
      // fullName becomes path plus backslash plus that name.
      this.fullName = path + "\\" + this.Name;
      TreeState = TreeState.NoChildren;
    }

    internal SharePointFile SPFile
    {
      get
      {
        return mSharePointFile;
      }
    }

    internal System.Drawing.Icon FileIcon
    {
      get
      {
        return SysImageList.Instance.ImgList.Icon(SysImageList.Instance.ImgList.IconIndex(Path.GetFileName(this.Name)));
      }
    }

    public override string Name
    {
      get
      {
        return this.mSharePointFile.Name;
      }
    }


    public override long Size
    {
      get
      {
        return this.mSharePointFile.Size;
      }
    }

    /// <summary>
    /// A failure reading the date is logged and reported as DateTime.MinValue so one bad file does
    /// not stop the grid from drawing.
    /// </summary>
    public override DateTime LastModifiedDate
    {
      get
      {
        DateTime lastModifiedDate = DateTime.MinValue;
        try
        {
          lastModifiedDate = this.mSharePointFile.ModificationDate;
        }
        catch (Exception e)
        {
          Alvovio.GIR.MessageObjectProcessor.DebugController.OutputDebugInfo(e.ToString());
        }
        return lastModifiedDate;
      }
    }
  }
}
