/*
 * Shows the current ThreatCon level in a home-page pane and refreshes it with a WinForms timer.
 * The Load event reads the ShowThreatCon user preference, creates the timer and sets the header
 * and label texts. Setting Connection shares the connection with ThreatConUtil and calls
 * SetConnected, which starts or stops polling. If Connection is set before Load, only the
 * connected flag is recorded, and SetTimerInfo applies it once the timer exists. Each tick fetches
 * a ThreatConEntity and switches between the level display (name, image, settings link) and the
 * "unavailable" labels; hovering shows a tooltip chosen by the threshold.
 */
#region UltraControls
using System;
using System.Windows.Forms;
using Alvovio.SignedAssemblies;

using System.Drawing;
using System.Data;

using Alvovio.UI.Controls;
using Alvovio.UI.Forms;

using Alvovio.Resources;
using System.ComponentModel;

using Alvovio.VPro.VProUI;
#endregion UltraControls

namespace Alvovio.VPro.VProConsole
{
    public class PaneThreatCon : HomePagePane
    {
        /// <summary>
        /// Remembers the connection state so SetTimerInfo can apply it to a timer created after
        /// Connection was set.
        /// </summary>
        private bool m_bConnected;

        private System.Windows.Forms.Timer pollThreatConTimer;

        private System.ComponentModel.IContainer components;
        private PictureBox threatConPictureBox;
        private MnemonicLinkLabel threatConMnemonicLinkLabel;
        private Label nameThreatConLabel;
        private Label unavailableLabel;
        private Label netConnectionLabel;

        private VProConnection m_Connection;


        /// <summary>
        /// Defaults to true and is overwritten from user preferences at Load; when false, polling
        /// is never started and the disabled message is shown.
        /// </summary>
        private bool bShowThreatCon = true;

