using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using ShimLibrary;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;

namespace Alvovio.GIR.ExchangeMailControl
{
    /// <summary>
    /// MessagePreview Control. It is a specifically-used UserControl that gets initializtion 
    /// data from a restored mail message. When the message is set visible, it fills in its graphical 
    /// user interface with these data.
    /// </summary>
    public partial class MessagePreview : UserControl
    {
        #region Constructor, Destructor and Data Member Functions

        /// <summary>
        /// Orders attachment items widest first, by the pixel width of FormattedName drawn in each
        /// item's own font, so the widest name lands first in the list.
        /// </summary>
        internal class SortByWidth : IComparer<AttachmentItem>
        {
            public int Compare(AttachmentItem x, AttachmentItem y)
            {
                // The 1x1 bitmap only provides a device context to measure text with; nothing is
                // drawn on it.
                Graphics g = Graphics.FromImage(new Bitmap(1, 1));
                SizeF x_sizef = g.MeasureString(x.FormattedName, x.Font);
                SizeF y_sizef = g.MeasureString(y.FormattedName, y.Font);
                // The operands are reversed (y before x) to get descending order; swapping them
                // would put the narrowest name first.
                return y_sizef.Width.CompareTo(x_sizef.Width);
            }
        }

        private int lineSpacing = 3;
        private int subjectLineHeight;
        private int userLineHeight;
        private string tmpFileName = string.Empty;
        private bool newBrowserWindow;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MessagePreview()
        {
            InitializeComponent();

            // assigning these fields after InitializeComponent(), because they might have been resized at design time
            subjectLineHeight = subjectTextBox.Height;
            userLineHeight = toTextBox.Height;
            // Only the file name part of a fresh temp name is reused, placed in TemporaryDirectory
            // with an .htm extension. This puts the HTML body in the same folder as the saved
            // hidden attachments, and the extension makes the browser load it as HTML.
            tmpFileName = Path.ChangeExtension(GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar + Path.GetFileName(Path.GetTempFileName()), ".htm");

            // set attachment images
            SystemImageListHelper.SetListViewImageList(attachmentsListView, SysImageList.Instance.ImgList, false);

            // localizations
            Localize();

            // high contrast
            HighContrast();
        }

              
        #endregion

        #region Private Methods

        /// <summary>
        /// Localize this UserControl. Don't localize in InitializeComponent; since its method 
        /// always shrinks control heights if font size changes.
        /// </summary>
        private void Localize()
        {
            // Overrides the designer heights taken in the constructor. With a font height of 13,
            // each subject and recipient line gets 15 pixels.
            subjectLineHeight = subjectTextBox.Font.Height + 2;
            userLineHeight = toTextBox.Font.Height + 2;
            fromTextBox.Height += 2;
            attachmentsListView.Height += 2;
        }

        /// <summary>
        ///  Set colors for high contrast setting.
        /// </summary>
        private void HighContrast()
        {
            // Read once at construction; switching high contrast later does not recolor an
            // existing control.
            if (SystemInformation.HighContrast)
            {
                containerPanel.BackColor = Color.Black;
                this.BackColor = Color.Gray;
                subjectTextBox.BackColor = Color.Black;
                fromTextBox.BackColor = Color.Black;
                toTextBox.BackColor = Color.Black;
                ccTextBox.BackColor = Color.Black;
                bccTextBox.BackColor = Color.Black;
                attachmentsListView.BackColor = Color.Black;
                richTextBox.BackColor = Color.Black;
                toLabel.ForeColor = Color.Lime;
                ccLabel.ForeColor = Color.Lime;
                bccLabel.ForeColor = Color.Lime;
                attachmentsLabel.ForeColor = Color.Lime;
            }
        }

