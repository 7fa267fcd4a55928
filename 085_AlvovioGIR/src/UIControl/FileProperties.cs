/*
 * Shows a modal properties dialog for one file entry or a group of entries, much like a shell
 * Properties window. Each DisplayDialog overload fills the labels and then calls ShowDialog. Type
 * names come from SHGetFileInfo, which reads them from the file name alone, so the file does not
 * have to exist on this machine. Sizes go through FormatSize and dates through FormatDateTime.
 * Each entry's FullName is split at its first backslash: the part before it is the server and the
 * rest gives the location.
 */
namespace Alvovio.GIR.UIControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Alvovio.GIR.MessageObjectProcessor;
    using Alvovio.UI.Controls;

    /// <summary>
    /// Class that displays the file properties
    /// </summary>
    public class FileProperties : Form
    {
        /// <summary>
        /// SHGetFileInfo flags
        /// </summary>
        [Flags]
        internal enum SHGFI : int
        {
            /// <summary>
            /// Values match the native SHGetFileInfo flags; GetFileType combines only
            /// SHGFI_TYPENAME and SHGFI_USEFILEATTRIBUTES.
            /// </summary>
            SHGFI_ICON              = 0x000000100,     // get icon 
            SHGFI_DISPLAYNAME       = 0x000000200,     // get display name 
            SHGFI_TYPENAME          = 0x000000400,     // get type name 
            SHGFI_ATTRIBUTES        = 0x000000800,     // get attributes 
            SHGFI_ICONLOCATION      = 0x000001000,     // get icon location 
            SHGFI_EXETYPE           = 0x000002000,     // return exe type 
            SHGFI_SYSICONINDEX      = 0x000004000,     // get system icon index 
            SHGFI_LINKOVERLAY       = 0x000008000,     // put a link overlay on icon 
            SHGFI_SELECTED          = 0x000010000,     // show icon in selected state 
            SHGFI_ATTR_SPECIFIED    = 0x000020000,     // get only specified attributes 
            /// <summary>
            /// This is zero, so it can't be detected in a combined value; a large icon is simply
            /// what is returned when SHGFI_SMALLICON is not set.
            /// </summary>
            SHGFI_LARGEICON         = 0x000000000,     // get large icon 
            SHGFI_SMALLICON         = 0x000000001,     // get small icon 
            SHGFI_OPENICON          = 0x000000002,     // get open icon 
            SHGFI_SHELLICONSIZE     = 0x000000004,     // get shell size icon 
            SHGFI_PIDL              = 0x000000008,     // pszPath is a pidl 
            SHGFI_USEFILEATTRIBUTES = 0x000000010,     // use passed dwFileAttribute 
            SHGFI_ADDOVERLAYS       = 0x000000020,     // apply the appropriate overlays 
            SHGFI_OVERLAYINDEX      = 0x000000040      // Get the index of the overlay in the upper 8 bits of the uiIcon  
        }

        /// <summary>
        /// SHFILEINFO struct for interop
        /// </summary>
        internal struct SHFILEINFO
        {
            /// <summary>
            /// Field order and types must match the native SHFILEINFO layout, because the struct is
            /// passed by reference and filled in place.
            /// </summary>
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// The fixed buffer sizes are part of the native layout: 260 characters for the display
            /// name (MAX_PATH) and 80 for the type name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// SHGetFileInfo interop
        /// </summary>
        /// <param name="pszPath">path</param>
        /// <param name="dwFileAttributes">file attributess</param>
        /// <param name="psfi">SHFILEINFO struct</param>
        /// <param name="cbFileInfo">size of the file</param>
        /// <param name="uFlags">file flags</param>
        /// <returns>IntPtr array</returns>
        [DllImport("shell32.dll", CharSet = CharSet.Ansi)]
        internal static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        /// <summary>
        /// Attribute for Normal File
        /// </summary>
        private const int FILE_ATTRIBUTE_NORMAL = 128;

        /// <summary>
        /// IContainer - reserved by VS designer component
        /// </summary>
        private IContainer components;

        /// <summary>
        /// TabControl UI Component
        /// </summary>
        private TabControl generalTabControl;

        /// <summary>
        /// generalTabPage UI Component
        /// </summary>
        private TabPage generalTabPage;

        /// <summary>
        /// MultipleTypes TextBox
        /// </summary>
        private TextBox multipleTypesTextBox;

        /// <summary>
        /// fileIconPictureBox
        /// </summary>
        private PictureBox fileIconPictureBox;

        /// <summary>
        /// separator1PictureBox
        /// </summary>
        private PictureBox separator1PictureBox;

        /// <summary>
        /// serverTitleLabel
        /// </summary>
        private Label serverTitleLabel;

        /// <summary>
        /// accessedTitleLabel
        /// </summary>
        private Label accessedTitleLabel;

        /// <summary>
        /// modifiedTitleLabel
        /// </summary>
        private Label modifiedTitleLabel;

        /// <summary>
        /// createdTitleLabel
        /// </summary>
        private Label createdTitleLabel;

        /// <summary>
        /// fileSizeLabel
        /// </summary>
        private Label fileSizeLabel;

        /// <summary>
        /// fileLocationLabel
        /// </summary>
        private Label fileLocationLabel;

        /// <summary>
        /// typeOfFileLabel
        /// </summary>
        private Label typeOfFileLabel;

        /// <summary>
        /// separator2PictureBox
        /// </summary>
        private PictureBox separator2PictureBox;

        /// <summary>
        /// separator3PictureBox
        /// </summary>
        private PictureBox separator3PictureBox;

        /// <summary>
        /// serverLabel
        /// </summary>
        private Label serverLabel;

        /// <summary>
        /// modifiedLabel
        /// </summary>
        private Label modifiedLabel;

        /// <summary>
        /// accessedLabel
        /// </summary>
        private Label accessedLabel;

        /// <summary>
        /// createdLabel
        /// </summary>
        private Label createdLabel;

        /// <summary>
        /// sizeLabel
        /// </summary>
        private Label sizeLabel;

        /// <summary>
        /// locationLabel
        /// </summary>
        private Label locationLabel;

        /// <summary>
        /// typeLabel
        /// </summary>
        private Label typeLabel;

        /// <summary>
        /// multipleTypesLabel
        /// </summary>
        private Label multipleTypesLabel;

        /// <summary>
        /// Ok Button
        /// </summary>
        private PelvetroButton okButton;

        /// <summary>
        /// Releases the unmanaged resources used by the component and optionally releases the 
        /// managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed
        /// and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on the explicit dispose path; the base call
            // still runs either way.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            
            // Base class Dispose
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent method. Sets up this control.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileProperties));
            this.generalTabControl = new TabControl();
            this.generalTabPage = new TabPage();
            this.multipleTypesLabel = new Label();
            this.serverLabel = new Label();
            this.modifiedLabel = new Label();
            this.accessedLabel = new Label();
            this.createdLabel = new Label();
            this.sizeLabel = new Label();
            this.locationLabel = new Label();
            this.typeLabel = new Label();
            this.separator2PictureBox = new PictureBox();
            this.separator3PictureBox = new PictureBox();
            this.separator1PictureBox = new PictureBox();
            this.serverTitleLabel = new Label();
            this.accessedTitleLabel = new Label();
            this.modifiedTitleLabel = new Label();
            this.createdTitleLabel = new Label();
            this.fileSizeLabel = new Label();
            this.fileLocationLabel = new Label();
            this.typeOfFileLabel = new Label();
            this.multipleTypesTextBox = new TextBox();
            this.fileIconPictureBox = new PictureBox();
            this.okButton = new PelvetroButton();
            this.generalTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((ISupportInitialize)(this.separator2PictureBox)).BeginInit();
            ((ISupportInitialize)(this.separator3PictureBox)).BeginInit();
            ((ISupportInitialize)(this.separator1PictureBox)).BeginInit();
            ((ISupportInitialize)(this.fileIconPictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // generalTabControl
            //
            resources.ApplyResources(this.generalTabControl, "generalTabControl");
            this.generalTabControl.Controls.Add(this.generalTabPage);
            this.generalTabControl.Name = "generalTabControl";
            this.generalTabControl.SelectedIndex = 0;
            //
            // generalTabPage
            //
            this.generalTabPage.BackColor = System.Drawing.Color.White;
            this.generalTabPage.Controls.Add(this.multipleTypesLabel);
            this.generalTabPage.Controls.Add(this.serverLabel);
            this.generalTabPage.Controls.Add(this.modifiedLabel);
            this.generalTabPage.Controls.Add(this.accessedLabel);
            this.generalTabPage.Controls.Add(this.createdLabel);
            this.generalTabPage.Controls.Add(this.sizeLabel);
            this.generalTabPage.Controls.Add(this.locationLabel);
            this.generalTabPage.Controls.Add(this.typeLabel);
            this.generalTabPage.Controls.Add(this.separator2PictureBox);
            this.generalTabPage.Controls.Add(this.separator3PictureBox);
            this.generalTabPage.Controls.Add(this.separator1PictureBox);
            this.generalTabPage.Controls.Add(this.serverTitleLabel);
            this.generalTabPage.Controls.Add(this.accessedTitleLabel);
            this.generalTabPage.Controls.Add(this.modifiedTitleLabel);
            this.generalTabPage.Controls.Add(this.createdTitleLabel);
            this.generalTabPage.Controls.Add(this.fileSizeLabel);
            this.generalTabPage.Controls.Add(this.fileLocationLabel);
            this.generalTabPage.Controls.Add(this.typeOfFileLabel);
            this.generalTabPage.Controls.Add(this.multipleTypesTextBox);
            this.generalTabPage.Controls.Add(this.fileIconPictureBox);
            resources.ApplyResources(this.generalTabPage, "generalTabPage");
            this.generalTabPage.Name = "generalTabPage";
            //
            // multipleTypesLabel
            //
            resources.ApplyResources(this.multipleTypesLabel, "multipleTypesLabel");
            this.multipleTypesLabel.Name = "multipleTypesLabel";
            //
            // serverLabel
            //
            resources.ApplyResources(this.serverLabel, "serverLabel");
            this.serverLabel.AutoEllipsis = true;
            this.serverLabel.Name = "serverLabel";
            //
            // modifiedLabel
            //
            resources.ApplyResources(this.modifiedLabel, "modifiedLabel");
            this.modifiedLabel.AutoEllipsis = true;
            this.modifiedLabel.Name = "modifiedLabel";
            //
            // accessedLabel
            //
            resources.ApplyResources(this.accessedLabel, "accessedLabel");
            this.accessedLabel.AutoEllipsis = true;
            this.accessedLabel.Name = "accessedLabel";
            //
            // createdLabel
            //
            resources.ApplyResources(this.createdLabel, "createdLabel");
            this.createdLabel.AutoEllipsis = true;
            this.createdLabel.Name = "createdLabel";
            //
            // sizeLabel
            //
            resources.ApplyResources(this.sizeLabel, "sizeLabel");
            this.sizeLabel.AutoEllipsis = true;
            this.sizeLabel.Name = "sizeLabel";
            //
            // locationLabel
            //
            resources.ApplyResources(this.locationLabel, "locationLabel");
            this.locationLabel.AutoEllipsis = true;
            this.locationLabel.Name = "locationLabel";
            //
            // typeLabel
            //
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.AutoEllipsis = true;
            this.typeLabel.Name = "typeLabel";
            //
            // separator2PictureBox
            //
            resources.ApplyResources(this.separator2PictureBox, "separator2PictureBox");
            this.separator2PictureBox.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.SeperatorBar;
            this.separator2PictureBox.Name = "separator2PictureBox";
            this.separator2PictureBox.TabStop = false;
            //
            // separator3PictureBox
            //
            resources.ApplyResources(this.separator3PictureBox, "separator3PictureBox");
            this.separator3PictureBox.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.SeperatorBar;
            this.separator3PictureBox.Name = "separator3PictureBox";
            this.separator3PictureBox.TabStop = false;
            //
            // separator1PictureBox
            //
            resources.ApplyResources(this.separator1PictureBox, "separator1PictureBox");
            this.separator1PictureBox.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.SeperatorBar;
            this.separator1PictureBox.Name = "separator1PictureBox";
            this.separator1PictureBox.TabStop = false;
            //
            // serverTitleLabel
            //
            resources.ApplyResources(this.serverTitleLabel, "serverTitleLabel");
            this.serverTitleLabel.Name = "serverTitleLabel";
            //
            // accessedTitleLabel
            //
            resources.ApplyResources(this.accessedTitleLabel, "accessedTitleLabel");
            this.accessedTitleLabel.Name = "accessedTitleLabel";
            //
            // modifiedTitleLabel
            //
            resources.ApplyResources(this.modifiedTitleLabel, "modifiedTitleLabel");
            this.modifiedTitleLabel.Name = "modifiedTitleLabel";
            //
            // createdTitleLabel
            //
            resources.ApplyResources(this.createdTitleLabel, "createdTitleLabel");
            this.createdTitleLabel.Name = "createdTitleLabel";
            //
            // fileSizeLabel
            //
            resources.ApplyResources(this.fileSizeLabel, "fileSizeLabel");
            this.fileSizeLabel.Name = "fileSizeLabel";
            //
            // fileLocationLabel
            //
            resources.ApplyResources(this.fileLocationLabel, "fileLocationLabel");
            this.fileLocationLabel.Name = "fileLocationLabel";
            //
            // typeOfFileLabel
            //
            resources.ApplyResources(this.typeOfFileLabel, "typeOfFileLabel");
            this.typeOfFileLabel.Name = "typeOfFileLabel";
            //
            // multipleTypesTextBox
            //
            resources.ApplyResources(this.multipleTypesTextBox, "multipleTypesTextBox");
            this.multipleTypesTextBox.Name = "multipleTypesTextBox";
            //
            // fileIconPictureBox
            //
            this.fileIconPictureBox.BackgroundImage = global::Alvovio.GIR.UIControl.Properties.Resources.MultipleTypes;
            resources.ApplyResources(this.fileIconPictureBox, "fileIconPictureBox");
            this.fileIconPictureBox.Name = "fileIconPictureBox";
            this.fileIconPictureBox.TabStop = false;
            //
            // okButton
            //
            this.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = false;
            //
            // FileProperties
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.generalTabControl);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.generalTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((ISupportInitialize)(this.separator2PictureBox)).EndInit();
            ((ISupportInitialize)(this.separator3PictureBox)).EndInit();
            ((ISupportInitialize)(this.separator1PictureBox)).EndInit();
            ((ISupportInitialize)(this.fileIconPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        
        /// <summary>
        /// FileProperties constructor
        /// </summary>
        public FileProperties()
        {
            // Must run before Localize, which writes to okButton, and okButton does not exist
            // until InitializeComponent creates it.
            this.InitializeComponent();
            this.Localize();
        }
        
        /// <summary>
        /// Localize the UI
        /// </summary>
        private void Localize()
        {
            // The button caption comes from the resource strings rather than from the designer
            // resources applied in InitializeComponent.
            this.okButton.Text = Properties.Resources.OKText;
        }
        
        /// <summary>
        /// Uses Win32 APIs to get the file type of the file
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>file type</returns>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        private string GetFileType(string path)
        {
            // Any exception is turned into an "ERROR: " text that ends up in the type label
            // instead of escaping the dialog.
            try
            {
                // A fresh struct leaves szTypeName null until the native call writes it.
                SHFILEINFO shinfo = new SHFILEINFO();

                //// get the type name from the passed file attributes
                uint flags = (uint)(SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_USEFILEATTRIBUTES);

                //// get the file attributes
                uint fileAttributes = (uint)FILE_ATTRIBUTE_NORMAL;

                // With SHGFI_USEFILEATTRIBUTES the shell takes the normal-file attribute as given
                // and derives the type from the name's extension without touching the disk; for
                // example, "report.pdf" gets whatever type name is registered for ".pdf". The
                // returned handle is ignored.
                SHGetFileInfo(
                    path,
                    fileAttributes,
                    ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                    flags);

                // If the call fills nothing, this is still null, and callers that test with
                // IsNullOrEmpty treat it as "no type".
                return shinfo.szTypeName;
            }
            catch (Exception exp)
            {
                return "ERROR: " + exp.Message;
            }
        }

        /// <summary>
        /// Converts bytes to KB, MB, GB
        /// </summary>
        /// <param name="lSize">file size</param>
        /// <returns>file size in KB, MB, GB</returns>
        private static string FormatSize(long lSize)
        {
            // Example: 1536 bytes is below 1,048,576, so newSize = 1536 / 1024 = 1 (integer
            // division truncates). The KB template gets "1" and the combined template gets "1,536"
            // as the exact byte count.
            string strFormattedSize = string.Empty;
            // A new NumberFormatInfo has culture-independent settings, so "n" always groups digits
            // with "," and ends in ".00". The Replace calls strip that suffix, while the
            // surrounding templates still use the current culture.
            NumberFormatInfo provider = new NumberFormatInfo();
            long newSize = 0;
            
            // Thresholds are powers of 1024. Any value below 1024 lands here, including negative
            // ones.
            if (lSize < (long)Math.Pow(1024, 1)) //// 1024 byte
            {
                // Zero is shown through the KB template as "0" rather than as a byte count.
                if (lSize == 0)
                {
                    strFormattedSize = string.Format(CultureInfo.CurrentCulture, Properties.Resources.SizeKB, "0");
                }
                else
                {                    
                    // Sizes from 1 to 1023 show only the byte count, with no combined
                    // unit-plus-bytes text. For example, 512 becomes "512" in the bytes template.
                    strFormattedSize = string.Format(
                        CultureInfo.CurrentCulture, 
                        Properties.Resources.SizeBytes,
                        lSize.ToString("n", provider).Replace(".00", string.Empty));
                }
            }
            else if (lSize < (long)Math.Pow(1024, 2)) //// 1024 x 1024 byte
            {
                // Truncates, so 2047 bytes shows as 1 KB, with the exact "2,047" added in the next
                // step.
                newSize = lSize / ((long)Math.Pow(1024, 1));
                
                strFormattedSize = string.Format(CultureInfo.CurrentCulture, Properties.Resources.SizeKB, newSize.ToString("n", provider).Replace(".00", string.Empty));
                // Wraps the unit text and the exact byte count into one string; the MB and GB
                // branches repeat this pattern.
                strFormattedSize = string.Format(CultureInfo.CurrentCulture, Properties.Resources.SizeFormatted, strFormattedSize, lSize.ToString("n", provider).Replace(".00", string.Empty));
            }
            else if (lSize < (long)Math.Pow(1024, 3)) //// 1024 x 1024 x 1024 byte
            {
                // Example: 5,242,880 bytes gives 5,242,880 / 1,048,576 = 5, shown as 5 MB next to
                // "5,242,880".
                newSize = lSize / ((long)Math.Pow(1024, 2));

                strFormattedSize = string.Format(
                    CultureInfo.CurrentCulture, 
                    Properties.Resources.SizeMB, 
                    newSize.ToString("n", provider).Replace(".00", string.Empty));
                    
                strFormattedSize = string.Format(
                    CultureInfo.CurrentCulture, 
                    Properties.Resources.SizeFormatted, 
                    strFormattedSize, 
                    lSize.ToString("n", provider).Replace(".00", string.Empty));
            }
            else
            {
                // GB is the largest unit, so anything from 1 GiB upward stays in GB. For example,
                // 2 TiB shows as 2,048 GB.
                newSize = lSize / ((long)Math.Pow(1024, 3));

                strFormattedSize = string.Format(
                    CultureInfo.CurrentCulture, 
                    Properties.Resources.SizeGB, 
                    newSize.ToString("n", provider).Replace(".00", string.Empty));

                strFormattedSize = string.Format(
                    CultureInfo.CurrentCulture, 
                    Properties.Resources.SizeFormatted, 
                    strFormattedSize, 
                    lSize.ToString("n", provider).Replace(".00", string.Empty));
            }
            
            return strFormattedSize;
        }

        /// <summary>
        /// Converts datetime to the correct culture
        /// </summary>
        /// <param name="suppliedDateTime">DateTime object</param>
        /// <returns>Formatted DateTime string</returns>
        private string FormatDateTime(DateTime suppliedDateTime)
        {
            // DateTime.MinValue acts as the marker for a date that isn't available and is replaced
            // by a resource text instead of being shown as a date.
            string formattedDateTime = suppliedDateTime.ToString(CultureInfo.CurrentCulture);

            if (suppliedDateTime.Equals(DateTime.MinValue))
            {
                formattedDateTime = Properties.Resources.DateTimeNotAvailable;
            }
            
            return formattedDateTime;
        }
        
        /// <summary>
        /// DisplayDialog method where entryList is supplied
        /// </summary>
        /// <param name="entryList">List of files</param>
        /// <returns>dialog result</returns>
        public DialogResult DisplayDialog(List<FileEntry> entryList)
        {
            // In the group view the count label replaces the name text box.
            this.multipleTypesLabel.Visible = true;
            this.multipleTypesTextBox.Visible = false;

            string fileNames = string.Empty;
            string fileType = string.Empty;
            bool multipleFileIcons = false;

            long totalSize = 0;
            
            foreach (FileEntry entry in entryList)
            {
                // Each name gets a trailing ", "; the final separator is trimmed after the loop.
                fileNames += SymbolicPath.GetFileName(entry.FullName) + ", ";

                // The type is looked up from the bare file name, so entries with the same
                // extension compare equal.
                string currentFileType = this.GetFileType(SymbolicPath.GetFileName(entry.FullName));

                // The first non-empty type becomes the reference. An entry whose lookup returns
                // null or empty is skipped as a reference, and any later type that differs marks
                // the group as mixed.
                if (string.IsNullOrEmpty(fileType))
                {
                    fileType = currentFileType;
                }
                else if (fileType != currentFileType)
                {
                    multipleFileIcons = true;
                }

                // Sizes are summed over all entries and formatted once, after the loop.
                totalSize += entry.Size;
            }
            
            // Removes every trailing space and comma, not just the last separator.
            fileNames = fileNames.TrimEnd(new char[] { ' ', ',' });
            this.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.FileProperties, fileNames);            
            // The count comes from the list itself, so duplicate entries are counted separately.
            this.multipleTypesLabel.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.FileCount, entryList.Count);
            
            // When types differ, the design-time MultipleTypes image stays in place. With an empty
            // list this branch is taken and entryList[0] throws, so callers must pass at least one
            // entry.
            if (!multipleFileIcons)
            {
                int indexIcon = IconImageList.Instance.ImgList.IconIndex(SymbolicPath.GetFileName(entryList[0].FullName));
                this.fileIconPictureBox.BackgroundImage = IconImageList.Instance.ImgList.Icon(indexIcon).ToBitmap();
            }

            // A shared type is fetched again from the first entry; mixed types get a fixed
            // resource text instead.
            if (!multipleFileIcons)
            {
                this.typeLabel.Text = this.GetFileType(SymbolicPath.GetFileName(entryList[0].FullName));
            }
            else
            {
                this.typeLabel.Text = Properties.Resources.MultipleFileTypes;
            }
            
            // Location and server come from the first entry only. If there is no backslash,
            // IndexOf returns -1, so +1 keeps the whole name. The directory part of what remains
            // has every ":\" collapsed to ":".
            string location = entryList[0].FullName.Substring(entryList[0].FullName.IndexOf('\\') + 1);
            this.locationLabel.Text = SymbolicPath.GetDirectoryName(location).Replace(@":\", ":");
            // totalSize is already a long, so the conversion leaves it unchanged.
            this.sizeLabel.Text = FormatSize(Convert.ToInt64(totalSize));
            
            // The date rows are hidden because one date can't stand for several files.
            this.createdTitleLabel.Visible = false;
            this.modifiedTitleLabel.Visible = false;
            this.accessedTitleLabel.Visible = false;
            
            this.createdLabel.Visible = false;
            this.modifiedLabel.Visible = false;
            this.accessedLabel.Visible = false;
            
            // The server row moves into the created row's slot to fill the gap left by the hidden
            // date rows.
            this.serverTitleLabel.Location = this.createdTitleLabel.Location;
            this.serverLabel.Location = this.createdLabel.Location;
            // Substring(0, -1) throws when FullName has no backslash, so each FullName is expected
            // to start with a server part.
            this.serverLabel.Text = entryList[0].FullName.Substring(0, entryList[0].FullName.IndexOf('\\')); 
            this.separator3PictureBox.Visible = false;

            // The dialog returns DialogResult.OK when okButton closes it, since that is the
            // button's DialogResult.
            return this.ShowDialog(this.ParentForm);
        }
        
        /// <summary>
        /// DisplayDialog method where entry is supplied
        /// </summary>
        /// <param name="entry">File entry</param>
        /// <returns>dialog result</returns>
        public DialogResult DisplayDialog(FileEntry entry)
        {
            // The single-entry view shows the file name in the text box and hides the count label;
            // a white background matches the tab page.
            this.multipleTypesLabel.Visible = false;
            this.multipleTypesTextBox.BackColor = Color.White;
            this.multipleTypesTextBox.Text = SymbolicPath.GetFileName(entry.FullName);
            // The window title reuses the text box value, so title and name always agree.
            this.Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.FileProperties, this.multipleTypesTextBox.Text);
            
            // The icon index is taken from the file name in the same way as in the group view.
            int indexIcon = IconImageList.Instance.ImgList.IconIndex(SymbolicPath.GetFileName(entry.FullName));
            this.fileIconPictureBox.BackgroundImage = IconImageList.Instance.ImgList.Icon(indexIcon).ToBitmap();
            
            // May show "ERROR: ..." or be empty if the type lookup fails.
            this.typeLabel.Text = this.GetFileType(SymbolicPath.GetFileName(entry.FullName));

            // As in the group view, everything after the first backslash is the path, and any ":\"
            // in its directory part becomes ":".
            string location = entry.FullName.Substring(entry.FullName.IndexOf('\\') + 1);
            this.locationLabel.Text = SymbolicPath.GetDirectoryName(location).Replace(@":\", ":");
            this.sizeLabel.Text = FormatSize(Convert.ToInt64(entry.Size));

            // Dates equal to DateTime.MinValue show the not-available text; the title labels stay
            // visible in this view.
            this.createdLabel.Text = this.FormatDateTime(entry.CreateDate);
            this.modifiedLabel.Text = this.FormatDateTime(entry.LastModifiedDate);
            this.accessedLabel.Text = this.FormatDateTime(entry.LastAccessedDate);
            // As in the group view, this throws if FullName has no backslash.
            this.serverLabel.Text = entry.FullName.Substring(0, entry.FullName.IndexOf('\\'));
            
            // Modal like the list overload. The date rows are never hidden here, so each instance
            // is meant for one call of either overload.
            return this.ShowDialog(this.ParentForm);
        }
    }
}