        private ToolTip m_tooltip;
        /// <summary>
        /// The last threshold read by SetThreatConThreshold; the picture tooltip is chosen from it.
        /// </summary>
        private int m_iCurrentThreshold;        
        /// <summary>
        /// The timer is not created here but in the Load handler, so SetConnected does nothing to
        /// polling until the pane loads.
        /// </summary>
        public PaneThreatCon()
        {
            InitializeComponent();
            m_tooltip = new ToolTip();
            //setting fonts
            nameThreatConLabel.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Bold);
            unavailableLabel.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(FontStyle.Bold);
        }

//       event handlers
        private void OnPaneThreatConLoad(object sender, EventArgs e)
        {
            try
            {
                SetInitialDetails();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnPollThreatConTimerTick(object sender, EventArgs e)
        {
            // The first tick comes 100 ms after SetTimerInfo; from then on the interval is 15 * 60
            // * 1000 = 900,000 ms, or 15 minutes.
            pollThreatConTimer.Interval = 15 * 60 * 1000;
            try
            {
                // The timer is stopped while the level is fetched and restarted only after
                // SetThreatConThreshold returns normally; if it throws, the catch shows the
                // exception and the timer stays disabled.
                pollThreatConTimer.Enabled = false;
                if (bShowThreatCon)
                {
                    SetThreatConThreshold();
                }
                pollThreatConTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        private void OnThreatConMnemonicLinkLabelClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                DlgChangeThreatConSettings dlgChangeThreatConSetting = new DlgChangeThreatConSettings(m_Connection);
                dlgChangeThreatConSetting.ShowDialog();
            }
            catch (Exception ex)
            {
                AlertDialog.Show(ex.ToString());
            }
        }

        /// <summary>
        /// The property is write-only, and a null value means disconnected.
        /// </summary>
        public VProConnection Connection
        {
            set 
            {
                m_Connection = value;
                ThreatConUtil.Connection = value;
                this.SetConnected(value != null);                
            }
        }

        // SetConnected
        //
        //  Make any changes to the ui base on whether we are connected to a
        //  client computer
        //
        public void SetConnected(bool connected)
        {
            m_bConnected = connected;

            if (pollThreatConTimer != null)
            {
                // Enabled follows the connection state, and Start or Stop then settles it; when
                // ThreatCon display is turned off, a connected pane still stops polling.
                pollThreatConTimer.Enabled = connected;
                if (connected)
                {
                    if (bShowThreatCon)
                    {
                        pollThreatConTimer.Start();
                    }
                    else
                    {
                        pollThreatConTimer.Stop();
                    }
                }
                else
                {
                    pollThreatConTimer.Stop();

                    // Only the disconnect path switches to the "unavailable" labels; a connect
                    // waits for the next tick to show the level.
                    SetControlVisibleStatus(connected);
                }
            }
        }

        private void SetInitialDetails()
        {
            // If no preferences are returned, bShowThreatCon keeps its default of true.
            UserPreferences up = UserPreferences.GetUserPreferences();
            if (up != null)
            {
                bShowThreatCon = up.ShowThreatCon;

            }
            // Both calls depend on bShowThreatCon having been read above.
            SetTimerInfo();
            BindControlResource();
        }
        private void BindControlResource()
        {
            HeaderText = StringTable.GetString("TITLE_THREATCON");
            threatConMnemonicLinkLabel.Text = StringTable.GetString("LINK_THREATCON_EVENT_TRIGGER");
  
            if (!bShowThreatCon)
            {
                unavailableLabel.Text = StringTable.GetString("LABEL_THREATCON_DISABLED");
                netConnectionLabel.Visible = false;
            }
            else
            {
                unavailableLabel.Text = StringTable.GetString("LABEL_UNAVAILABLE");
                netConnectionLabel.Text = StringTable.GetString("LABEL_CONNECTION");
                
            }

        }
        private void SetTimerInfo()
        {
            pollThreatConTimer = new System.Windows.Forms.Timer();
            // SetConnected below overrides this, leaving the timer running only when the pane is
            // connected and ThreatCon display is on.
            pollThreatConTimer.Enabled = true;
            pollThreatConTimer.Interval = 100;
            pollThreatConTimer.Tick += new EventHandler(OnPollThreatConTimerTick);

            // SetConnected checks wheter we are connected to the client computer
            // and starts the timer accordingly.
            SetConnected(m_bConnected);
        }

        private void SetThreatConThreshold()
        {
            // With no connection nothing is fetched, and the controls keep their current state.
            if (m_Connection != null)
            {
                ThreatConEntity threatConEntity = ThreatConUtil.GetThreatConEntity();

                // A threshold of 0 shows the "unavailable" labels, but the name, image and stored
                // threshold are still updated below.
                if (threatConEntity.Threshold != 0)
                {
                    SetControlVisibleStatus(true);
                }
                else
                {
                    SetControlVisibleStatus(false);
                }

                m_iCurrentThreshold = threatConEntity.Threshold;
                this.nameThreatConLabel.Text = threatConEntity.Name;
                threatConPictureBox.Image = threatConEntity.AssociateImage;

                this.threatConPictureBox.Refresh();
                this.Refresh();
                               
            }
             
        }
        /// <summary>
        /// Sets the visibility of the status 
        /// </summary>
        /// <param name="visibleStatus">truth value indicating controls are visible</param>
        private void SetControlVisibleStatus(bool visibleStatus)
        {
            // The two groups are exclusive: true shows the name, picture and link and hides both
            // status labels; false does the opposite.
            threatConMnemonicLinkLabel.Visible = visibleStatus;
            unavailableLabel.Visible = !visibleStatus;
            nameThreatConLabel.Visible = visibleStatus;
            netConnectionLabel.Visible = !visibleStatus;
            threatConPictureBox.Visible = visibleStatus;
        }

        private void PictureBox_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                string sToolTip = null;

                // Only thresholds 1 to 4 have descriptions; any other value, 0 included, leaves
                // sToolTip null, so the tooltip already set on the picture stays.
                switch (m_iCurrentThreshold)
                {
                    case 1:
                        sToolTip = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_1_DESC");
                        break;

                    case 2:
                        sToolTip = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_2_DESC");
                        break;

                    case 3:
                        sToolTip = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_3_DESC");
                        break;

                    case 4:
                        sToolTip = StringTable.GetString("UIM_LABEL_THREATCON_LEVEL_4_DESC");
                        break;
                }

                if (sToolTip != null)
                    m_tooltip.SetToolTip(this.threatConPictureBox, sToolTip);
            }
            catch
            {
                // gulp!!
            }
        }

