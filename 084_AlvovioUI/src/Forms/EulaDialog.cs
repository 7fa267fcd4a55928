using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using Alvovio.UI.Controls;
using static Alvovio.UI.Themes.Enterprise;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// Represents an end user license agreement dialog.
    /// This dialog has a button for printing.
    /// </summary>
    public class EulaDialog : BaseDialog
    {
        #region Members
        /// <summary>
        /// Owns designer created components; disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox rtbEula;
        private Alvovio.UI.Controls.PelvetroButton btnClose;
        private Alvovio.UI.Controls.PelvetroButton btnPrint;
        /// <summary>
        /// Reader over the wrapped text that stays alive across page events; it is set to null
        /// before each print so the text is wrapped again for the new job.
        /// </summary>
        private System.IO.TextReader textToPrint;
        /// <summary>
        /// Font captured when printing starts; every page is measured and drawn with it.
        /// </summary>
        private Font printFont;

        #endregion

        #region Destructor
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rtbEula = new System.Windows.Forms.RichTextBox();
            this.btnPrint = new Alvovio.UI.Controls.PelvetroButton();
            this.btnClose = new Alvovio.UI.Controls.PelvetroButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnClose);
            this.BaseButtonBar.Controls.Add(this.btnPrint);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 283);
            this.BaseButtonBar.Size = new System.Drawing.Size(492, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.rtbEula);
            this.ContentArea.Size = new System.Drawing.Size(492, 283);
            // 
            // rtbEula
            // 
            this.rtbEula.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.rtbEula.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbEula.Location = new System.Drawing.Point(0, 0);
            this.rtbEula.Name = "rtbEula";
            this.rtbEula.ReadOnly = true;
            this.rtbEula.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtbEula.Size = new System.Drawing.Size(492, 283);
            this.rtbEula.TabIndex = 0;
            this.rtbEula.Text = "";
            // 
            // btnPrint
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnPrint, true);
            this.btnPrint.AutoSize = true;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnPrint.Location = new System.Drawing.Point(333, 8);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 24);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "*Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.OnClickPrintButton);
            // 
            // btnClose
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnClose, true);
            this.btnClose.AutoSize = true;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnClose.Location = new System.Drawing.Point(414, 8);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "*Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.OnClickCloseButton);
            // 
            // EulaDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 323);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EulaDialog";
            this.Text = "CAPTION_LICAGREE";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Initializes the new instance of the EulaDialog.
        /// </summary>
        /// <param name="licAgreement">Contents of the license agreement.</param>
        public EulaDialog(string licAgreement)
        {
            // Must run before the text and theme settings below, which replace the values the
            // designer set.
            InitializeComponent();

            // add the license agreent text
            this.rtbEula.Text = licAgreement;

            // adjust the size and font based on the theme
            this.rtbEula.Font = Alvovio.UI.Themes.Enterprise.AboutBox.EULATextFont;
            // The theme works out the final size from the size the designer set.
            this.Size = Alvovio.UI.Themes.Enterprise.AboutBox.EULAFormSize(this.Size);

            // tell the locale manager to not localize these controls
            this.ExcludeControlFromLocalization(this.btnClose);
            // These buttons get their text in LocalizeStaticText, so the general locale pass skips
            // them.
            this.ExcludeControlFromLocalization(this.btnPrint);
        }

        #region Localization
        /// <summary>
        /// Applies the correct String.Resource localized strings.
        /// </summary>
        protected override void LocalizeStaticText()
        {
            base.LocalizeStaticText();

            // The text comes from the string table, replacing the asterisked designer text.
            this.btnClose.Text = Alvovio.Resources.StringTable.GetString("BUTTON_CLOSE");
            this.btnPrint.Text = Alvovio.Resources.StringTable.GetString("BUTTON_EULA_PRINT");

            // The buttons are aligned again after the text changes, because translated labels can
            // change their widths.
            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(this.btnPrint);
            aligner.AddControl(this.btnClose);
            aligner.Layout();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handler that takes care of printing the EULA text.
        /// This handler prints a certain number of pages based on the EULA text.
        /// </summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="ev">Arguments describing the event.</param>
        private void OnPagePrintEvent(object sender, System.Drawing.Printing.PrintPageEventArgs ev) 
        {
            // how many lines to print per page
            float linesPerPage = 0;

            // x-y coords of the eula text
            float x = 0;
            // Each line is drawn at the top margin plus count times the font height, so page
            // layout depends only on the line count.
            float y = 0;

            // Number of lines drawn on the current page; it starts at zero for every page.
            int count = 0;

            // which line we are printing
            string line = null;

            // compute how many lines fit on the page
            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

            // lazy-load the word-wrapped text
            if (this.textToPrint == null)
            {
                // The text is wrapped only once per print job, on the first page, with that page's
                // graphics and margins; later pages keep reading the same reader.
                textToPrint = new System.IO.StringReader(GetWordWrappedTextToPrint(rtbEula.Text, printFont, ev.Graphics, ev.MarginBounds));
            }

            // send lines to the printer
            while (count < linesPerPage && ((line = textToPrint.ReadLine()) != null))
            {
                // Every line starts at the left margin; indentation comes only from the wrapped
                // text itself.
                x = ev.MarginBounds.Left;
                y = ev.MarginBounds.Top + (count * printFont.GetHeight(ev.Graphics));
                ev.Graphics.DrawString(line, printFont, Brushes.Black, x, y, new StringFormat());
                count++;
            }

            // check to see if we have more pages to print
            if (line != null)
            {
                // line is not null only when the page filled up after reading a line. That line
                // has not been drawn and is not drawn on the next page either, because the reader
                // has already moved past it.
                ev.HasMorePages = true;
            }
            else
            {
                ev.HasMorePages = false;
            }
        }
        #endregion
        #region Helper Methods

        /// <summary>
        /// Obtains the text string converted such that it has word-wrapping on the specified graphical context.
        /// </summary>
        /// <param name="textToPrint">String containing the text to word-wrap for printing.</param>
        /// <param name="printFont">Font that the application is rendering the string in.</param>
        /// <param name="graphics">Printer's graphical context.</param>
        /// <param name="marginBounds">Printer's available margins.</param>
        /// <returns>A properly wrapped string of text for printing this font on the given graphical context.</returns>
        private string GetWordWrappedTextToPrint(string textToPrint, Font printFont, Graphics graphics, Rectangle marginBounds)
        {
            // Plain string joining in a loop; the cost grows quickly when the text has many lines.
            string wrappedText = "";
            ArrayList lines = new ArrayList();
            System.IO.TextReader tr = new System.IO.StringReader(textToPrint);
            string wordWrap = null;

            // wrap each line, and append it to the list of lines
            while ((wordWrap = tr.ReadLine()) != null)
            {
                // Empty lines are kept as they are, so paragraph breaks survive; the wrapper would
                // return no lines for them.
                if (wordWrap == "")
                {
                    lines.Add(wordWrap);
                }
                else
                {
                    // If wrapping fails this is null, and the foreach below throws. The print
                    // handler catches the exception and shows it.
                    ArrayList wrapArray = CreateWordWrapArray(wordWrap, printFont, graphics, marginBounds);
                    foreach (string str in wrapArray)
                    {
                        // Leading whitespace is removed because wrapped pieces start at the break
                        // character.
                        lines.Add(str.TrimStart());
                    }
                }
            }

            // convert the list of lines into a single string
            foreach (string str in lines)
            {
                // Every line, the last one too, ends with CRLF, which the ReadLine calls on the
                // print side expect.
                wrappedText += str;
                wrappedText += "\r\n";
            }

            return wrappedText;
        }

        /// <summary>
        /// CreateWordWrapArray creates and ArrayList of strings that have
        /// the text properly wrapped for printing.
        /// </summary>
        /// <param name="text">Incoming string</param>
        /// <param name="printFont">Font used for printing</param>
        /// <param name="graphics">PrintPageEvent graphics structure</param>
        /// <param name="marginBounds">PrintPageEvent marginBoundes</param>
        /// <returns>ArrayList containing wrapped strings.</returns>
        private ArrayList CreateWordWrapArray(string text, Font printFont, Graphics graphics, Rectangle marginBounds)
        {
            // provides scrap area for destructive ops.
            ArrayList lines;
            // Working copy that gets shorter as each fitting piece is moved into the list.
            string tempLine = text;
            // Candidate break characters. A line from ReadLine has no CR or LF, so in practice it
            // breaks on spaces and tabs.
            char[] wordBreakChars = new char[] { ' ', '\t', '\r', '\n' };

            try
            {
                // Each pass of the loop takes the longest prefix that fits; a piece that fits is
                // moved to the list in one step.
                lines = new ArrayList();

                while (tempLine.Length > 0)
                {
                    // determine if this will fit as a single line.
                    SizeF size = graphics.MeasureString(tempLine, printFont);
                    if (size.Width > marginBounds.Width)
                    {

                        // starting at the end of the line and working towards
                        // the beginning of the line
                        for (int i = tempLine.Length - 1; i >= 0; i--)
                        {
                            // get the width of the leftmost i chars
                            size = graphics.MeasureString(tempLine.Substring(0, i), printFont);

                            // when we find the first substring of lins that
                            // fits, ...
                            if (size.Width <= marginBounds.Width)
                            {
                                // attempt to find the correct position to break
                                // line
                                int j = tempLine.LastIndexOfAny(wordBreakChars, i);
                                // A break at index 0 is not used, because it would leave an empty
                                // line and the loop would make no progress; the code cuts at i
                                // instead.
                                if (j > 0)
                                {
                                    // ...we break the line at a whitespce
                                    // character if we found one
                                    lines.Add(tempLine.Substring(0, j));
                                    // The remaining text starts with the whitespace character; the
                                    // caller trims it later.
                                    tempLine = tempLine.Substring(j);
                                }
                                else
                                {
                                    // ...or just split it at that
                                    // anywhere if we didn't
                                    lines.Add(tempLine.Substring(0, i));
                                    // Cuts a word that is too long mid-word at the widest prefix
                                    // that fits.
                                    tempLine = tempLine.Substring(i);
                                }
                                // ...then bust out of the inner loop.
                                break;
                            }
                        }
                    }
                    else
                    {
                        // if we don't need to chop the line, move it to 
                        // lines
                        lines.Add(tempLine);
                        // Clearing the text ends the outer loop.
                        tempLine = "";
                    }
                }
                // The finally block only clears the local variable; the list that was already
                // returned is not affected.
                return lines;
            }
            catch
            {
                // Any exception here leads to null, not a partial list.
                return null;
            }
            finally
            {
                lines = null;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handler that handles closing the dialog.
        /// </summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void OnClickCloseButton(object sender, System.EventArgs e)
        {
            // Closing only; the dialog sets no DialogResult here.
            this.Close();
        }

        /// <summary>
        /// Event hander that handles printing of the EULA text.
        /// </summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">Arguments describing the event.</param>
        private void OnClickPrintButton(object sender, System.EventArgs e) 
        {
            try
            {
                // Uses the font shown on screen, so the printed copy uses the theme font.
                printFont = rtbEula.Font;
                // Clearing the reader makes the first page of this job wrap the text again.
                textToPrint = null;
                // Margins of 100 hundredths of an inch (one inch) on every side; the Rectangle
                // only carries these four numbers.
                Rectangle printArea = new Rectangle( 100, 100, 100, 100);
                PrintDocument pd = new PrintDocument();
                pd.PrintPage += new PrintPageEventHandler(OnPagePrintEvent);
                pd.DefaultPageSettings.Margins = new Margins(printArea.X, printArea.Y, printArea.Width, printArea.Height);
                // Prints to the default printer without a print dialog.
                pd.Print();
            }
            catch (Exception exc) 
            {
                // Printing errors, including one from a failed wrap, are reported to the user and
                // not passed on to the caller.
                AlertDialog.Show(exc.Message);
            }
        }
        #endregion

    }
}
