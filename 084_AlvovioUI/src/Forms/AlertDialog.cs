/*
 * Shows a modal alert window with an icon chosen by severity, optional description and resolution
 * blocks, a help link and a collapsible tree of details, along with the static Show, ShowError,
 * ShowWarning, ShowInfo, ShowSuccess and ShowQuestion helpers. The full constructor stores the
 * caller's strings in the m-prefixed fields. LayoutForm then copies them into the labels, decides
 * which labels, links and buttons are visible, and sizes the window from the heights of the panels
 * that remain. The static helpers all go through DisplayAlertDialog, DisplayErrorDialog or
 * DisplayQuestionDialog, and DisplayErrorDialog turns an exception into a TreeNode through
 * populateTreeView to fill the details tree. The details toolbar and the Ctrl+C, Ctrl+S and Ctrl+P
 * keys rebuild one plain-text message in messageData through GetMessageData and send it to the
 * clipboard, a text file or a printer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms.VisualStyles;
using System.IO;
using Alvovio.UI;
using Alvovio.UI.Controls;
using static Alvovio.UI.Themes.Enterprise;
using AlertDialogFonts = Alvovio.UI.Themes.Enterprise.AlertDialog;

namespace Alvovio.UI.Forms
{
	public class AlertDialog : Alvovio.UI.Forms.BaseDialog
	{
        // Describes the severities the AlertDialog can display
        public enum SeverityLevel
        {
            /// <summary>
            /// LayoutForm picks one icon for each named value; any other number cast to this type
            /// leaves the icon hidden.
            /// </summary>
            Error = 0,
            Warning = 1,
            Information = 2,
            Success = 3
        }
        
        // Variables:
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
		private System.Windows.Forms.PictureBox pictureBoxIcon;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDescription;
		private System.Windows.Forms.Label labelDescriptionHeader;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.LinkLabel linkLabelMoreHelp1;
		private System.Windows.Forms.Panel panelParentSeparator;
		private System.Windows.Forms.Panel panelChildSeparator;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelResolution;
		private System.Windows.Forms.Label labelResolutionHeader;
		private System.Windows.Forms.Label labelResolution;
		private System.Windows.Forms.LinkLabel linkLabelMoreHelp2;
        private Alvovio.UI.Controls.PelvetroButton buttonDetails;
		private Alvovio.UI.Controls.PelvetroButton buttonOK;
		private System.Windows.Forms.Panel panelTreeViewParent;
		private System.Windows.Forms.TreeView treeViewDetails;
		/// <summary>
		/// LayoutForm reads this to choose the icon, so it must be set before LayoutForm runs.
		/// </summary>
		private SeverityLevel severity;
        private System.Windows.Forms.ToolStrip toolStripDetails;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Root of the details tree. LayoutForm shows the tree and the Details button only when
        /// this node has at least one child, and LocalizeDynamicText uses the same test when it
        /// aligns the buttons.
        /// </summary>
        private System.Windows.Forms.TreeNode details = null;
        /// <summary>
        /// Target of the help link, stored as the link data of whichever link label LayoutForm
        /// makes visible.
        /// </summary>
        private string moreHelpUrl = null;
        /// <summary>
        /// Window size minus ContentArea size, measured once in LayoutForm before any height is set
        /// there. It covers the caption, the borders and anything outside ContentArea, such as
        /// BaseButtonBar, and is added to panel heights to get a window height.
        /// </summary>
        private int nonContentAreaHeight, nonContentAreaWidth;
        /// <summary>
        /// Height the user last left the window at while details were shown, recorded by
        /// AlertDialog_ResizeEnd. Zero means no such resize has happened, so the next expansion
        /// uses DETAILS_DEFAULT_HEIGHT instead.
        /// </summary>
        private int showDetailsHeight = 0;

        /// <summary>
        /// Extra height in pixels given to the details panel when it is expanded before any resize
        /// has been remembered.
        /// </summary>
        private const Int32 DETAILS_DEFAULT_HEIGHT = 200;

        #region Localization strings

        /// <summary>
        /// Raw values passed to the constructor. LayoutForm copies them into the labels, while
        /// GetMessageData reads these fields, not the labels, when it builds the copied, saved or
        /// printed message.
        /// </summary>
        private String mDescriptionHeader                     = null;
        private String mDescription                           = null;
        private String mMoreHelpUrl                           = null;
        private String mResolutionHeader                      = null;
        private String mResolution                            = null;
        /// <summary>
        /// Null makes LocalizeDynamicText fall back to Application.ProductName for the window text.
        /// </summary>
        private String mTitle                                 = null;
        private System.ComponentModel.IContainer components;
        
        #endregion
        /// <summary>
        /// Text built by GetMessageData. It is only ever appended to, so every caller sets it to
        /// null first.
        /// </summary>
        private string messageData = null;
        private IDataObject obj;
        private StringReader myReader;

        /// <summary>
        /// Creates only the designer controls. The labels keep their designer placeholder text
        /// until LayoutForm runs, and only the full constructor calls LayoutForm. The controls
        /// passed below all get their texts from code in LayoutForm or LocalizeDynamicText.
        /// </summary>
        public AlertDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Exclude form controls from localization.
            ExcludeControlFromLocalization(labelDescription);
            ExcludeControlFromLocalization(labelDescriptionHeader);
            ExcludeControlFromLocalization(linkLabelMoreHelp2);
            ExcludeControlFromLocalization(labelResolution);
            ExcludeControlFromLocalization(labelResolutionHeader);
            ExcludeControlFromLocalization(buttonOK);
            ExcludeControlFromLocalization(buttonDetails);
		}

		/// <summary>
		/// Same as the next constructor with a null title, so the window text becomes
		/// Application.ProductName.
		/// </summary>
		public AlertDialog(AlertDialog.SeverityLevel severity, String descriptionHeader, String description, String moreHelpUrl, String resolutionHeader, String resolution, TreeNode details) : this(severity, null, descriptionHeader, description, moreHelpUrl, resolutionHeader, resolution, details)
		{
		}
		/// <summary>
		/// Stores the arguments and calls LayoutForm after layout resumes, so its visibility rules
		/// and height computation see every value. A null or empty string hides the matching label,
		/// and a null or childless details node hides the Details button.
		/// </summary>
		public AlertDialog(AlertDialog.SeverityLevel severity, String title, String descriptionHeader, String description, String moreHelpUrl, String resolutionHeader, String resolution, TreeNode details) : this()
		{
			
            // Begin layout
            this.SuspendLayout();
            
            // Set the severity first, because other methods require it:
            this.Severity = severity;
            this.mTitle = title;
            this.mDescriptionHeader = descriptionHeader;
            this.mDescription = description;
            this.mMoreHelpUrl = moreHelpUrl;
            this.mResolutionHeader = resolutionHeader;
            this.mResolution = resolution;
            // Only stored here; the tree view is filled from this node in LayoutForm.
            this.Details = details;
            // Draws OK as the default button, which matches the designer setting it as
            // AcceptButton.
            this.buttonOK.NotifyDefault(true);
            this.ResumeLayout(false);
            LayoutForm();
        }

        // Set up dynamic strings for localization.
        protected override void LocalizeDynamicText()
        {
            base.LocalizeDynamicText();

            // Ensure the dialog is always in front.
            base.BringToFront();

            // Set any specified window title and subtitle.
            if (mTitle == null)
            {
                this.Text = Application.ProductName;
            }
            else
            {
                this.Text = mTitle;
            }
                       
            buttonOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_HIDE_DETAILS_BUTTON");
            // The second assignment is the one that stays, so the Details button starts with the
            // show text, matching the details panel that LayoutForm leaves hidden.
            buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON");

            // Only the buttons that are shown go to ButtonAligner. The Details button is added
            // under the same child-count test LayoutForm uses to make it visible.
            ButtonAligner bAligner = new ButtonAligner();
            bAligner.AddControl(this.buttonOK);
            if (this.details != null && this.details.Nodes.Count > 0)
            {
                bAligner.AddControl(this.buttonDetails);
            }
            bAligner.Layout();            
        }

        public AlertDialog.SeverityLevel Severity
        {
            set
            {
                this.severity = value;
            }
            get
            {
                return this.severity;
            }
        }
        
        /// <summary>
        /// This property and the other text properties below read and write the labels directly.
        /// Setting them after construction does not rerun LayoutForm, so label visibility and
        /// window height stay as they were.
        /// </summary>
        public String DescriptionHeader
        {
       		get
       		{
       			return this.labelDescriptionHeader.Text;
       		}
       		set
       		{
       			this.labelDescriptionHeader.Text = value;
       		}
        }
        public String Description
        {
        	get
        	{
        		return this.labelDescription.Text;
        	}
        	set
        	{
        		this.labelDescription.Text = value;
        	}
        }
        /// <summary>
        /// Only LayoutForm attaches the URL to a link label, so a later change here reaches neither
        /// link.
        /// </summary>
        public String MoreHelpUrl
        {
        	get
        	{
        		return this.moreHelpUrl;
        	}
        	set
        	{
        		this.moreHelpUrl = value;
        	}
        }
        public String ResolutionHeader
        {
       		get
       		{
       			return this.labelResolutionHeader.Text;
       		}
       		set
       		{
       			this.labelResolutionHeader.Text = value;
       		}
        }
        public String Resolution
        {
        	get
        	{
        		return this.labelResolution.Text;
        	}
        	set
        	{
        		this.labelResolution.Text = value;
        	}
        }
        /// <summary>
        /// Setting this after construction does not add the node to the tree view; only LayoutForm
        /// does that.
        /// </summary>
        public TreeNode Details
        {
        	get
        	{
        		return this.details;
        	}
        	set
        	{
        		this.details = value;
        	}
        }
        /// <summary>
        /// Toggles the details panel and resizes the window to fit it. MinimumSize is cleared first
        /// because the window may need to get shorter. At the end it is set to the new size, so the
        /// user cannot shrink the window below the current mode. Example with a non-content height
        /// of 80 and the designer heights 85, 2 and 77: collapsing gives 80+85+2+77 = 244, and a
        /// first expansion gives 244+200 = 444.
        /// </summary>
        private void buttonDetails_Click(object sender, System.EventArgs e)
        {            
            this.MinimumSize = new Size(0,0);            
            this.panelTreeViewParent.Visible = !this.panelTreeViewParent.Visible;
            if (panelTreeViewParent.Visible)
            {
                buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_HIDE_DETAILS_BUTTON");
                // Zero means the user has not resized the window while details were shown, so the
                // default height is used. Otherwise the remembered height is restored.
                if (showDetailsHeight == 0)
                {
                    this.Height = nonContentAreaHeight
                        + tableLayoutPanelTop.Height
                        + this.panelParentSeparator.Height
                        + tableLayoutPanelResolution.Height
                        + DETAILS_DEFAULT_HEIGHT;
                }
                else
                {
                    this.Height = showDetailsHeight;
                }
            }
            else
            {
                buttonDetails.Text = Resources.StringTable.GetString("ALERT_DIALOG_SHOW_DETAILS_BUTTON");
                this.Height = nonContentAreaHeight
                    + tableLayoutPanelTop.Height
                    + this.panelParentSeparator.Height
                    + tableLayoutPanelResolution.Height;
            }                                    
            this.MinimumSize = new Size(this.Width, this.Height);
        }

        /// <summary>
        /// Records the height only while details are shown, so resizing the collapsed window leaves
        /// the expanded height as it was.
        /// </summary>
        private void AlertDialog_ResizeEnd(object sender, System.EventArgs e)
        {
            if (this.panelTreeViewParent.Visible)
            {
                showDetailsHeight = this.Height;
            }    
        }

        /// <summary>
        /// LinkData holds the URL that LayoutForm attached with Links.Add. Any exception from
        /// starting it is caught and dropped, so a link that cannot be opened leaves the dialog as
        /// it is, with no message.
        /// </summary>
        private void linkLabelMoreHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = e.Link.LinkData.ToString();
            
            try 
            {
                System.Diagnostics.Process.Start(url);
            } 
            catch 
            {
            }
        }

        /// <summary>
        /// The designer gives buttonOK the DialogResult Cancel, so ShowDialog returns Cancel after
        /// this close. The static helpers that return a result report OK anyway.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles KeyDown for both the tree view and the form. KeyData must match the whole key
        /// combination, so Ctrl+Shift+C, for example, does nothing. Each shortcut rebuilds the
        /// message from scratch.
        /// </summary>
        private void treeViewDetails_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.C | Keys.Control))
            {
                CopyMessage();
                return;
            }

            if (e.KeyData == (Keys.S | Keys.Control))
            {
                SaveMessage();
                return;
            }

            if (e.KeyData == (Keys.P | Keys.Control))
            {
                PrintMessage();
                return;
            }
        }
        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            CopyMessage();
        }
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            SaveMessage();
        }
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            PrintMessage();
        }

        /// <summary>
        /// Draws the whole message in one call, in 10-point Arial, wrapped inside the page margins.
        /// HasMorePages is left false, so the print job ends after this page.
        /// </summary>
        protected void docToPrint_PrintPage(object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.DrawString(messageData, new Font("Arial", 10f, FontStyle.Regular), Brushes.Black, ev.MarginBounds);
        }

        // Lay out the form components according to the alert template for its severity:
        private void LayoutForm()
        {
            // MinimumSize is cleared here before the height changes below and is set to the final
            // size at the end, the same pattern buttonDetails_Click follows.
            this.SuspendLayout();

            this.MinimumSize = new Size(0,0);
            
            // The property setters copy the stored arguments into the labels. Every visibility
            // test below reads the labels, so this step has to come first.
            this.DescriptionHeader = this.mDescriptionHeader;
            this.Description = this.mDescription;
            this.MoreHelpUrl = this.mMoreHelpUrl;
            this.ResolutionHeader = this.mResolutionHeader;
            this.Resolution = this.mResolution;

            this.labelDescriptionHeader.Font = AlertDialogFonts.HeaderFont;
            this.labelDescription.Font = AlertDialogFonts.TextFont;
            this.labelResolutionHeader.Font = AlertDialogFonts.HeaderFont;
            this.labelResolution.Font = AlertDialogFonts.TextFont;
            this.linkLabelMoreHelp1.Font = AlertDialogFonts.TextFont;
            this.linkLabelMoreHelp2.Font = AlertDialogFonts.TextFont;
            this.treeViewDetails.Font = AlertDialogFonts.TextFont;

            // Set Toolbar strings
            btnCopy.Text = Resources.StringTable.GetString("ALERT_DIALOG_COPY_BTN_TEXT");
            btnCopy.ToolTipText = Resources.StringTable.GetString("ALERT_DIALOG_COPY_TOOLTIP_TEXT");
            btnPrint.Text = Resources.StringTable.GetString("ALERT_DIALOG_PRINT_BTN_TEXT");
            btnPrint.ToolTipText = Resources.StringTable.GetString("ALERT_DIALOG_PRINT_TOOLTIP_TEXT");
            btnSave.Text = Resources.StringTable.GetString("ALERT_DIALOG_SAVE_BTN_TEXT");
            btnSave.ToolTipText = Resources.StringTable.GetString("ALERT_DIALOG_SAVE_TOOLTIP_TEXT");

            // Measured before any height is set in this method; every window height computed later
            // is this value plus the heights of the visible panels.
            this.nonContentAreaHeight = this.Size.Height - this.ContentArea.Height;
            this.nonContentAreaWidth = this.Size.Width - this.ContentArea.Width;
            
            //Size icon
            this.pictureBoxIcon.Visible = true;
            switch (severity)
            {
                case SeverityLevel.Error:
                    this.pictureBoxIcon.Image = global::Alvovio.UI.Properties.Resources.status_bad_32; 
                    break;
                case SeverityLevel.Warning:
                    this.pictureBoxIcon.Image = global::Alvovio.UI.Properties.Resources.status_problem_32; 
                    break;
                case SeverityLevel.Information:
                    this.pictureBoxIcon.Image = global::Alvovio.UI.Properties.Resources.icon_Information_32; 
                    break;
                case SeverityLevel.Success:
                    this.pictureBoxIcon.Image = global::Alvovio.UI.Properties.Resources.status_good_32; 
                    break;
                // Reached only for values outside the four named severities.
                default:
                    this.pictureBoxIcon.Visible = false;
                    break;
            }

            //Determine how many panels are to be visible
            if (this.labelDescriptionHeader.Text != null && this.labelDescriptionHeader.Text.Length > 0) 
            {
                // Each label is shown only when its text is non-null and non-empty.
                this.labelDescriptionHeader.Visible = true;
            } 
            else 
            {
                this.labelDescriptionHeader.Visible = false;
            }

            if (this.labelDescription.Text != null && this.labelDescription.Text.Length > 0)
            {
                this.labelDescription.Visible = true;
            } 
            else 
            {
                this.labelDescription.Visible = false;
            }
            
            // The separator line shows only when the resolution block has a header or text, so a
            // description with no resolution stands alone.
            this.panelParentSeparator.Visible = false;
            if (this.labelResolutionHeader.Text != null && this.labelResolutionHeader.Text.Length > 0)
            {
                this.labelResolutionHeader.Visible = true;
                this.panelParentSeparator.Visible = true;
            } 
            else 
            {
                this.labelResolutionHeader.Visible = false;
            }
            
            if (this.labelResolution.Text != null && this.labelResolution.Text.Length > 0)
            {
                this.labelResolution.Visible = true;
                this.panelParentSeparator.Visible = true;
            } 
            else 
            {
                this.labelResolution.Visible = false;
            }
            
            // Both links start hidden. With a URL, the link goes under the resolution block if
            // that block has any text, otherwise under the description if that has any text; if
            // neither has text, no link is shown even though a URL was given. Links.Add makes the
            // whole label text clickable and stores the URL as its LinkData.
            this.linkLabelMoreHelp1.Visible = false;
            this.linkLabelMoreHelp2.Visible = false;
            if (this.moreHelpUrl != null && this.moreHelpUrl.Length > 0)
            {
                if ((this.ResolutionHeader != null && this.ResolutionHeader.Length > 0) || (this.Resolution != null && this.Resolution.Length > 0))
                {
                    this.linkLabelMoreHelp2.Links.Add(0, linkLabelMoreHelp2.Text.Length, this.moreHelpUrl);
                    this.linkLabelMoreHelp2.Visible = true;
                }
                else if((this.DescriptionHeader != null && this.DescriptionHeader.Length > 0) || (this.Description != null && this.Description.Length > 0))
                {
                    this.linkLabelMoreHelp1.Links.Add(0, linkLabelMoreHelp1.Text.Length, this.moreHelpUrl);
                    this.linkLabelMoreHelp1.Visible = true;
                }
            }
            // The root node's own text is replaced with the localized heading. The tree is then
            // fully expanded and scrolled so that the root is in view.
            if (this.details != null && this.details.Nodes.Count > 0)
            {   
                this.details.Text = Resources.StringTable.GetString("ALERT_DIALOG_DETAILS");
                this.treeViewDetails.Nodes.Add(this.details);
                this.treeViewDetails.ExpandAll();
                if (!this.details.IsVisible)
                {
                    this.details.EnsureVisible();
                }
                this.buttonDetails.Visible = true;
            } 
            else 
            {
                // With the Details button hidden, OK moves into its slot. With the designer
                // values, 359 + 75 − 75 = 359, so OK's x moves from 278 to 359 and its y stays the
                // same.
                this.buttonDetails.Visible = false;                
                Point newLocation = new Point(this.buttonDetails.Right - this.buttonOK.Width, this.buttonOK.Location.Y);
                this.buttonOK.Location = newLocation;
            }
            
            // Details always start collapsed; only buttonDetails_Click expands them.
            this.panelTreeViewParent.Visible = false;
            
            // The height covers only the blocks that have content. With any resolution text it is
            // the non-content height plus the top, separator and resolution panel heights;
            // otherwise it is the non-content height plus the top panel.
            if ((this.labelResolutionHeader.Text != null && this.labelResolutionHeader.Text.Length > 0) || (this.labelResolution.Text != null && this.labelResolution.Text.Length > 0))
            {
                this.Height = nonContentAreaHeight
                    + tableLayoutPanelTop.Height
                    + this.panelParentSeparator.Height
                    + tableLayoutPanelResolution.Height;
            } 
            else
            {
                this.Height = nonContentAreaHeight
                    + tableLayoutPanelTop.Height;
            }
            
            this.MinimumSize = new Size(this.Width, this.Height);
            buttonOK.Select();
            this.ResumeLayout(false);

            return;
        }

        /// <summary>
        /// Appends this node's text, a line break and four spaces, then walks the children
        /// depth-first. A leaf child gets four more spaces in front, unless its parent's text is
        /// exactly "Details". Example: a root "Details" with a child "Message" that has one leaf
        /// "Boom" gives "Details\r\n    Message\r\n        Boom\r\n    ". The recursion goes as
        /// deep as the tree.
        /// </summary>
        private void DisplayChildNodeText(TreeNode treeNode)
        {
            this.messageData += treeNode.Text + "\r\n    ";

            foreach (TreeNode node in treeNode.Nodes)
            {
                if (node.Nodes.Count == 0 && node.Parent.Text != "Details")
                {
                    this.messageData += "    ";
                }
                DisplayChildNodeText(node);
            }
        }

        /// <summary>
        /// Builds the plain-text message by appending to messageData, so the caller must reset it
        /// first. A description block is written only when both its header and its text are
        /// non-empty, and the same rule holds for the resolution block. Each block is the header, a
        /// line of four spaces, the text and a blank line. The tree's top-level nodes follow in
        /// order, then one final line break, so with nothing else the result is just "\r\n".
        /// </summary>
        private void GetMessageData(TreeView treeView)
        {
            if(this.mDescriptionHeader != null && this.mDescription != null && this.mDescriptionHeader.Length > 0 && this.mDescription.Length > 0)
            {
                this.messageData += this.mDescriptionHeader + "\r\n";
                this.messageData += "    " + "\r\n";
                this.messageData += this.mDescription + "\r\n" + "\r\n";
            }
            if(this.mResolutionHeader != null && this.mResolution != null && this.mResolutionHeader.Length > 0 && this.mResolution.Length > 0)
            {
                this.messageData += this.mResolutionHeader + "\r\n";
                this.messageData += "    " + "\r\n";
                this.messageData += this.mResolution + "\r\n" + "\r\n";
            }
            
            TreeNodeCollection nodes = treeView.Nodes;
            foreach (TreeNode node in nodes)
            {
                DisplayChildNodeText(node);
            }
            this.messageData += "\r\n";
        }
        /// <summary>
        /// The autoConvert flag lets other programs read the text in compatible text formats.
        /// Passing true to SetDataObject keeps the data on the clipboard after the application
        /// exits. A second, information-level AlertDialog then confirms the copy.
        /// </summary>
        private void CopyMessage()
        {
            this.obj = new DataObject();
            this.messageData = null;
            GetMessageData(this.treeViewDetails);

            this.obj.SetData(DataFormats.Text, true, messageData);
            //copy to clipboard
            Clipboard.SetDataObject(this.obj, true);
            Show(Resources.StringTable.GetString("ALERT_DIALOG_COPY_SUCCESS"), Resources.StringTable.GetString("ALERT_DIALOG_COPY_SUCCESS_HDR"));
        }
        /// <summary>
        /// The message is built before the file dialog opens. The text filter is listed first and
        /// selected through FilterIndex 1, which is one-based. RestoreDirectory puts the working
        /// directory back after the dialog closes. Nothing is written if the user cancels, and the
        /// text is written in StreamWriter's default UTF-8 encoding.
        /// </summary>
        private void SaveMessage()
        {
            this.messageData = null;
            GetMessageData(this.treeViewDetails);

            Stream myStream;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;

            if(saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if((myStream = saveFileDialog.OpenFile()) != null)
                {
                    StreamWriter sw=new StreamWriter(myStream);
                    sw.AutoFlush=true;
                    /*write a string to the file*/
                    sw.Write(messageData);
                    /*close the file.*/
                    sw.Close();
                    myStream.Close();
                }
            }
        }
        /// <summary>
        /// The print-page handler reads messageData, so the message is built before the document is
        /// created. AllowSomePages lets the user pick a page range, and UseEXDialog asks for the
        /// newer Windows print dialog. Printing starts only when the user confirms with OK.
        /// </summary>
        private void PrintMessage()
        {
            this.messageData = null;
            GetMessageData(this.treeViewDetails);

            PrintDocument docToPrint = new PrintDocument();
            docToPrint.PrintPage += new PrintPageEventHandler(this.docToPrint_PrintPage);
            myReader = new StringReader(messageData);
            PrintDialog pd = new PrintDialog();
            pd.AllowSomePages = true;
            pd.ShowHelp = true;
            pd.Document = docToPrint;
            pd.UseEXDialog = true;
            
            DialogResult result = pd.ShowDialog();
            if (result == DialogResult.OK)
            {
                docToPrint.Print();
            }
        }

        #region Show
        /// <summary>
        /// Shows an information alert with no header and a null title, so the window text falls
        /// back to Application.ProductName. The call blocks until the dialog closes and always
        /// returns OK.
        /// </summary>
        public static DialogResult Show(string description)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Information,
                null, null, description, null);
            return DialogResult.OK;
        }

        public static DialogResult Show(IWin32Window owner, string description)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                null, null, description, null);
            return DialogResult.OK;
        }

        /// <summary>
        /// The title becomes the window text. Here it is the second argument, the reverse of
        /// ShowInfo and the other named helpers, which take the title first.
        /// </summary>
        public static DialogResult Show(string description, string title)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Information,
                title, null, description, null);
            return DialogResult.OK;
        }

        public static DialogResult Show(IWin32Window owner, string description, string title)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                title, null, description, null);
            return DialogResult.OK;
        }

        /// <summary>
        /// Every button set goes to QuestionDialog, which supplies the result; the first button is
        /// the default.
        /// </summary>
        public static DialogResult Show(string description, string title, MessageBoxButtons buttons)
        {
            return DisplayQuestionDialog(null, title, null, description, buttons, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string description, string title, MessageBoxButtons buttons)
        {
            return DisplayQuestionDialog(owner, title, null, description, buttons, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// DetermineDialog chooses between an alert and a question from the buttons and the icon.
        /// </summary>
        public static DialogResult Show(string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return DetermineDialog(null, title, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(IWin32Window owner, string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return DetermineDialog(owner, title, null, description, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult Show(string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return DetermineDialog(null, title, null, description, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string description, string title, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return DetermineDialog(owner, title, null, description, buttons, icon, defaultButton);
        }
        
        /// <summary>
        /// With no exception there is no details tree, so the Details button stays hidden.
        /// </summary>
        public static void ShowError(string title, string description)
        {
            DisplayErrorDialog(null, title, null, description, 
                null, null, null, null);
        }

        public static void ShowError(string title, string description, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, null, description, 
                null, null, null, null);
        }
        /// <summary>
        /// The exception becomes a details tree that the user can expand, copy, save or print.
        /// </summary>
        public static void ShowError(string title, string description, Exception ex)
        {
            DisplayErrorDialog(null, title, null, description, 
                null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, null, description, 
                null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader)
        {
            DisplayErrorDialog(null, title, descriptionHeader, description, 
                null, null, null, ex);
        }

        public static void ShowError(string title, string description, Exception ex, string descriptionHeader, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, descriptionHeader, description, 
                null, null, null, ex);
        }

        /// <summary>
        /// The only overload that fills the resolution block and the help link of an error alert.
        /// </summary>
        public static void ShowError(string title, string description, Exception ex, string descriptionHeader, string moreHelpUrl, string resolutionHeader, string resolution, IWin32Window owner)
        {
            DisplayErrorDialog(owner, title, descriptionHeader, description, 
                moreHelpUrl, resolutionHeader, resolution, ex);
        }

        /// <summary>
        /// Warning, information and success alerts never carry a resolution block or details.
        /// </summary>
        public static void ShowWarning(string title, string description)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Warning,
                title, null, description, null);
        }

        public static void ShowWarning(string title, string description, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Warning,
                title, null, description, null);
        }

        public static void ShowWarning(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Warning,
                title, descriptionHeader, description, null);
        }
       
        public static void ShowWarning(string title, string description, string descriptionHeader, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Warning,
                title, descriptionHeader, description, null);
        }

        /// <summary>
        /// The help link appears under the description only if the description has text, since no
        /// resolution text is passed.
        /// </summary>
        public static void ShowWarning(string title, string description, string descriptionHeader, string moreHelpUrl, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Warning,
                title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Follows the ShowWarning overloads, with the information icon.
        /// </summary>
        public static void ShowInfo(string title, string description)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Information,
                title, null, description, null);
        }

        public static void ShowInfo(string title, string description, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                title, null, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Information,
                title, descriptionHeader, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                title, descriptionHeader, description, null);
        }

        public static void ShowInfo(string title, string description, string descriptionHeader, string moreHelpUrl, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Follows the same pattern, with the success icon.
        /// </summary>
        public static void ShowSuccess(string title, string description)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Success,
                title, null, description, null);
        }

        public static void ShowSuccess(string title, string description, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Success,
                title, null, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader)
        {
            DisplayAlertDialog(null, AlertDialog.SeverityLevel.Success,
                title, descriptionHeader, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Success,
                title, descriptionHeader, description, null);
        }

        public static void ShowSuccess(string title, string description, string descriptionHeader, string moreHelpUrl, IWin32Window owner)
        {
            DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Success,
                title, descriptionHeader, description, moreHelpUrl);
        }

        /// <summary>
        /// Asks a Yes/No question in which Button1, Yes, is the default.
        /// </summary>
        public static DialogResult ShowQuestion(string title, string questionText)
        {
            return DisplayQuestionDialog(null, title, null, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, null, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader)
        {
            return DisplayQuestionDialog(null, title, questionHeader, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, questionHeader, questionText, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Accepts other button sets; the first button is still the default.
        /// </summary>
        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons)
        {
            return DisplayQuestionDialog(null, title, questionHeader, questionText, buttons, MessageBoxDefaultButton.Button1);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, questionHeader, questionText, buttons, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// defaultButton chooses which button starts as the default, counted from the first.
        /// </summary>
        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return DisplayQuestionDialog(null, title, questionHeader, questionText, buttons, defaultButton);
        }

        public static DialogResult ShowQuestion(string title, string questionText, string questionHeader, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, IWin32Window owner)
        {
            return DisplayQuestionDialog(owner, title, questionHeader, questionText, buttons, defaultButton);
        }
        #endregion Show


        /// <summary>
        /// Builds and shows a modal alert with no resolution or details, kept out of the taskbar
        /// and centred over its parent. Without an owner, ShowDialog makes the currently active
        /// window the owner. The dialog's result is ignored.
        /// </summary>
        private static void DisplayAlertDialog(IWin32Window owner, AlertDialog.SeverityLevel severityLevel, string title, string descriptionHeader, string description, string moreHelpUrl)
        {
            AlertDialog alertDialog = new AlertDialog(severityLevel, title,
                descriptionHeader, description, moreHelpUrl, null, null, null);
            alertDialog.ShowInTaskbar = false;
            alertDialog.StartPosition = FormStartPosition.CenterParent;

            if (owner != null)
            {
                alertDialog.ShowDialog(owner);
            }
            else
            {
                alertDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Any button set other than OK gives a question dialog, whatever the icon. With OK,
        /// Exclamation (the same value as Warning) maps to Warning, Error (also Hand and Stop) to
        /// Error, Information (also Asterisk) to Information, Question to a question dialog with
        /// the single OK button, and None to Information. Example: OK with Stop shows an error
        /// alert and returns OK.
        /// </summary>
        private static DialogResult DetermineDialog(IWin32Window owner, string title, string descriptionHeader, string description, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (buttons != MessageBoxButtons.OK)
            {
                return DisplayQuestionDialog(owner, title, descriptionHeader, description, buttons, defaultButton);
            }

            switch (icon)
            {
                case MessageBoxIcon.Exclamation:
                    DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Warning,
                        title, descriptionHeader, description, null);
                    return DialogResult.OK;
                case MessageBoxIcon.Error:
                    DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Error,
                        title, descriptionHeader, description, null);
                    return DialogResult.OK;
                case MessageBoxIcon.Information:
                    DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                        title, descriptionHeader, description, null);
                    return DialogResult.OK;
                case MessageBoxIcon.Question:
                    return DisplayQuestionDialog(owner, title, descriptionHeader, description, buttons, defaultButton);
                default:
                    DisplayAlertDialog(owner, AlertDialog.SeverityLevel.Information,
                        title, descriptionHeader, description, null);
                    return DialogResult.OK;
            }
        }

        /// <summary>
        /// Shows a QuestionDialog modally and returns the result it closes with. Ownership and
        /// placement work as in DisplayAlertDialog.
        /// </summary>
        private static DialogResult DisplayQuestionDialog(IWin32Window owner, string title, string questionHeader, string questionText, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            QuestionDialog chooseDestinationDialog = new QuestionDialog(title,
                questionHeader, questionText, buttons, defaultButton);
            chooseDestinationDialog.ShowInTaskbar = false;
            chooseDestinationDialog.StartPosition =
                FormStartPosition.CenterParent;
            if (owner != null)
            {
                return chooseDestinationDialog.ShowDialog(owner);
            }
            return chooseDestinationDialog.ShowDialog();
        }

        /// <summary>
        /// Only error alerts can carry resolution text and a details tree. With a null exception
        /// the tree is null and the Details button stays hidden.
        /// </summary>
        private static void DisplayErrorDialog(IWin32Window owner, string title, string descriptionHeader, string description, string moreHelpUrl, string resolutionHeader, string resolution, Exception ex)
        {
            TreeNode treeView = null;
            if (ex != null)
            {
                treeView = populateTreeView(ex, true);
            }
            AlertDialog alertDialog = new AlertDialog(AlertDialog.SeverityLevel.Error, 
                title, descriptionHeader, description, moreHelpUrl, 
                resolutionHeader, resolution, treeView);
            alertDialog.ShowInTaskbar = false;
            alertDialog.StartPosition = FormStartPosition.CenterParent;
            if (owner != null)
            {
                alertDialog.ShowDialog(owner);
            }
            else
            {
                alertDialog.ShowDialog();
            }
        }
        /// <summary>
        /// Builds an untitled root with one child for each exception property that is set, in a
        /// fixed order: data, help link, inner exception message, message, source, stack trace when
        /// doStackTrace is true, and the target method's name. Each child's label comes from the
        /// string table, and its children are the lines of the property's text. Only the inner
        /// exception's message is included. LayoutForm later replaces the root's empty text.
        /// </summary>
        private static TreeNode populateTreeView(Exception ex, bool doStackTrace)
        {
            TreeNode t = new TreeNode();
            TreeNode newTreeNode;
                        
            if (ex.Data != null)
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_DATA"));
                ParseExceptionAndAddNodes(newTreeNode, ex.Data.ToString());   
            }
            if (ex.HelpLink != null)
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_HELPLINK"));
                ParseExceptionAndAddNodes(newTreeNode, ex.HelpLink);
            }
            if (ex.InnerException != null)
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_INNEREXCEPTION"));
                ParseExceptionAndAddNodes(newTreeNode, ex.InnerException.Message);
            }
            if (ex.Message != null)
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_MESSAGE"));
                ParseExceptionAndAddNodes(newTreeNode, ex.Message);
            }
            if (ex.Source != null)
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_SOURCE"));
                ParseExceptionAndAddNodes(newTreeNode, ex.Source);
            }
            if (doStackTrace && ex.StackTrace != null) 
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_STACKTRACE"));
                ParseExceptionAndAddNodes(newTreeNode, ex.StackTrace);
            }
            if (ex.TargetSite != null && ex.TargetSite.Name != null)
            {
                newTreeNode = t.Nodes.Add(Resources.StringTable.GetString("ERR_DLG_TREE_TARGETSITE"));
                ParseExceptionAndAddNodes(newTreeNode, ex.TargetSite.Name);
            }
          
            return t;
        }
        /// <summary>
        /// Adds one child for each CRLF-separated line; the text must not be null, and every caller
        /// checks this. StringSplitOptions.None keeps empty pieces, so "a\r\nb\r\n" gives three
        /// children with the last one empty, and lines separated by a lone "\n" stay in one node.
        /// </summary>
        private static void ParseExceptionAndAddNodes(TreeNode node, string exception)
        {
            string[] lines = {"\r\n"};
            string[] exceptionNodes = exception.Split(lines, StringSplitOptions.None);
            foreach(string n in exceptionNodes)
            {
                node.Nodes.Add(n);
            }           
        }

        /// <summary>
        /// Setting TopMost to true and back raises the dialog above other windows without changing
        /// its TopMost setting; this happens only when the dialog has an owner.
        /// </summary>
        private void AlertDialog_Load(object sender, EventArgs e)
        {
            // Make sure we're in front of the owner
            if (this.Owner != null)
            {
                bool topMost = this.TopMost;
                this.TopMost = true;
                this.TopMost = topMost;
            }
        }

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            this.labelDescriptionHeader = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.linkLabelMoreHelp1 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.panelParentSeparator = new System.Windows.Forms.Panel();
            this.panelChildSeparator = new System.Windows.Forms.Panel();
            this.tableLayoutPanelResolution = new System.Windows.Forms.TableLayoutPanel();
            this.linkLabelMoreHelp2 = new System.Windows.Forms.LinkLabel();
            this.labelResolution = new System.Windows.Forms.Label();
            this.labelResolutionHeader = new System.Windows.Forms.Label();
            this.buttonDetails = new Alvovio.UI.Controls.PelvetroButton();
            this.buttonOK = new Alvovio.UI.Controls.PelvetroButton();
            this.panelTreeViewParent = new System.Windows.Forms.Panel();
            this.treeViewDetails = new System.Windows.Forms.TreeView();
            this.toolStripDetails = new System.Windows.Forms.ToolStrip();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.tableLayoutPanelDescription.SuspendLayout();
            this.tableLayoutPanelTop.SuspendLayout();
            this.panelParentSeparator.SuspendLayout();
            this.tableLayoutPanelResolution.SuspendLayout();
            this.panelTreeViewParent.SuspendLayout();
            this.toolStripDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.buttonDetails);
            this.BaseButtonBar.Controls.Add(this.buttonOK);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 321);
            this.BaseButtonBar.Size = new System.Drawing.Size(440, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.panelTreeViewParent);
            this.ContentArea.Controls.Add(this.tableLayoutPanelResolution);
            this.ContentArea.Controls.Add(this.panelParentSeparator);
            this.ContentArea.Controls.Add(this.tableLayoutPanelTop);
            this.ContentArea.Size = new System.Drawing.Size(440, 321);
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.Location = new System.Drawing.Point(14, 23);
            this.pictureBoxIcon.Margin = new System.Windows.Forms.Padding(4, 13, 12, 13);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(32, 34);
            this.pictureBoxIcon.TabIndex = 0;
            this.pictureBoxIcon.TabStop = false;
            // 
            // tableLayoutPanelDescription
            // 
            this.tableLayoutPanelDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelDescription.AutoSize = true;
            this.tableLayoutPanelDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelDescription.ColumnCount = 1;
            this.tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDescription.Controls.Add(this.labelDescriptionHeader, 0, 0);
            this.tableLayoutPanelDescription.Controls.Add(this.labelDescription, 0, 1);
            this.tableLayoutPanelDescription.Controls.Add(this.linkLabelMoreHelp1, 0, 2);
            this.tableLayoutPanelDescription.Location = new System.Drawing.Point(58, 13);
            this.tableLayoutPanelDescription.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tableLayoutPanelDescription.Name = "tableLayoutPanelDescription";
            this.tableLayoutPanelDescription.RowCount = 3;
            this.tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelDescription.Size = new System.Drawing.Size(329, 59);
            this.tableLayoutPanelDescription.TabIndex = 1;
            // 
            // labelDescriptionHeader
            // 
            this.labelDescriptionHeader.AutoSize = true;
            this.labelDescriptionHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescriptionHeader.Location = new System.Drawing.Point(3, 5);
            this.labelDescriptionHeader.Margin = new System.Windows.Forms.Padding(3, 5, 3, 2);
            this.labelDescriptionHeader.Name = "labelDescriptionHeader";
            this.labelDescriptionHeader.Size = new System.Drawing.Size(172, 15);
            this.labelDescriptionHeader.TabIndex = 0;
            this.labelDescriptionHeader.Text = "_Alert Description Header";
            this.labelDescriptionHeader.UseMnemonic = false;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.Location = new System.Drawing.Point(3, 22);
            this.labelDescription.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(323, 15);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "_Description which could be very, very, very, very, very long.";
            this.labelDescription.UseMnemonic = false;
            // 
            // linkLabelMoreHelp1
            // 
            this.linkLabelMoreHelp1.AutoSize = true;
            this.linkLabelMoreHelp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMoreHelp1.Location = new System.Drawing.Point(3, 39);
            this.linkLabelMoreHelp1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.linkLabelMoreHelp1.Name = "linkLabelMoreHelp1";
            this.linkLabelMoreHelp1.Size = new System.Drawing.Size(179, 15);
            this.linkLabelMoreHelp1.TabIndex = 2;
            this.linkLabelMoreHelp1.TabStop = true;
            this.linkLabelMoreHelp1.Text = "ALERT_DIALOG_MORE_HELP";
            this.linkLabelMoreHelp1.UseMnemonic = false;
            this.linkLabelMoreHelp1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp_LinkClicked);
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.AutoSize = true;
            this.tableLayoutPanelTop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelTop.ColumnCount = 2;
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.pictureBoxIcon, 0, 0);
            this.tableLayoutPanelTop.Controls.Add(this.tableLayoutPanelDescription, 1, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelTop.RowCount = 1;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(440, 85);
            this.tableLayoutPanelTop.TabIndex = 0;
            // 
            // panelParentSeparator
            // 
            this.panelParentSeparator.Controls.Add(this.panelChildSeparator);
            this.panelParentSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelParentSeparator.Location = new System.Drawing.Point(0, 85);
            this.panelParentSeparator.Name = "panelParentSeparator";
            this.panelParentSeparator.Padding = new System.Windows.Forms.Padding(12, 0, 12, 0);
            this.panelParentSeparator.Size = new System.Drawing.Size(440, 2);
            this.panelParentSeparator.TabIndex = 1;
            // 
            // panelChildSeparator
            // 
            this.panelChildSeparator.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.panelChildSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChildSeparator.Location = new System.Drawing.Point(12, 0);
            this.panelChildSeparator.Name = "panelChildSeparator";
            this.panelChildSeparator.Size = new System.Drawing.Size(416, 2);
            this.panelChildSeparator.TabIndex = 0;
            // 
            // tableLayoutPanelResolution
            // 
            this.tableLayoutPanelResolution.AutoSize = true;
            this.tableLayoutPanelResolution.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelResolution.ColumnCount = 1;
            this.tableLayoutPanelResolution.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelResolution.Controls.Add(this.linkLabelMoreHelp2, 0, 2);
            this.tableLayoutPanelResolution.Controls.Add(this.labelResolution, 0, 1);
            this.tableLayoutPanelResolution.Controls.Add(this.labelResolutionHeader, 0, 0);
            this.tableLayoutPanelResolution.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelResolution.Location = new System.Drawing.Point(0, 87);
            this.tableLayoutPanelResolution.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelResolution.Name = "tableLayoutPanelResolution";
            this.tableLayoutPanelResolution.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanelResolution.RowCount = 3;
            this.tableLayoutPanelResolution.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelResolution.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelResolution.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelResolution.Size = new System.Drawing.Size(440, 77);
            this.tableLayoutPanelResolution.TabIndex = 2;
            // 
            // linkLabelMoreHelp2
            // 
            this.linkLabelMoreHelp2.AutoSize = true;
            this.linkLabelMoreHelp2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabelMoreHelp2.Location = new System.Drawing.Point(13, 47);
            this.linkLabelMoreHelp2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.linkLabelMoreHelp2.Name = "linkLabelMoreHelp2";
            this.linkLabelMoreHelp2.Size = new System.Drawing.Size(179, 15);
            this.linkLabelMoreHelp2.TabIndex = 3;
            this.linkLabelMoreHelp2.TabStop = true;
            this.linkLabelMoreHelp2.Text = "ALERT_DIALOG_MORE_HELP";
            this.linkLabelMoreHelp2.UseMnemonic = false;
            this.linkLabelMoreHelp2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMoreHelp_LinkClicked);
            // 
            // labelResolution
            // 
            this.labelResolution.AutoSize = true;
            this.labelResolution.Location = new System.Drawing.Point(13, 32);
            this.labelResolution.Margin = new System.Windows.Forms.Padding(3, 0, 3, 2);
            this.labelResolution.Name = "labelResolution";
            this.labelResolution.Size = new System.Drawing.Size(391, 13);
            this.labelResolution.TabIndex = 3;
            this.labelResolution.Text = "_Resolution which could also be very, very, very, very, very, very, very, very lon" +
                "g.";
            this.labelResolution.UseMnemonic = false;
            // 
            // labelResolutionHeader
            // 
            this.labelResolutionHeader.AutoSize = true;
            this.labelResolutionHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelResolutionHeader.Location = new System.Drawing.Point(13, 15);
            this.labelResolutionHeader.Margin = new System.Windows.Forms.Padding(3, 5, 3, 2);
            this.labelResolutionHeader.Name = "labelResolutionHeader";
            this.labelResolutionHeader.Size = new System.Drawing.Size(168, 15);
            this.labelResolutionHeader.TabIndex = 3;
            this.labelResolutionHeader.Text = "_Alert Resolution Header";
            this.labelResolutionHeader.UseMnemonic = false;
            // 
            // buttonDetails
            // 
            this.buttonDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.buttonDetails, true);
            this.buttonDetails.AutoSize = true;
            this.buttonDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonDetails.Location = new System.Drawing.Point(359, 8);
            this.buttonDetails.Margin = new System.Windows.Forms.Padding(3, 2, 6, 2);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(75, 24);
            this.buttonDetails.TabIndex = 1;
            this.buttonDetails.Text = "*Details";
            this.buttonDetails.UseVisualStyleBackColor = false;
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.buttonOK, true);
            this.buttonOK.AutoSize = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.buttonOK.Location = new System.Drawing.Point(278, 8);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 24);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "*OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelTreeViewParent
            // 
            this.panelTreeViewParent.AutoSize = true;
            this.panelTreeViewParent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelTreeViewParent.Controls.Add(this.treeViewDetails);
            this.panelTreeViewParent.Controls.Add(this.toolStripDetails);
            this.panelTreeViewParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTreeViewParent.Location = new System.Drawing.Point(0, 164);
            this.panelTreeViewParent.Name = "panelTreeViewParent";
            this.panelTreeViewParent.Size = new System.Drawing.Size(440, 157);
            this.panelTreeViewParent.TabIndex = 3;
            // 
            // treeViewDetails
            // 
            this.treeViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewDetails.Location = new System.Drawing.Point(0, 25);
            this.treeViewDetails.Name = "treeViewDetails";
            this.treeViewDetails.ShowNodeToolTips = true;
            this.treeViewDetails.Size = new System.Drawing.Size(440, 132);
            this.treeViewDetails.TabIndex = 0;
            this.treeViewDetails.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewDetails_KeyDown);
            // 
            // toolStripDetails
            // 
            this.toolStripDetails.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripDetails.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDetails.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPrint,
            this.toolStripSeparator1,
            this.btnSave,
            this.toolStripSeparator2,
            this.btnCopy});
            this.toolStripDetails.Location = new System.Drawing.Point(0, 0);
            this.toolStripDetails.Name = "toolStripDetails";
            this.toolStripDetails.Size = new System.Drawing.Size(440, 25);
            this.toolStripDetails.TabIndex = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.Image = global::Alvovio.UI.Properties.Resources.Print_16;
            this.btnPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(48, 22);
            this.btnPrint.Text = "Print";
            this.btnPrint.ToolTipText = "Print message";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnSave
            // 
            this.btnSave.Image = global::Alvovio.UI.Properties.Resources.save16;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(52, 22);
            this.btnSave.Text = "Save";
            this.btnSave.ToolTipText = "Save message to text file";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCopy
            // 
            this.btnCopy.Image = global::Alvovio.UI.Properties.Resources.Copy16;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(52, 22);
            this.btnCopy.Text = "Copy";
            this.btnCopy.ToolTipText = "Copy message to clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // AlertDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(440, 361);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(240, 123);
            this.Name = "AlertDialog";
            this.Text = "_Application Name";
            this.Load += new System.EventHandler(this.AlertDialog_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewDetails_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.AlertDialog_ResizeEnd);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.tableLayoutPanelDescription.ResumeLayout(false);
            this.tableLayoutPanelDescription.PerformLayout();
            this.tableLayoutPanelTop.ResumeLayout(false);
            this.tableLayoutPanelTop.PerformLayout();
            this.panelParentSeparator.ResumeLayout(false);
            this.tableLayoutPanelResolution.ResumeLayout(false);
            this.tableLayoutPanelResolution.PerformLayout();
            this.panelTreeViewParent.ResumeLayout(false);
            this.panelTreeViewParent.PerformLayout();
            this.toolStripDetails.ResumeLayout(false);
            this.toolStripDetails.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