        private void threatConMnemonicLinkLabel_MouseHover(object sender, System.EventArgs e)
        {
            try
            {
                m_tooltip.SetToolTip(this.threatConMnemonicLinkLabel, StringTable.GetString("TOOLTIP_THREATCON_EVENT_TRIGGER"));
            }
            catch
            {
                // gulp!!
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.threatConPictureBox = new System.Windows.Forms.PictureBox();
            this.threatConMnemonicLinkLabel = new Alvovio.UI.Controls.MnemonicLinkLabel();
            this.nameThreatConLabel = new System.Windows.Forms.Label();
            this.unavailableLabel = new System.Windows.Forms.Label();
            this.netConnectionLabel = new System.Windows.Forms.Label();
            this.panelHeader.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threatConPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(327, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.netConnectionLabel);
            this.ContentPanel.Controls.Add(this.unavailableLabel);
            this.ContentPanel.Controls.Add(this.nameThreatConLabel);
            this.ContentPanel.Controls.Add(this.threatConMnemonicLinkLabel);
            this.ContentPanel.Controls.Add(this.threatConPictureBox);
            this.ContentPanel.Size = new System.Drawing.Size(327, 85);
            // 
            // pelvetroDropDownButton
            // 
            this.pelvetroDropDownButton.ArrowAccent = true;
            this.pelvetroDropDownButton.ArrowDirection = Alvovio.UI.Controls.PelvetroDropDownButton.Direction.Down;
            this.pelvetroDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pelvetroDropDownButton.Font = new System.Drawing.Font("Arial", 9F);
            this.pelvetroDropDownButton.Location = new System.Drawing.Point(300, 0);
            this.pelvetroDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb(236, 234, 221);
            this.pelvetroDropDownButton.Name = "pelvetroDropDownButton";
            this.pelvetroDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pelvetroDropDownButton.Size = new System.Drawing.Size(14, 19);
            this.pelvetroDropDownButton.TabIndex = 2;
            this.pelvetroDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // threatConPictureBox
            // 
            this.threatConPictureBox.Location = new System.Drawing.Point(24, 28);
            this.threatConPictureBox.Name = "threatConPictureBox";
            this.threatConPictureBox.Size = new System.Drawing.Size(150, 30);
            this.threatConPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.threatConPictureBox.TabIndex = 1;
            this.threatConPictureBox.TabStop = false;
            this.threatConPictureBox.Visible = false;
            this.threatConPictureBox.MouseHover += new System.EventHandler(this.PictureBox_MouseHover);
            // 
            // threatConMnemonicLinkLabel
            // 
            this.threatConMnemonicLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.threatConMnemonicLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.threatConMnemonicLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.threatConMnemonicLinkLabel.LinkColor = System.Drawing.Color.SlateBlue;
            this.threatConMnemonicLinkLabel.Location = new System.Drawing.Point(22, 59);
            this.threatConMnemonicLinkLabel.Name = "threatConMnemonicLinkLabel";
            this.threatConMnemonicLinkLabel.Size = new System.Drawing.Size(293, 17);
            this.threatConMnemonicLinkLabel.TabIndex = 17;
            this.threatConMnemonicLinkLabel.TabStop = true;
            this.threatConMnemonicLinkLabel.Text = "*Change ThreatCon Response";
            this.threatConMnemonicLinkLabel.Visible = false;
            this.threatConMnemonicLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnThreatConMnemonicLinkLabelClicked);
            this.threatConMnemonicLinkLabel.MouseHover += new System.EventHandler(this.threatConMnemonicLinkLabel_MouseHover);
            // 
            // nameThreatConLabel
            // 
            this.nameThreatConLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameThreatConLabel.AutoSize = true;
            this.nameThreatConLabel.Location = new System.Drawing.Point(22, 8);
            this.nameThreatConLabel.Name = "nameThreatConLabel";
            this.nameThreatConLabel.Size = new System.Drawing.Size(97, 13);
            this.nameThreatConLabel.TabIndex = 21;
            this.nameThreatConLabel.Text = "*Level 2 : Elevated";
            this.nameThreatConLabel.Visible = false;
            // 
            // unavailableLabel
            // 
            this.unavailableLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.unavailableLabel.AutoSize = true;
            this.unavailableLabel.Location = new System.Drawing.Point(22, 8);
            this.unavailableLabel.Name = "unavailableLabel";
            this.unavailableLabel.Size = new System.Drawing.Size(136, 13);
            this.unavailableLabel.TabIndex = 22;
            this.unavailableLabel.Text = "*Current status unavailable.";
            // 
            // netConnectionLabel
            // 
            this.netConnectionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.netConnectionLabel.Location = new System.Drawing.Point(22, 28);
            this.netConnectionLabel.Name = "netConnectionLabel";
            this.netConnectionLabel.Size = new System.Drawing.Size(298, 30);
            this.netConnectionLabel.TabIndex = 23;
            this.netConnectionLabel.Text = "*Internet Connection required to update ThreatCon Information";
            // 
            // PaneThreatCon
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "Current ThreatCon Level";
            this.Name = "PaneThreatCon";
            this.Size = new System.Drawing.Size(327, 111);
            this.Load += new System.EventHandler(this.OnPaneThreatConLoad);
            this.panelHeader.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threatConPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