        /// <summary>
        /// Process attachment items.
        /// </summary>
        private bool DisplayAttachments(ManagedMailMessage msg)
        {
            // Returns true only if at least one supported hidden attachment was met. If an
            // exception occurs, the value reached so far is returned and the attachments already
            // listed stay shown.
            bool hidden = false;
            try
            {
                if (msg.HasAttach)
                {
                    List<AttachmentItem> nonhidden_items = new List<AttachmentItem>();

                    bool first_nonhidden_attachment = true;
                    ShimError result = new ShimError();
                    // The first call passes true and later calls pass false. The loop ends on the
                    // first nonzero error code.
                    ManagedAttachment attachment = msg.GetAttachment(true, ref result);
                    while (result.m_errorCode == 0)
                    {
                        //manipulate temp files according to the attachment type
                        AttachmentItem item = new AttachmentItem();
                        item.Attachment = attachment;
                        if (item.IsSupported)
                        {
                            if (item.IsHidden)
                            {
                                // graphics files will be saved if it's enabled
                                SaveAttachment(item, GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar + ExchangeMailUtil.GetSafeName(item.FileName));

                                hidden = true;
                                // A hidden attachment is needed only as its saved file, so it is
                                // released right away.
                                attachment.Dispose();
                            }
                            else
                            {
                                // customize the layout for having attachments
                                if (first_nonhidden_attachment)
                                {
                                    // The label and list are revealed once, on the first visible
                                    // attachment; they stay hidden if every attachment is hidden
                                    // or unsupported.
                                    attachmentsLabel.Visible = true;
                                    attachmentsListView.Visible = true;
                                    first_nonhidden_attachment = false;
                                }				    

                                // A listed item keeps its attachment open until
                                // ClearMessagePreview disposes it.
                                nonhidden_items.Add(item);
                            }
                        }
                        else
                        {
                            attachment.Dispose();
                        }
                        attachment = msg.GetAttachment(false, ref result);
                    }
                    // Disposes the object returned by the call that ended the loop, including when
                    // the very first call fails.
                    attachment.Dispose();

                    // sort non-hidden attachments by filenames' width
                    nonhidden_items.Sort(new SortByWidth());

                    foreach (AttachmentItem item in nonhidden_items)
					{
                        attachmentsListView.Items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                DebugController.OutputDebugInfo(e.ToString());
                ExchangeMailUtil.IsNetworkAccessible();
            }
            
            return hidden;
        }

        /// <summary>
        /// Display header and body.
        /// </summary>
        public void DisplayMessage(ManagedMailMessage msg)
        {
            //clear any traces of previous message	
            ClearMessagePreview();

            //fill header text boxes with message headers
            subjectTextBox.Text = msg.Subject;
            fromTextBox.Text = msg.From;
            toTextBox.Text = msg.To;

            //show headers	
            subjectTextBox.Visible = true;
            fromTextBox.Visible = true;
            toTextBox.Visible = true;
            toLabel.Visible = true;

            // show groupBox line
            groupBox.Visible = true;

            //restore and parse body text and attachments
            MessageContent content = msg.Content;			

            // DisplayAttachments must stay the left operand so it always runs. The file route is
            // taken only for an HTML body with hidden attachments, so relative references in the
            // body resolve against the temp folder where those attachments were just saved.
            if (DisplayAttachments(msg) && content.Type==MessageContent.ContentType.HTML)
            {
                RestoreToDiskAndDisplay(msg);
            } 
            else
            {
                RestoreToMemoryAndDisplay(content);
            }

            //update sizes of the controls
            UpdateSizes();
        }    

        /// <summary>
        /// Restore the message to T\Temp, then display.
        /// </summary>
        [PermissionSet(SecurityAction.Demand,Name="FullTrust")]
        private void RestoreToDiskAndDisplay(ManagedMailMessage msg)
        {
            // release lock on tempFileName
            newBrowserWindow = false;
            webBrowser.Navigate("about:blank");

            // FileMode.Create truncates the previous message's body in the same file.
            FileStream tmpfile = File.Open(tmpFileName, FileMode.Create, FileAccess.Write);
            if (tmpfile != null)
            {
                MessageContent content = msg.Content;
                tmpfile.Write(content.ByteArray, 0, content.ByteArray.GetLength(0));
                tmpfile.Close();

                //restore HTML representation to local temp file
                richTextBox.Visible = false;
                webBrowser.Visible = true;

                //We use the click event as navigate trigger. The idea is first navigate() just initialized
                //the webbrowser object, and in the second navigate(), the event is fired to do customization.
                // Reset so that the next Navigating event, the one loading the body, is let
                // through. Any later navigation is cancelled in OnWebBrowserNavigating.
                newBrowserWindow = false;
                webBrowser.Navigate(tmpFileName);
            }
        }
        
        /// <summary>
        /// Restore the message to memory, then display.
        /// </summary>
        [PermissionSet(SecurityAction.Demand,Name="FullTrust")]
        private void RestoreToMemoryAndDisplay(MessageContent email)
        {
            switch (email.Type)
            {
                case MessageContent.ContentType.HTML:
                    //restore HTML text to memory
                    richTextBox.Visible = false;
                    webBrowser.Visible = true;

                    //Important; otherwise relative path referred inside body text would fail
                    Directory.SetCurrentDirectory(GlobalSettings.Instance.TemporaryDirectory);

                    webBrowser.DocumentStream = new MemoryStream(email.ByteArray);
                    newBrowserWindow = false;
                    break;
                case MessageContent.ContentType.RichText:     
                    //restore RTF text to memory
                    webBrowser.Visible = false;
                    richTextBox.Visible = true;

                    // RTF is read as 7-bit text; any byte above 0x7F decodes to '?'.
                    ASCIIEncoding ascii_encoder = new ASCIIEncoding();
                    richTextBox.Rtf = ascii_encoder.GetString(email.ByteArray);
                    break;
                case MessageContent.ContentType.ASCIIText:
                    //restore plain text to memory
                    richTextBox.Visible = false;
                    webBrowser.Visible = true;

                    // Encoding makes characters such as < and & show literally instead of being
                    // parsed as markup.
                    webBrowser.DocumentText = System.Net.WebUtility.HtmlEncode(email.MessageString);
                    newBrowserWindow = false;
                    break;
            }
        }

        /// <summary>
        /// Reset panel controls to invisible.
        /// </summary>
        public void ClearMessagePreview()
        {
            // Attachments must be disposed before Clear, which drops the items that hold them.
            foreach (AttachmentItem item in attachmentsListView.Items)
            {
                item.Attachment.Dispose();
            }
            attachmentsListView.Clear();
            subjectTextBox.Visible = false;
            fromTextBox.Visible = false;
            toTextBox.Visible = false;
            toLabel.Visible = false;
            ccLabel.Visible = false;
            ccTextBox.Visible = false;
            bccLabel.Visible = false;
            bccTextBox.Visible = false;
            attachmentsLabel.Visible = false;
            attachmentsListView.Visible = false;
            groupBox.Visible = false;
            // The empty state shows a blank rich text box as the body.
            richTextBox.Visible = true;
            webBrowser.Visible = false;
            richTextBox.Rtf = string.Empty;
        }

        /// <summary>
        /// Update heights of the controls in this containerPanel.
        /// </summary>
        private void UpdateSizes()
        {            
            //adjust the size of subject textbox
            int length = subjectTextBox.Text.Length;
     
			//subject textbox should always exist since it's part of header
			if (length > 0)
			{
                // Line indexes are zero-based, so a subject wrapping onto three lines gives 3 * 15
                // = 45 pixels. An empty subject keeps its previous height.
                int lastLine = subjectTextBox.GetLineFromCharIndex(length-1);
                // Changing the height raises the subject Resize event, which calls UpdateSizes
                // again. That nested pass computes the same height, so no further Resize is
                // raised.
                subjectTextBox.Height = (lastLine + 1)*subjectLineHeight;
			}

            //adjust textboxes of user information
            length = toTextBox.Text.Length;
            if (length > 0)
            {
                int lastLine = toTextBox.GetLineFromCharIndex(length - 1);
                // Recipient boxes are capped at two lines; any longer list scrolls within them.
                if (lastLine >= 1)
                {
                    toTextBox.Height = (int)(2* userLineHeight);
                }
                else
                {
                    toTextBox.Height = userLineHeight;
                }
            }

            length = ccTextBox.Text.Length;
            if (length > 0)
            {
                int lastLine = ccTextBox.GetLineFromCharIndex(length - 1);
                if (lastLine >= 1)
                {
                    ccTextBox.Height = 2*userLineHeight;
                }
                else
                {
                    ccTextBox.Height = userLineHeight;
                }
            }
            
            length = bccTextBox.Text.Length;
            if (length > 0)
            {
                int lastLine = bccTextBox.GetLineFromCharIndex(length - 1);
                if (lastLine >= 1)
                {
                    bccTextBox.Height = 2*userLineHeight;
                }
                else
                {
                    bccTextBox.Height = userLineHeight;
                }
            }
            
            // Rows are stacked top-down with 3 pixels between them. Hidden rows take no space, so
            // a message with no CC shifts everything below it up.
            int y_loc = subjectTextBox.Bottom + lineSpacing;
            fromTextBox.Top = y_loc;
            y_loc = fromTextBox.Bottom + lineSpacing;
            
            if (toLabel.Visible)
            {
                toLabel.Top = y_loc;
                toTextBox.Top = y_loc;
                y_loc = toTextBox.Bottom + lineSpacing;
            }

            if (ccLabel.Visible)
            {				
                ccLabel.Top = y_loc;
                ccTextBox.Top = y_loc;
                y_loc = ccTextBox.Bottom + lineSpacing;
            }

            if (bccLabel.Visible)
            {
                bccLabel.Top = y_loc;
                bccTextBox.Top = y_loc;
                y_loc = bccTextBox.Bottom + lineSpacing;
            }

            if (attachmentsLabel.Visible)
            {
                attachmentsLabel.Top = y_loc;
                attachmentsListView.Top = y_loc;
                y_loc = attachmentsListView.Bottom + lineSpacing;
            }
            
            if (groupBox.Visible)
            {
                groupBox.Top = y_loc;
                y_loc = groupBox.Bottom + lineSpacing;
            }
            
            webBrowser.Top = y_loc;
            // The body fills whatever height is left under the header, for both the browser and
            // the rich text box.
            webBrowser.Height = this.containerPanel.Height - y_loc;
            richTextBox.Top = y_loc;
            richTextBox.Height = this.containerPanel.Height - y_loc;
        }

        /// <summary>
        /// Perform the operation of opening attachment.
        /// </summary>
        private void OpenAttachment()
        {
            // MultiSelect is off, so at most one item is processed.
            System.Windows.Forms.ListView.SelectedListViewItemCollection selected_items = attachmentsListView.SelectedItems;
            foreach (AttachmentItem item in selected_items)
            {
                // Windows doesn't allow characters /,\,:,*,?,",<,>,| as directory name
                string destFileName;

                try
                {
                    // The file is written under a sanitized name in the temp folder and overwrites
                    // any earlier copy with that name.
                    destFileName = GlobalSettings.Instance.TemporaryDirectory + Path.DirectorySeparatorChar + ExchangeMailUtil.GetSafeName(item.FileName);
                    // SaveAttachment reports its own failure, so on false nothing is started and
                    // no second message is shown.
                    if (SaveAttachment(item, destFileName))
                    {
                        // start the associated application using the path of temp file
                        Process.Start(new ProcessStartInfo(destFileName));
                    }
                }
                catch (Exception)
                {
                    // Reached when the shell cannot start the file, for example when no
                    // application is associated with its extension.
                    string msg = string.Format(UIControl.Properties.Resources.UnableToOpenAttachment, item.FileName);
                    ErrBox.Show(UIControl.Properties.Resources.ProductName, msg);
                }
            }
        }

        /// <summary>
        /// Save the specific attachment to a file.
        /// </summary>
        /// <returns>True if a file gets saved successfully, false otherwise.</returns>
        private bool SaveAttachment(AttachmentItem item, string filename)
        {
            try
            {
                // Returns false after already showing an error box, so callers should not report
                // the failure again.
                if(item.IsEmailMessage)
                {
                    // for this special case, item.Attachment.ByteArray is empty
                    // we need to restore the attachment manually
                    item.RestoreAttachment(filename);
                }
                else
                {
                    // open outfile file stream
                    AttachmentContent content = item.Attachment.Content;
                    // FileMode.Create overwrites an existing file at this path without asking.
                    FileStream outfile = File.Open(filename, FileMode.Create);	
                    if (outfile != null)
                    {
                        outfile.Write(content.ByteArray, 0, content.ByteArray.Length);
                        outfile.Close();
                    }
                }
            }
            catch(Exception e)
            {
                DebugController.OutputDebugInfo(e.ToString());
                ErrBox.Show(UIControl.Properties.Resources.ProductName, string.Format(UIControl.Properties.Resources.SaveAttachmentError, filename));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tell whether a link from message content is a web or mail link that may be handed to the shell.
        /// </summary>
        private static bool IsWebLink(string link)
        {
            // Only absolute http, https and mailto links pass. A link without a scheme is not
            // absolute, so it is rejected like a file or script link.
            Uri uri;
            return Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }
        
        #endregion
        
        #region Event Handlers

        /// <summary>
        /// Each handler catches and shows its own exception so that nothing escapes into the
        /// message loop.
        /// </summary>
        private void OnSubjectTextBoxResize(object sender, EventArgs ev)
        {
            try
            {
                UpdateSizes();
            }
            catch(Exception e)
            {
                ErrBox.Show(e);
            }
        }

        private void OnSaveAsAttachmentMenuItemClick(object sender, EventArgs ev)
        {
            try
            {
                System.Windows.Forms.ListView.SelectedListViewItemCollection selected_items = attachmentsListView.SelectedItems;
                foreach (AttachmentItem item in selected_items)
                {
					if(!string.IsNullOrEmpty(item.FileName))
                    {
                        saveFileDialog.FileName = Path.GetFileName(ExchangeMailUtil.GetSafeFileName(item.FileName));
                    }
                    else
                    {
                        // When an attachment has no name, the localized NoSubject text becomes the
                        // suggested file name.
                        saveFileDialog.FileName = Path.GetFileName(ExchangeMailUtil.GetSafeFileName(UIControl.Properties.Resources.NoSubject));
                    }

                    if (DlgBox.ShowDialog(saveFileDialog) == DialogResult.OK)
                    {
						SaveAttachment(item, saveFileDialog.FileName);
                    }
                }
            }
            catch(Exception e)
            {
                ErrBox.Show(e);
            }
        }

        private void OnOpenAttachmentMenuItemClick(object sender, EventArgs ev)
        {
            try
            {
                OpenAttachment();
            }
            catch(Exception e)
            {
                ErrBox.Show(e);
            }
        }

        private void OnAttachmentsListViewDoubleClick(object sender, EventArgs ev)
        {
			try
			{
				OpenAttachment();
			}
			catch(Exception e)
			{
				ErrBox.Show(e);
			}
		}

        private void OnRichTextBoxLinkClicked(object sender, LinkClickedEventArgs ev)
        {
            try
            {
                if (IsWebLink(ev.LinkText))
                {
                    Process.Start(ev.LinkText);
                }
            }
            catch(Exception e)
            {
                ErrBox.Show(e);
            }
        }

        /// <summary>
        /// Business logic for web browser.
        /// </summary>
        private void OnWebBrowserNavigating(object sender, WebBrowserNavigatingEventArgs ev)
        {
            try
            {
                // The first navigation after a body is loaded is the body itself and is allowed.
                // Every later one, such as a clicked link, is cancelled here and opened in the
                // shell only if it is a web link; any other link is dropped.
                if (!newBrowserWindow)
                {
                    newBrowserWindow = true;
                }
                else
                {
                    ev.Cancel = true;

                    // start the default browser with the navigated URL
                    string url = ev.Url.ToString();
                    if (IsWebLink(url))
                    {
                        Process.Start(url);
                    }
                }
            }
            catch(Exception e)
            {
                ErrBox.Show(e);
            }
        }

        /// <summary>
        /// Update all controls' heights when resizing occurs.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ev"></param>
        private void OnMessagePreviewResize(object sender, EventArgs ev)
        {
            try
            {
                UpdateSizes();
            }
            catch(Exception e)
            {
                ErrBox.Show(e);
            }
        }

        #endregion
    }
}
