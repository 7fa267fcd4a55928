/*
 * Builds and shows a modal error dialog for one kind of error. The public static ShowErrorDlg
 * overloads all funnel into the four-argument form. That form creates the dialog through the
 * private constructor, picks the headline and recommended actions for the error kind from
 * resources, sets the error code and shows the dialog modally. Each RecommendedAction assignment
 * appends another paragraph to the read-only text box, so the order of assignments is the order
 * shown. The title and high-contrast colors are applied in the Load handler, after the text is
 * filled in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Alvovio.GIR.UIControl
{
    public class ErrorDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.PictureBox errorPicture;
        private System.Windows.Forms.Label errorTextLabel;
        private System.Windows.Forms.Label errorNumberLabel;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Read-only box that accumulates the recommended actions, one paragraph per
        /// RecommendedAction assignment.
        /// </summary>
        private System.Windows.Forms.RichTextBox msgDescriptionTextRTF;
        private Alvovio.UI.Controls.PelvetroButton okButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Private, so instances are only made by ShowErrorDlg. Localize runs after
        /// InitializeComponent because it writes to the OK button created there.
        /// </summary>
        private ErrorDlg()
        {
            //
            // Required designer support
            //
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Replaces the headline label's text, so when it is set more than once the last assignment
        /// wins.
        /// </summary>
        public string ErrorText
        {
            set
            {
                this.errorTextLabel.Text = value;
            }
        }

        /// <summary>
        /// -1 means no code and hides the number label. Any other value, 0 included, is formatted
        /// into the ErrorCode resource and shown, so 5 is displayed through that format with 5 as
        /// its argument.
        /// </summary>
        public int ErrorCode
        {
            set
            {
                if (value != -1)
                {
                    this.errorNumberLabel.Text = String.Format(Alvovio.GIR.UIControl.Properties.Resources.ErrorCode, value);
                    this.errorNumberLabel.Visible = true;
                }
                else
                {
                    this.errorNumberLabel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Write-only and appending: each assignment adds the text followed by two newlines, so
        /// assigning A1 and then A2 leaves A1, a blank line, A2 and a blank line. Setting it never
        /// clears earlier actions.
        /// </summary>
        public string RecommendedAction
        {
            set
            {
                msgDescriptionTextRTF.Text += value;
                msgDescriptionTextRTF.Text += "\n\n";
            }
        }

        /// <summary>
        /// Only the OK button's text is set here; the other texts come from ApplyResources or from
        /// ShowErrorDlg.
        /// </summary>
        private void Localize()
        {
            this.okButton.Text = Alvovio.GIR.UIControl.Properties.Resources.OKText;
        }

        /// <summary>
        /// Colors change only when Windows reports high contrast; otherwise the designer colors
        /// stay. It covers the form, the panel and both labels, but not the text box or the button.
        /// </summary>
        private void HighContrast()
        {
            if (SystemInformation.HighContrast == true)
            {
                this.BackColor = Color.Black;
                this.panel1.BackColor = Color.Black;
                this.errorTextLabel.BackColor = Color.Black;
                this.errorTextLabel.ForeColor = Color.White;
                this.errorNumberLabel.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// The shorter overloads pass String.Empty for missing text and -1 for a missing code,
        /// which hides the code label.
        /// </summary>
        public static void ShowErrorDlg(Alvovio.GIR.GIRObjects.ErrorList errorType)
        {
            ShowErrorDlg(errorType, String.Empty, String.Empty, -1);
        }

        public static void ShowErrorDlg(Alvovio.GIR.GIRObjects.ErrorList errorType, int errorCode)
        {
            ShowErrorDlg(errorType, String.Empty, String.Empty, errorCode);
        }

        public static void ShowErrorDlg(Alvovio.GIR.GIRObjects.ErrorList errorType, string msg)
        {
            ShowErrorDlg(errorType, msg, String.Empty, -1);
        }


        public static void ShowErrorDlg(Alvovio.GIR.GIRObjects.ErrorList errorType, string msg, int errorCode)
        {
            ShowErrorDlg(errorType, msg, String.Empty, errorCode);
        }

        public static void ShowErrorDlg(Alvovio.GIR.GIRObjects.ErrorList errorType, string msg, string details, int errorCode)
        {
            ErrorDlg dlg = new ErrorDlg();
            // The border is fixed in code after construction, so it overrides whatever the form's
            // resources applied.
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;

            // Every listed kind sets its headline, and most add one to three actions.
            // PREPARE_FAILED and CORRUPTIMAGE use msg itself as the headline, MOUNT_FAILED and
            // UNKNOWN format msg into the headline resource, and FAILEDTOMAPPATH formats it into
            // its first action; the other kinds ignore msg. A kind not listed here gets no
            // headline and no actions, only the code label when errorCode is not -1.
            switch (errorType)
            {
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_EIFNOTFOUND:
                    {
                        dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.ErrEifNotFound;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.EifAction1;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.EifAction2;
                    }
                    break;

                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_SPSINFONOTFOUND:
                    {
                        dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.ErrSpsInfoNotFound;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.SpsInfoAction1;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.SpsInfoAction2;
                    }
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_START_FAILED:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.FailedStartMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.FailedStartAction1;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_ON32BIT:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.On32BitMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.On32BitAction1;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_PIPECONNECTFAILED:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.UnableToConnectMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.UnableToConnectAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.UnableToConnectAction2;
                    break;

                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_NOENGINE:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.NoEngineMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoEngineAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoEngineAction2;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_PREPARE_FAILED:
                    dlg.ErrorText = msg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.PrepareFailedAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.PrepareFailedAction2;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_CORRUPTIMAGE:
                    dlg.ErrorText = msg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.CorruptImageAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.CorruptImageAction2;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.CorruptImageAction3;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_NODRIVER:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.NoDriverMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoDriverAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoDriverAction2;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_NONETWORK:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.NoNetworkMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoNetworkAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoNetworkAction2;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_MOUNT_FAILED:
                    dlg.ErrorText = String.Format(Alvovio.GIR.UIControl.Properties.Resources.MountFailedMsg, msg);
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.MountFailedAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.MountFailedAction2;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.MountFailedAction3;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_VERSIONMOUNT:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.VersionMountMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.VersionMountAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.VersionMountAction2;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.VersionMountAction3;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_OUTLOOK_MISSING:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.OutlookMissingMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.OutlookMissingAction1;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_OUTOFDRIVES:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.OutOfDrivesMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.OutOfDrivesAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.OutOfDrivesAction2;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.OutOfDrivesAction3;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_FAILEDTOMAPPATH:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.FailedToMapPathMsg;
                    dlg.RecommendedAction = String.Format(Alvovio.GIR.UIControl.Properties.Resources.FailedToMapPathAction1, msg);
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.FailedToMapPathAction2;
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_NOLICENSE:
                    dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.NoLicenseMsg;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoLicenseAction1;
                    dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.NoLicenseAction2;
                    break;
                // Unknown errors show only the formatted message with no recommended action, so
                // the text box stays empty.
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_UNKNOWN:
                    {
                        dlg.ErrorText = String.Format(Alvovio.GIR.UIControl.Properties.Resources.UnknownError, msg);
                    }
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_MISSING_VCSP1x64:
                    {
                        dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.MissingVCSP1x64;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.MissingVCSP1x64Action1;
                    }
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_MISSING_VCSP1x64_INSTALL_FAILURE:
                    {
                        dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.MissingVCSP1x64InstallFailure;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.MissingVCSP1x64Action1;
                    }
                    break;
                case Alvovio.GIR.GIRObjects.ErrorList.ERRORLIST_OUTLOOK2010_INCORRECT_OS:
                    {
                        dlg.ErrorText = Alvovio.GIR.UIControl.Properties.Resources.Ex2010IncorrectOS;
                        dlg.RecommendedAction = Alvovio.GIR.UIControl.Properties.Resources.Ex2010IncorrectOSAction;
                    }
                    break;
            }

            // The code is applied after the switch, so every kind, including those not listed,
            // gets the same label handling.
            dlg.ErrorCode = errorCode;
            // Owner is not set before this call, so null is passed and the dialog is unowned.
            // ShowDialog blocks until the OK button, Enter or Esc closes it.
            dlg.ShowDialog(dlg.Owner);
        }

        /// <summary>
        /// Wired to Load in InitializeComponent, so the title and high-contrast colors are applied
        /// just before first display, after ShowErrorDlg has filled in the text. Failures are shown
        /// in an error box rather than stopping the dialog.
        /// </summary>
        private void OnErrorDlgLoad(object sender, EventArgs e)
        {
            try
            {
                this.Text = Alvovio.GIR.UIControl.Properties.Resources.ProductNameError;

                HighContrast();
            }
            catch (Exception err)
            {
                ErrBox.Show(err);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, sizes and texts come from the form's localized resources through ApplyResources.
        /// The OK button is both AcceptButton and CancelButton, so Enter and Esc both close the
        /// dialog with DialogResult OK.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.okButton = new Alvovio.UI.Controls.PelvetroButton();
            this.errorNumberLabel = new System.Windows.Forms.Label();
            this.errorPicture = new System.Windows.Forms.PictureBox();
            this.errorTextLabel = new System.Windows.Forms.Label();
            this.msgDescriptionTextRTF = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.errorNumberLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // errorNumberLabel
            // 
            resources.ApplyResources(this.errorNumberLabel, "errorNumberLabel");
            this.errorNumberLabel.Name = "errorNumberLabel";
            // 
            // errorPicture
            // 
            this.errorPicture.BackColor = System.Drawing.Color.Transparent;
            this.errorPicture.Image = global::Alvovio.GIR.UIControl.Properties.Resources.Error48;
            resources.ApplyResources(this.errorPicture, "errorPicture");
            this.errorPicture.Name = "errorPicture";
            this.errorPicture.TabStop = false;
            // 
            // errorTextLabel
            // 
            resources.ApplyResources(this.errorTextLabel, "errorTextLabel");
            this.errorTextLabel.Name = "errorTextLabel";
            // 
            // msgDescriptionTextRTF
            // 
            resources.ApplyResources(this.msgDescriptionTextRTF, "msgDescriptionTextRTF");
            this.msgDescriptionTextRTF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.msgDescriptionTextRTF.Name = "msgDescriptionTextRTF";
            this.msgDescriptionTextRTF.ReadOnly = true;
            // 
            // ErrorDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.okButton;
            this.Controls.Add(this.msgDescriptionTextRTF);
            this.Controls.Add(this.errorTextLabel);
            this.Controls.Add(this.errorPicture);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnErrorDlgLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPicture)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
