/*
 * Runs the installer's borderless wizard window: a left column of step markers, a header, a
 * content panel that shows one page control at a time, and Back, Next and Cancel buttons. A
 * Business object passed to the constructor drives the wizard. Button clicks go to its DoNext and
 * DoBack, and it updates the window through the public setters and AddPanelControl, which move to
 * the UI thread through Invoke when called from another thread. UpdateWizardSteps redraws the step
 * markers from Business.currentStep and Command.Action, first when the form is shown. The UI
 * culture is set before the designer code runs, and the top panel drags the window.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

using Installer.UIL.ucPanels;
using Installer.UIL.ucPages;
using Installer.BLL;
using Installer.Properties;
using Installer.Resources;

namespace Installer.UIL
{
    /// <summary>
    /// Borderless main window; it keeps no wizard state of its own beyond the key-sequence index
    /// and drag state, and reads the current step and action from businessObj each time it redraws.
    /// </summary>
    public class MainForm : ShadowedForm
    {
        /// <summary>
        /// Position in secretText of the next character MainForm_KeyPress expects; it runs from 0
        /// to secretText.Length - 1 and is reset to 0 once the whole sequence has been typed.
        /// </summary>
        private int    secretIndex    = 0;
        /// <summary>
        /// Character sequence that, typed in order while the form has focus, opens a message box
        /// with the version, assembly location and package names.
        /// </summary>
        private const string secretText = "debug";

        /// <summary>
        /// Win32 SendMessage import, used only by TurnShieldOn to send a message straight to the
        /// native handle of the Next button.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Like the other setters below, this uses Invoke rather than BeginInvoke, so a
        /// worker-thread caller blocks until the UI thread has applied the change, and the
        /// recursive call then takes the else branch.
        /// </summary>
        public void SetTitle(string title)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate() { SetTitle(title); }));
            }
            else
            {
                lblTitle.Text = title;
            }
        }

        public void SetHeader(string header)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    SetHeader(header);
                });
            }
            else
            {
                lblHeader.Text = header;
            }
        }

        public void SetBackVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    SetBackVisible(visible);
                });
            }
            else
            {
                btnBack.Visible = visible;
            }
        }

        public void SetNextVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    SetNextVisible(visible);
                });
            }
            else
            {
                btnNext.Visible = visible;
            }
        }

        public void SetCancelVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    SetCancelVisible(visible);
                });
            }
            else
            {
                btnCancel.Visible = visible;
            }
        }

        public void SetCloseButtonEnable(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    SetCloseButtonEnable(enabled);
                });
            }
            else
            {
                btnClose.Enabled = enabled;
            }
        }

        public void SetNextText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    SetNextText(text);
                });
            }
            else
            {
                btnNext.Text = text;
            }
        }

        /// <summary>
        /// With state true the Next button is switched to FlatStyle.System and sent message 0x160C
        /// with lParam 1; with false it only goes back to FlatStyle.Flat and nothing is sent.
        /// </summary>
        public void TurnShieldOn(bool state)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    TurnShieldOn(state);
                });
            }
            else
            {
                if (state)
                {
                    // FlatStyle.System hands painting to the operating system's own button
                    // control, so it must be set before the message that control is meant to act
                    // on.
                    this.btnNext.FlatStyle = FlatStyle.System;
                    SendMessage(this.btnNext.Handle, 0x160C, 0, 1);
                }
                else
                {
                    this.btnNext.FlatStyle = FlatStyle.Flat;
                }
            }
        }

        /// <summary>
        /// Holds the last window created by ShowWaitWindow; each call replaces the reference with a
        /// new Form.
        /// </summary>
        private Form waitWindow;

        /// <summary>
        /// Uses private variables to drag the window.
        /// </summary>
        private bool dragging = false;
        /// <summary>
        /// Mouse position, in the top panel's own coordinates, at the moment dragging began.
        /// </summary>
        private Point dragstartpoint = new Point();

        /// <summary>
        /// Container created by InitializeComponent that owns errorProvider1 and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The UI culture must be set before InitializeComponent, because every
        /// resources.ApplyResources call there looks up texts and layout for the current UI
        /// culture.
        /// </summary>
        public MainForm( Business businessObj )
        {
            this.businessObj = businessObj;
            // InstallerSettings.Culture is cast to an int and read as a Windows locale identifier;
            // this changes only the UI culture of the thread that builds the form.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo((int)businessObj.InstallerSettings.Culture);
            InitializeComponent();
        }

        /// <summary>
        /// Controller shared with the rest of the installer; this form reads its current step,
        /// action, packages and version and forwards navigation clicks to it.
        /// </summary>
        public Business businessObj;

        /// <summary>
        /// Shows one page at a time: the content panel is emptied before the new control is added,
        /// so a page can be removed just by showing another.
        /// </summary>
        public void AddPanelControl( UserControl newControl )
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate() { AddPanelControl( newControl ); } ));
            }
            else
            {
                pnlRightMain.Controls.Clear();
                pnlRightMain.Controls.Add( newControl );
            }
        }

        /// <summary>
        /// Next and Back only hand off to Business; any page change comes back through
        /// AddPanelControl and the setters.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            businessObj.DoNext();
        }
 
        private void btnBack_Click(object sender, EventArgs e)
        {
            businessObj.DoBack();
        }

        /// <summary>
        /// The Cancel button and the title-bar close button share ShowCancelWindow, so both follow
        /// the same rule about when to confirm.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ShowCancelWindow();
        }

        /// <summary>
        /// Marshals to the UI thread like the other setters, but the UI-thread branch changes no
        /// control.
        /// </summary>
        public void SetSettingsVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                    {
                        SetSettingsVisible(visible);
                    });
            }
            else
            {
            }
        }

        public void SetNextEnabled(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    SetNextEnabled(enabled);
                });
            }
            else
            {
                btnNext.Enabled = enabled;
            }
        }

        /// <summary>
        /// Unlike the other setters this has no InvokeRequired check, so callers must already be on
        /// the UI thread.
        /// </summary>
        public void SetErrorImage(Image image)
        {
            this.pbQuestLogon.Image = image;
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so this runs for keys typed while any child
        /// control has focus. A key that does not match leaves secretIndex unchanged instead of
        /// resetting it. Example: typing d, x, e, b, u, g moves the index 0→1, stays 1, then 2, 3,
        /// 4, and "g" at index 4 completes the sequence.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == secretText[secretIndex])
            {
                // Index 4 is the last position of a five-character sequence; the message box is
                // built here, and only here is the index reset to 0.
                if (secretIndex == secretText.Length - 1)
                {
                    // Version and assembly location come first, then each package's ProductName on
                    // its own line, joined by newline characters.
                    string c = businessObj.Version.ToString() + '\n' + businessObj.AssemblyLocation + '\n';

                    foreach (Package package in businessObj.Packages)
                    {
                        c += package.ProductName + "\n";
                    }

                    MessageBox.Show(c);
                    secretIndex = 0;
                }
                else
                {
                    secretIndex++;
                }
            }
        }

        /// <summary>
        /// The step markers are drawn on Shown, not in the constructor, so they reflect the step
        /// that Business has set by the time the window first appears.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            UpdateWizardSteps();
        }

        /// <summary>
        /// A window is created only when businessObj.DetectStarted is true; it is a plain 500 by
        /// 100 Form showing the localized wait text as its caption, owned by this form so it stays
        /// above it.
        /// </summary>
        public void ShowWaitWindow()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate()
                {
                    ShowWaitWindow();
                }
                );
            }
            else
            {
                if (businessObj.DetectStarted)
                {
                    waitWindow = new Form();
                    waitWindow.Text = strings.rsPleaseWait;
                    waitWindow.Width = 500; waitWindow.Height = 100;
                    waitWindow.Show(this);
                }
            }
        }

        public void CloseWaitWindow()
        {
        }

        /// <summary>
        /// These drag handlers are wired to pnlTop's mouse events in InitializeComponent, not to
        /// panel1's.
        /// </summary>
        private void panel1_MouseDown(object sender, MouseEventArgs e) {
          dragging = true;
          dragstartpoint = e.Location;
        }

        /// <summary>
        /// e.Location is relative to the top panel, which moves with the form, so the difference
        /// from dragstartpoint is how far the mouse moved since the last repaint. Example: grabbed
        /// at (10,5), a move to (14,7) shifts the form 4 pixels right and 2 down, after which the
        /// pointer is again near (10,5) in panel coordinates.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                this.Left = this.Left + (e.Location.X - dragstartpoint.X);
                this.Top = this.Top + (e.Location.Y - dragstartpoint.Y);
            }
        }

        private void panel1_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            ShowCancelWindow();
        }

        /// <summary>
        /// A confirmation dialog appears only while installing and before the Final step. Uninstall
        /// and other actions, or the Final step, close the form at once. The CancelSelection dialog
        /// is modal, and this method does not close the form after it returns.
        /// </summary>
        private void ShowCancelWindow()
        {
            if ((businessObj.Command.Action == Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Install) && (businessObj.currentStep != Business.InstallerSteps.Final))
            {
                String strCancelTitle = strings.rsProductSelectionCancelTitle;
                String strCancelText = strings.rsProductSelectionCancelText;
                CancelSelection cform = new CancelSelection();
                cform.ShowDialog();
            }
            else
            {
                this.Close();
            }
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Disabling the close button sets both its back and fore colours to white; enabling it
        /// again leaves those colours as they are.
        /// </summary>
        private void btnClose_EnabledChanged(object sender, EventArgs e)
        {
            if (!btnClose.Enabled)
            {
                btnClose.BackColor = Color.White;
                btnClose.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Refresh repaints each control at once instead of waiting for the message loop; with no
        /// InvokeRequired check, callers must be on the UI thread.
        /// </summary>
        public void UpdateBottomPanel() 
        {
            this.Refresh();
            pnlNavigation.Refresh();
            pnlBottom.Refresh();
            btnNext.Refresh();
        }

        /// <summary>
        /// All eight step labels are first reset to grey (136,136,136). Each case then marks
        /// earlier steps done with dark text (51,51,51), the current step in progress with teal
        /// (0,151,167), and later steps empty. Steps that no case names keep the grey labels and
        /// their current images.
        /// </summary>
        internal void UpdateWizardSteps()
        {
            lblWelcome.ForeColor            = Color.FromArgb(136,136,136);
            lblLicensing.ForeColor          = Color.FromArgb(136,136,136);
            lblLicenseAgreement.ForeColor   = Color.FromArgb(136,136,136);
            lblDestination.ForeColor        = Color.FromArgb(136,136,136);
            lblProductselection.ForeColor   = Color.FromArgb(136,136,136);
            lblPrerequisite.ForeColor       = Color.FromArgb(136,136,136);
            lblInstallation.ForeColor       = Color.FromArgb(136,136,136);
            lblFinish.ForeColor             = Color.FromArgb(136,136,136);

            switch (businessObj.currentStep)
            {
                case Business.InstallerSteps.Welcome:
                    pbWelcome.Image                     = Properties.Resources.event_in_progress;
                    pbLicenseagreement.Image            = Properties.Resources.event_empty;
                    pbLicensing.Image                   = Properties.Resources.event_empty;
                    pbDestination.Image                 = Properties.Resources.event_empty;
                    pbProductselection.Image            = Properties.Resources.event_empty;
                    pbPrerequisite.Image                = Properties.Resources.event_empty;
                    pbInstallation.Image                = Properties.Resources.event_empty;
                    pbFinish.Image                      = Properties.Resources.event_empty;

                    lblWelcome.ForeColor                = Color.FromArgb(0, 151, 167);
                    break;
                case Business.InstallerSteps.LicenseAgreement:
                    pbWelcome.Image                     = Properties.Resources.event_done;
                    pbLicenseagreement.Image            = Properties.Resources.event_in_progress;
                    pbLicensing.Image                   = Properties.Resources.event_empty;
                    pbDestination.Image                 = Properties.Resources.event_empty;
                    pbProductselection.Image            = Properties.Resources.event_empty;
                    pbPrerequisite.Image                = Properties.Resources.event_empty;
                    pbInstallation.Image                = Properties.Resources.event_empty;
                    pbFinish.Image                      = Properties.Resources.event_empty;

                    lblWelcome.ForeColor                = Color.FromArgb(51, 51, 51);
                    lblLicenseAgreement.ForeColor       = Color.FromArgb(0, 151, 167);
                    break;
                case Business.InstallerSteps.ProductLicensing:
                    pbWelcome.Image                     = Properties.Resources.event_done;
                    pbLicenseagreement.Image            = Properties.Resources.event_done;
                    pbLicensing.Image                   = Properties.Resources.event_in_progress;
                    pbDestination.Image                 = Properties.Resources.event_empty;
                    pbProductselection.Image            = Properties.Resources.event_empty;
                    pbPrerequisite.Image                = Properties.Resources.event_empty;
                    pbInstallation.Image                = Properties.Resources.event_empty;
                    pbFinish.Image                      = Properties.Resources.event_empty;

                    lblWelcome.ForeColor                = Color.FromArgb(51, 51, 51);
                    lblLicenseAgreement.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblLicensing.ForeColor              = Color.FromArgb(0, 151, 167);
                    break;
                case Business.InstallerSteps.DestinationSelection:
                    pbWelcome.Image                     = Properties.Resources.event_done;
                    pbLicenseagreement.Image            = Properties.Resources.event_done;
                    // DestinationSelection marks product selection done, while the
                    // ProductSelection case below leaves destination empty, so product selection
                    // is drawn as coming before destination.
                    pbProductselection.Image            = Properties.Resources.event_done;
                    pbLicensing.Image                   = Properties.Resources.event_done;
                    pbDestination.Image                 = Properties.Resources.event_in_progress;
                    pbPrerequisite.Image                = Properties.Resources.event_empty;
                    pbInstallation.Image                = Properties.Resources.event_empty;
                    pbFinish.Image                      = Properties.Resources.event_empty;

                    lblWelcome.ForeColor                = Color.FromArgb(51, 51, 51);
                    lblLicenseAgreement.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblProductselection.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblLicensing.ForeColor              = Color.FromArgb(51, 51, 51);
                    lblDestination.ForeColor            = Color.FromArgb(0, 151, 167);
                    break;
                // Only the Install action draws the normal marker row here; any other launch
                // action hides every step marker instead.
                case Business.InstallerSteps.ProductSelection:
                    if (businessObj.Command.Action == Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Install)
                    {
                        pbWelcome.Image = Properties.Resources.event_done;
                        pbLicenseagreement.Image = Properties.Resources.event_done;
                        pbLicensing.Image = Properties.Resources.event_done;
                        pbProductselection.Image = Properties.Resources.event_in_progress;
                        pbDestination.Image = Properties.Resources.event_empty;
                        pbPrerequisite.Image = Properties.Resources.event_empty;
                        pbInstallation.Image = Properties.Resources.event_empty;
                        pbFinish.Image = Properties.Resources.event_empty;

                        lblWelcome.ForeColor = Color.FromArgb(51, 51, 51);
                        lblLicenseAgreement.ForeColor = Color.FromArgb(51, 51, 51);
                        lblLicensing.ForeColor = Color.FromArgb(51, 51, 51);
                        lblProductselection.ForeColor = Color.FromArgb(0, 151, 167);
                    }
                    else
                    {
                        PrepareUninstallWizardUI();
                    }
                    break;

                case Business.InstallerSteps.Prerequisite:
                    pbWelcome.Image                     = Properties.Resources.event_done;
                    pbLicenseagreement.Image            = Properties.Resources.event_done;
                    pbLicensing.Image                   = Properties.Resources.event_done;
                    pbProductselection.Image            = Properties.Resources.event_done;
                    pbDestination.Image                 = Properties.Resources.event_done;
                    pbPrerequisite.Image                = Properties.Resources.event_in_progress;
                    pbInstallation.Image                = Properties.Resources.event_empty;
                    pbFinish.Image                      = Properties.Resources.event_empty;

                    lblWelcome.ForeColor                = Color.FromArgb(51, 51, 51);
                    lblLicenseAgreement.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblLicensing.ForeColor              = Color.FromArgb(51, 51, 51);
                    lblDestination.ForeColor            = Color.FromArgb(51, 51, 51);
                    lblProductselection.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblPrerequisite.ForeColor           = Color.FromArgb(0, 151, 167);
                    break;
                case Business.InstallerSteps.Installation:                    
                    pbWelcome.Image                     = Properties.Resources.event_done;
                    pbLicenseagreement.Image            = Properties.Resources.event_done;
                    pbLicensing.Image                   = Properties.Resources.event_done;
                    pbDestination.Image                 = Properties.Resources.event_done;
                    pbProductselection.Image            = Properties.Resources.event_done;
                    pbPrerequisite.Image                = Properties.Resources.event_done;
                    pbInstallation.Image                = Properties.Resources.event_in_progress;
                    pbFinish.Image                      = Properties.Resources.event_empty;

                    lblWelcome.ForeColor                = Color.FromArgb(51, 51, 51);
                    lblLicenseAgreement.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblLicensing.ForeColor              = Color.FromArgb(51, 51, 51);
                    lblDestination.ForeColor            = Color.FromArgb(51, 51, 51);
                    lblProductselection.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblPrerequisite.ForeColor           = Color.FromArgb(51, 51, 51);
                    lblInstallation.ForeColor           = Color.FromArgb(0, 151, 167);
                    break;
                // The uninstall step changes no image and leaves every label at the grey set
                // above.
                case Business.InstallerSteps.Uninstallation:
                    break;
                case Business.InstallerSteps.Final:
                    pbWelcome.Image                     = Properties.Resources.event_done;
                    pbLicenseagreement.Image            = Properties.Resources.event_done;
                    pbLicensing.Image                   = Properties.Resources.event_done;
                    pbDestination.Image                 = Properties.Resources.event_done;
                    pbProductselection.Image            = Properties.Resources.event_done;
                    pbPrerequisite.Image                = Properties.Resources.event_done;
                    pbInstallation.Image                = Properties.Resources.event_done;
                    pbFinish.Image                      = Properties.Resources.event_in_progress;

                    lblWelcome.ForeColor                = Color.FromArgb(51, 51, 51);
                    lblLicenseAgreement.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblLicensing.ForeColor              = Color.FromArgb(51, 51, 51);
                    lblDestination.ForeColor            = Color.FromArgb(51, 51, 51);
                    lblProductselection.ForeColor       = Color.FromArgb(51, 51, 51);
                    lblPrerequisite.ForeColor           = Color.FromArgb(51, 51, 51);
                    lblInstallation.ForeColor           = Color.FromArgb(51, 51, 51);
                    lblFinish.ForeColor                 = Color.FromArgb(0, 151, 167);
                    break;
            }
        }

        /// <summary>
        /// Hides the label and image of all eight steps; nothing in this form makes them visible
        /// again afterwards.
        /// </summary>
        private void PrepareUninstallWizardUI()
        {
            lblWelcome.Visible = false;
            pbWelcome.Visible = false;

            lblLicenseAgreement.Visible = false;
            pbLicenseagreement.Visible = false;

            lblLicensing.Visible = false;
            pbLicensing.Visible = false;

            pbProductselection.Visible = false;
            lblProductselection.Visible = false;

            pbDestination.Visible = false;
            lblDestination.Visible = false;

            pbPrerequisite.Visible = false;
            lblPrerequisite.Visible = false;

            pbInstallation.Visible = false;
            lblInstallation.Visible = false;

            pbFinish.Visible = false;
            lblFinish.Visible = false;
        }

        /// <summary>
        /// Disposes the designer container, and with it errorProvider1, only on an explicit
        /// dispose; base.Dispose then releases the form's controls and handle.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {

                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlLeftMain = new System.Windows.Forms.Panel();
            this.pnlNavigator = new System.Windows.Forms.Panel();
            this.pbLicensing = new System.Windows.Forms.PictureBox();
            this.lblLicensing = new System.Windows.Forms.Label();
            this.pbFinish = new System.Windows.Forms.PictureBox();
            this.pbInstallation = new System.Windows.Forms.PictureBox();
            this.pbPrerequisite = new System.Windows.Forms.PictureBox();
            this.pbDestination = new System.Windows.Forms.PictureBox();
            this.pbProductselection = new System.Windows.Forms.PictureBox();
            this.pbLicenseagreement = new System.Windows.Forms.PictureBox();
            this.pbWelcome = new System.Windows.Forms.PictureBox();
            this.lblInstallation = new System.Windows.Forms.Label();
            this.lblFinish = new System.Windows.Forms.Label();
            this.lblPrerequisite = new System.Windows.Forms.Label();
            this.lblDestination = new System.Windows.Forms.Label();
            this.lblProductselection = new System.Windows.Forms.Label();
            this.lblLicenseAgreement = new System.Windows.Forms.Label();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.pbQuestLogon = new System.Windows.Forms.PictureBox();
            this.pnlcopyright = new System.Windows.Forms.Panel();
            this.lblcopyright = new System.Windows.Forms.Label();
            this.pnlRightMain = new System.Windows.Forms.Panel();
            this.pnlNavigation = new System.Windows.Forms.Panel();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnMinimize = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlLeftMain.SuspendLayout();
            this.pnlNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicensing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFinish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstallation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrerequisite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDestination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProductselection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicenseagreement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbQuestLogon)).BeginInit();
            this.pnlcopyright.SuspendLayout();
            this.pnlNavigation.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLeftMain
            // 
            this.pnlLeftMain.BackColor = System.Drawing.Color.White;
            this.pnlLeftMain.Controls.Add(this.pnlNavigator);
            this.pnlLeftMain.Controls.Add(this.pbQuestLogon);
            resources.ApplyResources(this.pnlLeftMain, "pnlLeftMain");
            this.pnlLeftMain.Name = "pnlLeftMain";
            // 
            // pnlNavigator
            // 
            this.pnlNavigator.Controls.Add(this.pbLicensing);
            this.pnlNavigator.Controls.Add(this.lblLicensing);
            this.pnlNavigator.Controls.Add(this.pbFinish);
            this.pnlNavigator.Controls.Add(this.pbInstallation);
            this.pnlNavigator.Controls.Add(this.pbPrerequisite);
            this.pnlNavigator.Controls.Add(this.pbDestination);
            this.pnlNavigator.Controls.Add(this.pbProductselection);
            this.pnlNavigator.Controls.Add(this.pbLicenseagreement);
            this.pnlNavigator.Controls.Add(this.pbWelcome);
            this.pnlNavigator.Controls.Add(this.lblInstallation);
            this.pnlNavigator.Controls.Add(this.lblFinish);
            this.pnlNavigator.Controls.Add(this.lblPrerequisite);
            this.pnlNavigator.Controls.Add(this.lblDestination);
            this.pnlNavigator.Controls.Add(this.lblProductselection);
            this.pnlNavigator.Controls.Add(this.lblLicenseAgreement);
            this.pnlNavigator.Controls.Add(this.lblWelcome);
            resources.ApplyResources(this.pnlNavigator, "pnlNavigator");
            this.pnlNavigator.Name = "pnlNavigator";
            // 
            // pbLicensing
            // 
            this.pbLicensing.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbLicensing, "pbLicensing");
            this.pbLicensing.Name = "pbLicensing";
            this.pbLicensing.TabStop = false;
            // 
            // lblLicensing
            // 
            resources.ApplyResources(this.lblLicensing, "lblLicensing");
            this.lblLicensing.Name = "lblLicensing";
            // 
            // pbFinish
            // 
            this.pbFinish.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbFinish, "pbFinish");
            this.pbFinish.Name = "pbFinish";
            this.pbFinish.TabStop = false;
            // 
            // pbInstallation
            // 
            this.pbInstallation.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbInstallation, "pbInstallation");
            this.pbInstallation.Name = "pbInstallation";
            this.pbInstallation.TabStop = false;
            // 
            // pbPrerequisite
            // 
            this.pbPrerequisite.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbPrerequisite, "pbPrerequisite");
            this.pbPrerequisite.Name = "pbPrerequisite";
            this.pbPrerequisite.TabStop = false;
            // 
            // pbDestination
            // 
            this.pbDestination.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbDestination, "pbDestination");
            this.pbDestination.Name = "pbDestination";
            this.pbDestination.TabStop = false;
            // 
            // pbProductselection
            // 
            this.pbProductselection.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbProductselection, "pbProductselection");
            this.pbProductselection.Name = "pbProductselection";
            this.pbProductselection.TabStop = false;
            // 
            // pbLicenseagreement
            // 
            this.pbLicenseagreement.Image = global::Installer.Properties.Resources.event_empty;
            resources.ApplyResources(this.pbLicenseagreement, "pbLicenseagreement");
            this.pbLicenseagreement.Name = "pbLicenseagreement";
            this.pbLicenseagreement.TabStop = false;
            // 
            // pbWelcome
            // 
            this.pbWelcome.Image = global::Installer.Properties.Resources.event_in_progress;
            resources.ApplyResources(this.pbWelcome, "pbWelcome");
            this.pbWelcome.Name = "pbWelcome";
            this.pbWelcome.TabStop = false;
            // 
            // lblInstallation
            // 
            resources.ApplyResources(this.lblInstallation, "lblInstallation");
            this.lblInstallation.Name = "lblInstallation";
            // 
            // lblFinish
            // 
            resources.ApplyResources(this.lblFinish, "lblFinish");
            this.lblFinish.Name = "lblFinish";
            // 
            // lblPrerequisite
            // 
            resources.ApplyResources(this.lblPrerequisite, "lblPrerequisite");
            this.lblPrerequisite.Name = "lblPrerequisite";
            // 
            // lblDestination
            // 
            resources.ApplyResources(this.lblDestination, "lblDestination");
            this.lblDestination.Name = "lblDestination";
            // 
            // lblProductselection
            // 
            resources.ApplyResources(this.lblProductselection, "lblProductselection");
            this.lblProductselection.Name = "lblProductselection";
            // 
            // lblLicenseAgreement
            // 
            resources.ApplyResources(this.lblLicenseAgreement, "lblLicenseAgreement");
            this.lblLicenseAgreement.Name = "lblLicenseAgreement";
            // 
            // lblWelcome
            // 
            resources.ApplyResources(this.lblWelcome, "lblWelcome");
            this.lblWelcome.Name = "lblWelcome";
            // 
            // pbQuestLogon
            // 
            this.pbQuestLogon.Image = global::Installer.Properties.Resources.Quest_Installer_Icon_192;
            resources.ApplyResources(this.pbQuestLogon, "pbQuestLogon");
            this.pbQuestLogon.Name = "pbQuestLogon";
            this.pbQuestLogon.TabStop = false;
            // 
            // pnlcopyright
            // 
            this.pnlcopyright.BackColor = System.Drawing.Color.White;
            this.pnlcopyright.Controls.Add(this.lblcopyright);
            resources.ApplyResources(this.pnlcopyright, "pnlcopyright");
            this.pnlcopyright.Name = "pnlcopyright";
            // 
            // lblcopyright
            // 
            resources.ApplyResources(this.lblcopyright, "lblcopyright");
            this.lblcopyright.BackColor = System.Drawing.Color.White;
            this.lblcopyright.ForeColor = System.Drawing.Color.DarkGray;
            this.lblcopyright.Name = "lblcopyright";
            // 
            // pnlRightMain
            // 
            this.pnlRightMain.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pnlRightMain, "pnlRightMain");
            this.pnlRightMain.Name = "pnlRightMain";
            // 
            // pnlNavigation
            // 
            this.pnlNavigation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pnlNavigation.Controls.Add(this.btnNext);
            this.pnlNavigation.Controls.Add(this.btnCancel);
            this.pnlNavigation.Controls.Add(this.btnBack);
            this.pnlNavigation.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pnlNavigation, "pnlNavigation");
            this.pnlNavigation.Name = "pnlNavigation";
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(151)))), ((int)(((byte)(167)))));
            this.btnNext.FlatAppearance.BorderSize = 2;
            this.btnNext.ForeColor = System.Drawing.Color.Black;
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.White;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.White;
            this.btnBack.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.ForeColor = System.Drawing.Color.Black;
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Controls.Add(this.btnMinimize);
            this.pnlTop.Controls.Add(this.panel1);
            this.pnlTop.Controls.Add(this.lblHeader);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.ForeColor = System.Drawing.Color.White;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.pnlTop.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            this.pnlTop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::Installer.Properties.Resources.close;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.EnabledChanged += new System.EventHandler(this.btnClose_EnabledChanged);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackgroundImage = global::Installer.Properties.Resources.minimize;
            resources.ApplyResources(this.btnMinimize, "btnMinimize");
            this.btnMinimize.FlatAppearance.BorderSize = 0;
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.UseVisualStyleBackColor = false;
            this.btnMinimize.Click += new System.EventHandler(this.btnMinimize_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.ForeColor = System.Drawing.Color.Black;
            this.lblHeader.Name = "lblHeader";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTitle.Name = "lblTitle";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pictureBox1.Image = global::Installer.Properties.Resources.quest_logo_tdt_installer;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(184)))));
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(125)))), ((int)(((byte)(184)))));
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(133)))), ((int)(((byte)(194)))));
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.pnlLeftMain);
            this.Controls.Add(this.pnlcopyright);
            this.Controls.Add(this.pnlRightMain);
            this.Controls.Add(this.pnlNavigation);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            this.pnlLeftMain.ResumeLayout(false);
            this.pnlNavigator.ResumeLayout(false);
            this.pnlNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicensing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFinish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstallation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPrerequisite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDestination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProductselection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicenseagreement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbQuestLogon)).EndInit();
            this.pnlcopyright.ResumeLayout(false);
            this.pnlcopyright.PerformLayout();
            this.pnlNavigation.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Controls built by InitializeComponent; their layout and texts come from the localized
        /// form resources.
        /// </summary>
        private Panel pnlTop;
        private Panel pnlBottom;
        /// <summary>
        /// Content area whose only child is the page last passed to AddPanelControl.
        /// </summary>
        private Panel pnlRightMain;
        private Label lblHeader;
        private Label lblTitle;
        private Button btnClose;
        private Button btnMinimize;
        private Panel pnlLeft;
        private Panel pnlRight;
        private Panel pnlNavigation;
        private Button btnCancel;
        /// <summary>
        /// Next button whose visibility, enabled state, text and style are changed from other
        /// threads through the marshalled setters and TurnShieldOn.
        /// </summary>
        private Button btnNext;
        private Button btnBack;
        private PictureBox pictureBox1;
        private Panel panel1;
        private Label lblcopyright;
        private Panel pnlcopyright;
        private Panel pnlLeftMain;
        /// <summary>
        /// Picture box in the left column whose image SetErrorImage replaces.
        /// </summary>
        private PictureBox pbQuestLogon;
        private Panel pnlNavigator;
        /// <summary>
        /// Each step has an image and a label that UpdateWizardSteps colours and
        /// PrepareUninstallWizardUI hides.
        /// </summary>
        private PictureBox pbWelcome;
        private Label lblInstallation;
        private Label lblFinish;
        private Label lblPrerequisite;
        private Label lblDestination;
        private Label lblProductselection;
        private Label lblLicenseAgreement;
        private Label lblWelcome;
        private PictureBox pbLicenseagreement;
        private PictureBox pbFinish;
        private PictureBox pbInstallation;
        private PictureBox pbPrerequisite;
        private PictureBox pbDestination;
        private PictureBox pbProductselection;
        private PictureBox pbLicensing;
        private Label lblLicensing;
        /// <summary>
        /// Error provider attached to this form and owned by components.
        /// </summary>
        private ErrorProvider errorProvider1;
    }
}
