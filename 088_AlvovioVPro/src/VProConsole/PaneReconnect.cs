/*
 * Shows the console's home-page pane for when the backup service on a computer cannot be reached,
 * with links to reconnect, deploy the agent or manage computer groups. The constructor stores the
 * owning PageHome and then calls LocalizeText, which replaces the designer's placeholder text with
 * string-table entries formatted with the product short name and the local machine name.
 * LocalizeText also hides the deploy and group links according to VProUIConfig. SetComputerName
 * later re-targets the computer-specific texts at another machine. Each link forwards to the
 * matching menu handler on MainForm, which is reached through PageHome's container.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Alvovio.Win32;

using Alvovio.UI.Controls;

using Alvovio.Resources;
using Alvovio.VPro.VProUI;
using Alvovio.VPro.VProConsole.Properties;

namespace Alvovio.VPro.VProConsole
{
    public class PaneReconnect : HomePagePane
    {
        private System.ComponentModel.IContainer components;
        private Label m_lblHeader;
        private LinkLabel m_llManageGroups;
        private LinkLabel m_llReconnect;

        private LinkLabel m_llDeployAgent;
        private Label m_lblReconnectDesc;

        private Label m_lblEditComputerListDesc;
        private PictureBox m_pbErrorIcon;
        private Label m_lblDeployAgentDesc;

        private PageHome m_PageHome;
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
            this.m_lblHeader = new System.Windows.Forms.Label();
            this.m_llReconnect = new System.Windows.Forms.LinkLabel();
            this.m_llManageGroups = new System.Windows.Forms.LinkLabel();
            this.m_llDeployAgent = new System.Windows.Forms.LinkLabel();
            this.m_lblReconnectDesc = new System.Windows.Forms.Label();
            this.m_lblDeployAgentDesc = new System.Windows.Forms.Label();
            this.m_lblEditComputerListDesc = new System.Windows.Forms.Label();
            this.m_pbErrorIcon = new System.Windows.Forms.PictureBox();
            this.ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbErrorIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.m_pbErrorIcon);
            this.ContentPanel.Controls.Add(this.m_lblEditComputerListDesc);
            this.ContentPanel.Controls.Add(this.m_lblDeployAgentDesc);
            this.ContentPanel.Controls.Add(this.m_lblReconnectDesc);
            this.ContentPanel.Controls.Add(this.m_llDeployAgent);
            this.ContentPanel.Controls.Add(this.m_llManageGroups);
            this.ContentPanel.Controls.Add(this.m_llReconnect);
            this.ContentPanel.Controls.Add(this.m_lblHeader);
            this.ContentPanel.Location = new System.Drawing.Point(15, 41);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(3);
            this.ContentPanel.Size = new System.Drawing.Size(494, 315);
            // 
            // pelvetroDropDownButton
            // 
            this.pelvetroDropDownButton.ArrowAccent = true;
            this.pelvetroDropDownButton.ArrowDirection = Alvovio.UI.Controls.PelvetroDropDownButton.Direction.Down;
            this.pelvetroDropDownButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pelvetroDropDownButton.Font = new System.Drawing.Font("Arial", 9F);
            this.pelvetroDropDownButton.Location = new System.Drawing.Point(467, 0);
            this.pelvetroDropDownButton.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
            this.pelvetroDropDownButton.Name = "pelvetroDropDownButton";
            this.pelvetroDropDownButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pelvetroDropDownButton.Size = new System.Drawing.Size(15, 26);
            this.pelvetroDropDownButton.TabIndex = 2;
            this.pelvetroDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblHeader
            // 
            this.m_lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblHeader.Location = new System.Drawing.Point(60, 11);
            this.m_lblHeader.Name = "m_lblHeader";
            this.m_lblHeader.Size = new System.Drawing.Size(418, 58);
            this.m_lblHeader.TabIndex = 0;
            this.m_lblHeader.Text = "*This program is unable to connect and communicate with the {0} backup service on" +
                " {1}.";
            this.m_lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_lblHeader.UseMnemonic = false;
            // 
            // m_llReconnect
            // 
            this.m_llReconnect.AutoSize = true;
            this.m_llReconnect.Location = new System.Drawing.Point(60, 80);
            this.m_llReconnect.Name = "m_llReconnect";
            this.m_llReconnect.Size = new System.Drawing.Size(64, 13);
            this.m_llReconnect.TabIndex = 1;
            this.m_llReconnect.TabStop = true;
            this.m_llReconnect.Text = "*Reconnect";
            this.m_llReconnect.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llReconnect_LinkClicked);
            // 
            // m_llManageGroups
            // 
            this.m_llManageGroups.AutoSize = true;
            this.m_llManageGroups.Location = new System.Drawing.Point(60, 220);
            this.m_llManageGroups.Name = "m_llManageGroups";
            this.m_llManageGroups.Size = new System.Drawing.Size(132, 13);
            this.m_llManageGroups.TabIndex = 5;
            this.m_llManageGroups.TabStop = true;
            this.m_llManageGroups.Text = "*Manage computer groups";
            this.m_llManageGroups.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llManageGroups_LinkClicked);
            // 
            // m_llDeployAgent
            // 
            this.m_llDeployAgent.AutoSize = true;
            this.m_llDeployAgent.Location = new System.Drawing.Point(60, 150);
            this.m_llDeployAgent.Name = "m_llDeployAgent";
            this.m_llDeployAgent.Size = new System.Drawing.Size(74, 13);
            this.m_llDeployAgent.TabIndex = 3;
            this.m_llDeployAgent.TabStop = true;
            this.m_llDeployAgent.Text = "*Deploy agent";
            this.m_llDeployAgent.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.m_llDeployAgent_LinkClicked);
            // 
            // m_lblReconnectDesc
            // 
            this.m_lblReconnectDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblReconnectDesc.Location = new System.Drawing.Point(70, 100);
            this.m_lblReconnectDesc.Name = "m_lblReconnectDesc";
            this.m_lblReconnectDesc.Size = new System.Drawing.Size(401, 46);
            this.m_lblReconnectDesc.TabIndex = 2;
            this.m_lblReconnectDesc.Text = "*Click this link to try and re-establish communication with the backup service on" +
                " {0}.";
            this.m_lblReconnectDesc.UseMnemonic = false;
            // 
            // m_lblDeployAgentDesc
            // 
            this.m_lblDeployAgentDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDeployAgentDesc.Location = new System.Drawing.Point(70, 170);
            this.m_lblDeployAgentDesc.Name = "m_lblDeployAgentDesc";
            this.m_lblDeployAgentDesc.Size = new System.Drawing.Size(401, 46);
            this.m_lblDeployAgentDesc.TabIndex = 4;
            this.m_lblDeployAgentDesc.Text = "*Click this link to deploy the {0} agent to {1}.";
            this.m_lblDeployAgentDesc.UseMnemonic = false;
            // 
            // m_lblEditComputerListDesc
            // 
            this.m_lblEditComputerListDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblEditComputerListDesc.Location = new System.Drawing.Point(70, 240);
            this.m_lblEditComputerListDesc.Name = "m_lblEditComputerListDesc";
            this.m_lblEditComputerListDesc.Size = new System.Drawing.Size(401, 46);
            this.m_lblEditComputerListDesc.TabIndex = 6;
            this.m_lblEditComputerListDesc.Text = "*Click this link to edit the list of computers that can be connected to and manag" +
                "ed.";
            this.m_lblEditComputerListDesc.UseMnemonic = false;
            // 
            // m_pbErrorIcon
            // 
            this.m_pbErrorIcon.Image = global::Alvovio.VPro.VProConsole.Properties.Resources._32_status_red;
            this.m_pbErrorIcon.Location = new System.Drawing.Point(16, 24);
            this.m_pbErrorIcon.Name = "m_pbErrorIcon";
            this.m_pbErrorIcon.Size = new System.Drawing.Size(32, 32);
            this.m_pbErrorIcon.TabIndex = 8;
            this.m_pbErrorIcon.TabStop = false;
            // 
            // PaneReconnect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "*Backup Service Connection";
            this.Name = "PaneReconnect";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.Size = new System.Drawing.Size(524, 371);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pbErrorIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public PaneReconnect(PageHome pageHome)
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();

            // The link handlers use this to reach MainForm; if it is null, every link click does
            // nothing.
            this.m_PageHome = pageHome;

            LocalizeText();
        }

        public void LocalizeText()
        {
            // The local machine name is the default target in all texts until SetComputerName
            // supplies another one.
            string computerName = SystemInformation.ComputerName;

            this.HeaderText = StringTable.Format("HEADER_DISCONNECTED", VProUtils.GetProductShortName());
            this.m_lblHeader.Text = StringTable.Format("MSG_DISCONNECTED", VProUtils.GetProductShortName(), computerName);

            this.m_llReconnect.Text = StringTable.GetString("LINK_RECONNECT");
            this.m_lblReconnectDesc.Text = StringTable.Format("MSG_DESC_RECONNECT", computerName);

            this.m_llDeployAgent.Text = StringTable.GetString("LINK_DEPLOY_AGENT");
            this.m_lblDeployAgentDesc.Text = StringTable.Format("MSG_DESC_DEPLOY_AGENT",
                                                    VProUtils.GetProductShortName(), computerName);

            this.m_llManageGroups.Text = StringTable.GetString("LINK_MANAGE_GROUPS");
            this.m_lblEditComputerListDesc.Text = StringTable.GetString("MSG_DESC_EDIT_COMPUTER_LIST");
    
            // Both the link and its description are hidden together, and nothing here sets them
            // visible again, so once hidden they stay hidden on later calls.
            if (!VProUIConfig.AllowDeploy)
            {
                m_llDeployAgent.Visible = false;
                m_lblDeployAgentDesc.Visible = false;
            }

            if (!VProUIConfig.AllowRemote)
            {
                m_llManageGroups.Visible = false;
                m_lblEditComputerListDesc.Visible = false;
            }
        }

        /// <summary>
        /// Only the header and the two descriptions that mention a computer are rewritten; for
        /// "SRV01", MSG_DISCONNECTED is formatted with the product short name and "SRV01". The link
        /// texts, the group-list description and visibility are left unchanged.
        /// </summary>
        public void SetComputerName(string sComputer)
        {
            m_lblHeader.Text = StringTable.Format("MSG_DISCONNECTED", 
                                                  VProUtils.GetProductShortName(), sComputer);
            m_lblReconnectDesc.Text = StringTable.Format("MSG_DESC_RECONNECT", sComputer);
            m_lblDeployAgentDesc.Text = StringTable.Format("MSG_DESC_DEPLOY_AGENT",
                                                          VProUtils.GetProductShortName(), sComputer);
        }

        /// <summary>
        /// Each check must pass in order; if the pane is not hosted under a MainForm the click is
        /// ignored, and the menu handler receives null event args.
        /// </summary>
        private void m_llReconnect_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_PageHome != null && m_PageHome.m_Container != null && m_PageHome.m_Container.TopLevelControl is MainForm)
            {
                (m_PageHome.m_Container.TopLevelControl as MainForm).miReconnect_Click(sender, null);
            }
        }

        private void m_llManageGroups_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_PageHome != null && m_PageHome.m_Container != null && m_PageHome.m_Container.TopLevelControl is MainForm)
            {
                (m_PageHome.m_Container.TopLevelControl as MainForm).miManageGroups_Click(sender, null);
            }
        }

        private void m_llDeployAgent_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_PageHome != null && m_PageHome.m_Container != null && m_PageHome.m_Container.TopLevelControl is MainForm)
            {
                (m_PageHome.m_Container.TopLevelControl as MainForm).miDeployAgent_Click(sender, null);
            }
        }
    }
}
