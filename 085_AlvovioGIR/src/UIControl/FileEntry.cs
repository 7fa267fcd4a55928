/*
 * Defines an abstract grid row for a file, where an entry built with a parent is a version row
 * beneath that parent and one built without a parent is a top-level row. GetFileNameWithImage
 * paints the whole filename cell as a bitmap. A top-level row gets an expander icon and a check
 * box whose state it refreshes from the filter engine. A version row gets a radio icon, grayed
 * unless its parent's last stored check state is Checked. Both kinds then get a file-type icon and
 * the name, shortened to fit. CompareTo orders entries by Name, and FileEntryDescriptionProvider
 * makes every subclass expose FileEntry's property list to data binding.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Alvovio.GIR.UIControl
{
  /// <summary>
  /// The provider is inherited by every subclass, so binding code sees FileEntry's properties
  /// whatever the runtime type.
  /// </summary>
  [System.ComponentModel.TypeDescriptionProvider(typeof(FileEntryDescriptionProvider))]
  public abstract class FileEntry : IComparable
  {
    protected FileEntry parent;
    protected TreeState treeState;
    protected string fullName = string.Empty;
    protected RadioState radioState = RadioState.Unselected;
    protected TreeNodeCheckState stateImageIndex = TreeNodeCheckState.Unchecked;
    protected DateTime modifiedDate = DateTime.Now;
    protected DateTime createDate = DateTime.Now;
    protected DateTime accessDate = DateTime.Now;
    /// <summary>
    /// Both constructors reset size to 0, so this initializer value does not survive construction.
    /// </summary>
    protected long size = System.Int64.MinValue;

    public FileEntry()
    {
      // The constructors set size to 0 and the modified date to DateTime.MinValue, while the
      // create and access dates keep the DateTime.Now taken at construction.
      this.size = 0;
      this.modifiedDate = DateTime.MinValue;
    }

    /// <summary>
    /// Passing a non-null parent makes IsVersion true and switches GetFileNameWithImage to the
    /// version-row layout.
    /// </summary>
    public FileEntry(FileEntry parent, String fullname)
    {
      this.fullName = fullname;
      this.parent = parent;
      this.size = 0;
      this.modifiedDate = DateTime.MinValue;
    }

    public TreeState TreeState
    {
      get
      {
        return this.treeState;
      }
      set
      {
        this.treeState = value;
      }
    }

      public TreeNodeCheckState StateImageIndex
      {
          get
          {
              return stateImageIndex;
          }
          set
          {
              this.stateImageIndex = value;
          }
      }

    /// <summary>
    /// True exactly when a parent was supplied at construction.
    /// </summary>
    public bool IsVersion
    {
      get
      {
        return this.parent != null;
      }
    }

    public FileEntry Parent
    {
      get
      {
        return this.parent;
      }
    }

    public RadioState RadioButtonState
    {
      get
      {
        return this.radioState;
      }
      set
      {
        this.radioState = value;
      }
    }

    /// <summary>
    /// Derived from the last segment of fullName; subclasses may override it with a name from
    /// another source.
    /// </summary>
    public virtual string Name
    {
      get
      {
        // SymbolicPath splits on '\\' on every platform (Mono's Path does not on Unix).
        return Alvovio.GIR.MessageObjectProcessor.SymbolicPath.GetFileName(this.fullName);
      }
    }

    public virtual long Size
    {
      get
      {
        return this.size;
      }
    }

    public virtual DateTime LastModifiedDate
    {
      get
      {
        return this.modifiedDate;
      }
      set
      {
        this.modifiedDate = value;
      }
    }

      public virtual DateTime LastAccessedDate
      {
          get
          {
              return this.accessDate;
          }
          set
          {
              this.accessDate = value;
          }
      }

      public virtual DateTime CreateDate
      {
          get
          {
              return createDate;
          }
          set
          {
              createDate = value;
          }
      }

    public string FullName
    {
      get
      {
        return this.fullName;
      }
    }

    /// <summary>
    /// Returns the entry itself rather than a string, so binding this property yields the whole
    /// object.
    /// </summary>
    public FileEntry Filename
    {
      get
      {
        return this;
      }
    }

    /// <summary>
    /// The base entry has no versions and returns a new empty list on every call.
    /// </summary>
    public virtual List<FileEntry> GetVersions()
    {
      return new List<FileEntry>();
    }

    /// <summary>
    /// Removes one trailing character at a time until the text fits within columnWidth minus
    /// offset, then appends "...". For example, a 100 px column with offset 60 leaves 40 px, so a
    /// 55 px name is cut until under 40 px and then gets the ellipsis. A name that already fits
    /// comes back unchanged, and the loop stops at one character.
    /// </summary>
    private string FormatTextString(Graphics graphics, Font font, string name, int columnWidth, int offset)
    {
      string str = name;
      SizeF sizeF = graphics.MeasureString(str, font);
      while ((double)columnWidth - (double)offset - (double)sizeF.Width < 0.0)
      {
        if (str.Length <= 1)
          break;
        str = str.Remove(str.Length - 1);
        sizeF = graphics.MeasureString(str, font);
        if ((double)columnWidth - (double)offset - (double)sizeF.Width > 0.0)
        {
          str = str + "...";
          break;
        }
      }
      return str;
    }

    /// <summary>
    /// Draws onto a 20 px high bitmap as wide as the "Filename" column, and tracks in requiredWidth
    /// the width the untruncated name would need.
    /// </summary>
    public Image GetFileNameWithImage(bool isSelected, FilterEngine filterEngine, DataGridView dataGridView)
    {
      DataGridViewColumn dataGridViewColumn = dataGridView.Columns["Filename"];
      int requiredWidth = dataGridViewColumn.Width;
      Image image = new Bitmap(dataGridViewColumn.Width, 20);
      Graphics graphics = Graphics.FromImage(image);
      graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
      // Version rows are indented: radio at x=30, file icon at 50, text at 70.
      if (this.parent != null)
      {
        // The radio is drawn in color only while the parent is checked; otherwise the gray
        // variants show that the choice is inactive.
        if (this.parent.StateImageIndex == TreeNodeCheckState.Checked)
        {
          switch (this.radioState)
          {
            case RadioState.Selected:
              graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.RadioSelected, new Rectangle(30, 0, 16, 16));
              break;
            case RadioState.Unselected:
              graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.RadioUnselected, new Rectangle(30, 0, 16, 16));
              break;
          }
        }
        else
        {
          switch (this.radioState)
          {
            case RadioState.Selected:
              graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.GrayRadioSelected, new Rectangle(30, 0, 16, 16));
              break;
            case RadioState.Unselected:
              graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.GrayRadioUnselected, new Rectangle(30, 0, 16, 16));
              break;
          }
        }
        Icon icon = SysImageList.Instance.ImgList.Icon(SysImageList.Instance.ImgList.IconIndex(Path.GetFileName(this.Name)));
        if (icon != null)
          graphics.DrawIcon(icon, new Rectangle(50, 1, 16, 16));
        if (isSelected)
        {
          // Full name width plus the 70 px text offset plus 3 px margin; for example, a 120 px
          // name gives 193.
          requiredWidth = (int)graphics.MeasureString(this.Name, dataGridView.Font).Width + 73;
          graphics.DrawString(this.FormatTextString(graphics, dataGridView.Font, this.Name, dataGridViewColumn.Width, 70), dataGridView.Font
                  ,new SolidBrush(dataGridView.DefaultCellStyle.SelectionForeColor),70f, 3f);
        }
        else
        {
          requiredWidth = (int)graphics.MeasureString(this.Name, dataGridView.Font).Width + 73;
          graphics.DrawString(this.FormatTextString(graphics, dataGridView.Font, this.Name, dataGridViewColumn.Width, 70), dataGridView.Font, new SolidBrush(dataGridView.DefaultCellStyle.ForeColor), 70f, 3f);
        }
      }
      else
      {
        // Top-level rows use expander at x=0, check box at 20, file icon at 40 and text at 60.
        switch (this.treeState)
        {
          case TreeState.NoChildren:
            graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.Empty, new Rectangle(0, 2, 16, 16));
            break;
          case TreeState.Expanded:
            graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.TreeContract, new Rectangle(0, 2, 16, 16));
            break;
          case TreeState.NotExpanded:
            graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.TreeExpand, new Rectangle(0, 2, 16, 16));
            break;
        }
        // Stores the filter engine's state for this path, which version rows later read through
        // their parent when drawing their radio.
        this.StateImageIndex = filterEngine.GetItemState(this.FullName);
        switch (this.StateImageIndex)
        {
          case TreeNodeCheckState.Checked:
            graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.Checked, new Rectangle(20, 2, 16, 16));
            break;
          case TreeNodeCheckState.Unchecked:
          // Excluded items share the unchecked box image.
          case TreeNodeCheckState.Excluded:
            graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.Unchecked, new Rectangle(20, 2, 16, 16));
            break;
          case TreeNodeCheckState.PartialCheck:
            graphics.DrawIcon(Alvovio.GIR.UIControl.Properties.Resources.PartialCheck, new Rectangle(20, 2, 16, 16));
            break;
        }
        Icon icon = SysImageList.Instance.ImgList.Icon(SysImageList.Instance.ImgList.IconIndex(Path.GetFileName(this.Name)));
        if (icon != null)
          graphics.DrawIcon(icon, new Rectangle(40, 1, 16, 16));
        if (isSelected)
        {
            requiredWidth = (int)graphics.MeasureString(this.Name, dataGridView.Font).Width + 63;
            graphics.DrawString(this.FormatTextString(graphics, dataGridView.Font, this.Name, dataGridViewColumn.Width, 60), dataGridView.Font, new SolidBrush(dataGridView.DefaultCellStyle.SelectionForeColor), 60f, 3f);
        }
        else
        {
          requiredWidth = (int)graphics.MeasureString(this.Name, dataGridView.Font).Width + 63;
          graphics.DrawString(this.FormatTextString(graphics, dataGridView.Font, this.Name, dataGridViewColumn.Width, 60), dataGridView.Font, new SolidBrush(dataGridView.DefaultCellStyle.ForeColor), 60f, 3f);
        }
      }
      // When the untruncated name needs more room than the column, the drawing is copied into a
      // wider blank bitmap, so the returned width reports the needed width while the drawn text
      // stays truncated.
      if (requiredWidth > dataGridViewColumn.Width)
      {
        Image widenedImage = new Bitmap(requiredWidth, image.Height);
        System.Drawing.Graphics widenedGraphics = System.Drawing.Graphics.FromImage(widenedImage);
        widenedGraphics.DrawImage(image, new Point(0, 0));
        return widenedImage;
      }
      return image;
    }

    /// <summary>
    /// Any non-FileEntry argument, including null, throws; otherwise entries order by Name using
    /// string.CompareTo.
    /// </summary>
    public int CompareTo(object obj)
    {
      if (!(obj is FileEntry))
        throw new Exception("Invalid object type");
        FileEntry other = obj as FileEntry;
        return this.Name.CompareTo(other.Name);
    }
  }

  /// <summary>
  /// Describes every entry by FileEntry's properties. Mono's DataGridView reads a bound row's
  /// values from the row item's own property list at the index taken from the list's item type,
  /// so a subclass declaring overrides would show other properties.
  /// </summary>
  internal sealed class FileEntryDescriptionProvider : System.ComponentModel.TypeDescriptionProvider
  {
    /// <summary>
    /// Falls back to the default provider for object for everything not overridden here.
    /// </summary>
    public FileEntryDescriptionProvider()
      : base(System.ComponentModel.TypeDescriptor.GetProvider(typeof(object)))
    {
    }

    /// <summary>
    /// Ignores objectType and always describes FileEntry, so the property list and its order stay
    /// the same for every subclass.
    /// </summary>
    public override System.ComponentModel.ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
    {
      return base.GetTypeDescriptor(typeof(FileEntry), instance);
    }
  }
}
