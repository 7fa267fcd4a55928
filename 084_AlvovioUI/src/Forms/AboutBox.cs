/*
 * Builds and runs a fixed-size about dialog that lists installed products and modules in a list
 * view and shows the details of the selected one. Callers fill it with AddModuleInfo and the
 * property setters before showing it. OnLoad then picks a layout from the item count and selects
 * the first item. That selection raises SelectedIndexChanged, and HandleModuleSelection fills the
 * detail labels from the ModuleInfo stored in the item's Tag. The buttons show the EULA text, copy
 * every module's text to the clipboard, raise the public purchase and live-update delegates
 * through FireEvent, or start the stored support URL; clicking the logo starts the logo URL.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using Alvovio.UI.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.Properties;
using Alvovio.UI.Themes;
using Alvovio.Resources;
using System.Diagnostics;
using EnterpriseAboutBox = Alvovio.UI.Themes.Enterprise.AboutBox;

namespace Alvovio.UI.Forms
{
	/// <summary>
	/// Summary description for AboutBox.
	/// This class deals mainly with drawing the about box and it's components. The header image and the
	/// logo picture box provide transparency for the about box. The list of products and modules is placed
	/// in the listview.
	/// </summary>
	public class AboutBox : PelvetroForm
	{
		//*********************
		// Fields and Controls
		//*********************
		
		private System.ComponentModel.IContainer components;
		
		private string productName = "";	// Name of the product - displayed in header
		/// <summary>
		/// Stays null until Eula is set, and is handed unchanged to EulaDialog when the license
		/// button is clicked.
		/// </summary>
		private string eulaString;			// Eula text
		
		/// <summary>
		/// Default target of the support button, which SupportURL can replace; it goes straight to
		/// Process.Start, so the shell decides how it opens.
		/// </summary>
		private string supportURL = "http://www.vendor.example/techsupp/";

        /// <summary>
        /// Target of a logo click; a null or empty value makes pbProdLogo_Click do nothing.
        /// </summary>
        private string m_sLogoUrl = "http://www.vendor.example";

        private System.Windows.Forms.Label lblInstalled;
        private System.Windows.Forms.ListView lvInstalled;
        private System.Windows.Forms.ColumnHeader lvchFiller;
        private System.Windows.Forms.ColumnHeader lvchName;
        private System.Windows.Forms.ColumnHeader lvchVersion;
        private System.Windows.Forms.Label lblProdModuleDetails;
        private System.Windows.Forms.Label lblPLDetValManage;
        private System.Windows.Forms.Label lblPLDetManage;
        private System.Windows.Forms.Label lblPLDetValLicense;
        private System.Windows.Forms.Label lblPLDetLicense;
        private System.Windows.Forms.Label lblPLDetValInstallPath;
        private System.Windows.Forms.Label lblPLDetInstallPath;
        private System.Windows.Forms.Label lblPLDetValInstallDate;
        private System.Windows.Forms.Label lblPLDetInstallDate;
        private System.Windows.Forms.Label lblPLDetValCompany;
        private System.Windows.Forms.Label lblPLDetCompany;
        private System.Windows.Forms.Label lblPLDetValName;
        private System.Windows.Forms.Label lblPLDetName;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.PictureBox pbProdIcon;
        private PelvetroButton btnLicAgreement;
        private PelvetroButton btnCopyInfo;
        private PelvetroButton btnPurchase;
        private PelvetroButton btnSupport;
        private PelvetroButton btnOk;
        private System.Windows.Forms.Label lblWarning;
        private System.Windows.Forms.ImageList imageList;
        private PelvetroButton btnLiveUpdate;
        private System.Windows.Forms.PictureBox pbProdName;
        private System.Windows.Forms.Panel buttonContainerPanel;
        private System.Windows.Forms.Label lblPLDetValBuild;
        private System.Windows.Forms.Label lblPLDetBuildNumber;
        private System.Windows.Forms.PictureBox pbProdLogo;
		private System.Windows.Forms.Panel panel1;

		//****************
		//Event Delegate
		//****************
		public delegate void AboutEventHandler(object sender, AboutEventArgs e);

		/// Raised when the 'LiveUpdate' button is clicked
		public AboutEventHandler RequestLiveUpdateEvent;
		/// Raised when the 'Purchase' button is clicked
		public AboutEventHandler RequestPurchaseEvent;


		//**********
		// Methods
		//**********
		
		/// <summary>
		/// Class Constructor method
		/// </summary>
		public AboutBox()
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// These two buttons are passed to the base form's exclusion call; LocalizeText sets
			// their text itself from BUTTON_OK and BUTTON_SUPPORT.
			ExcludeControlFromLocalization(btnOk);
			ExcludeControlFromLocalization(btnSupport);
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is the container the ImageList was created with in InitializeComponent,
			// so disposing it also disposes that image list.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// The base call runs last, after the container, so the form's own controls are torn
			// down after it.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			lblInstalled = new System.Windows.Forms.Label();
			lvInstalled = new System.Windows.Forms.ListView();
			lvchFiller = new System.Windows.Forms.ColumnHeader();
			lvchName = new System.Windows.Forms.ColumnHeader();
			lvchVersion = new System.Windows.Forms.ColumnHeader();
			imageList = new System.Windows.Forms.ImageList(components);
			lblProdModuleDetails = new System.Windows.Forms.Label();
			lblPLDetValManage = new System.Windows.Forms.Label();
			lblPLDetManage = new System.Windows.Forms.Label();
			lblPLDetValLicense = new System.Windows.Forms.Label();
			lblPLDetLicense = new System.Windows.Forms.Label();
			lblPLDetValInstallPath = new System.Windows.Forms.Label();
			lblPLDetInstallPath = new System.Windows.Forms.Label();
			lblPLDetValInstallDate = new System.Windows.Forms.Label();
			lblPLDetInstallDate = new System.Windows.Forms.Label();
			lblPLDetValCompany = new System.Windows.Forms.Label();
			lblPLDetCompany = new System.Windows.Forms.Label();
			lblPLDetValName = new System.Windows.Forms.Label();
			lblPLDetName = new System.Windows.Forms.Label();
			lblCopyright = new System.Windows.Forms.Label();
			pbProdIcon = new System.Windows.Forms.PictureBox();
			lblWarning = new System.Windows.Forms.Label();
			pbProdName = new System.Windows.Forms.PictureBox();
			buttonContainerPanel = new System.Windows.Forms.Panel();
			this.btnCopyInfo = new Alvovio.UI.Controls.PelvetroButton();
			this.btnLicAgreement = new Alvovio.UI.Controls.PelvetroButton();
			this.btnPurchase = new Alvovio.UI.Controls.PelvetroButton();
			this.btnLiveUpdate = new Alvovio.UI.Controls.PelvetroButton();
			this.btnSupport = new Alvovio.UI.Controls.PelvetroButton();
			this.btnOk = new Alvovio.UI.Controls.PelvetroButton();
			lblPLDetValBuild = new System.Windows.Forms.Label();
			lblPLDetBuildNumber = new System.Windows.Forms.Label();
			pbProdLogo = new System.Windows.Forms.PictureBox();
			panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.pbProdIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbProdName)).BeginInit();
			this.buttonContainerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbProdLogo)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInstalled
			// 
			this.lblInstalled.AutoSize = true;
			this.lblInstalled.BackColor = System.Drawing.Color.Transparent;
			this.lblInstalled.Location = new System.Drawing.Point(116, 129);
			this.lblInstalled.Name = "lblInstalled";
			this.lblInstalled.Size = new System.Drawing.Size(160, 13);
			this.lblInstalled.TabIndex = 3;
			this.lblInstalled.Text = "Installed products and Modules :";
			this.lblInstalled.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lvInstalled
			// 
			this.lvInstalled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.lvInstalled.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.lvchFiller,
																						  this.lvchName,
																						  this.lvchVersion});
			this.lvInstalled.FullRowSelect = true;
			this.lvInstalled.HideSelection = false;
			this.lvInstalled.LargeImageList = this.imageList;
			this.lvInstalled.Location = new System.Drawing.Point(116, 147);
			this.lvInstalled.Name = "lvInstalled";
			this.lvInstalled.Size = new System.Drawing.Size(563, 52);
			this.lvInstalled.SmallImageList = this.imageList;
			this.lvInstalled.TabIndex = 5;
			this.lvInstalled.UseCompatibleStateImageBehavior = false;
			this.lvInstalled.View = System.Windows.Forms.View.Details;
			this.lvInstalled.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// lvchFiller
			// 
			this.lvchFiller.Text = "";
			this.lvchFiller.Width = 20;
			// 
			// lvchName
			// 
			this.lvchName.Text = "lvchName";
			this.lvchName.Width = 390;
			// 
			// lvchVersion
			// 
			this.lvchVersion.Text = "lvchVersion";
			this.lvchVersion.Width = 140;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblProdModuleDetails
			// 
			this.lblProdModuleDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblProdModuleDetails.AutoSize = true;
			this.lblProdModuleDetails.BackColor = System.Drawing.Color.Transparent;
			this.lblProdModuleDetails.Location = new System.Drawing.Point(116, 201);
			this.lblProdModuleDetails.Name = "lblProdModuleDetails";
			this.lblProdModuleDetails.Size = new System.Drawing.Size(123, 13);
			this.lblProdModuleDetails.TabIndex = 6;
			this.lblProdModuleDetails.Text = "Product Module Details :";
			// 
			// lblPLDetValManage
			// 
			this.lblPLDetValManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValManage.AutoSize = true;
			this.lblPLDetValManage.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValManage.Location = new System.Drawing.Point(177, 328);
			this.lblPLDetValManage.Name = "lblPLDetValManage";
			this.lblPLDetValManage.Size = new System.Drawing.Size(101, 13);
			this.lblPLDetValManage.TabIndex = 33;
			this.lblPLDetValManage.Text = "lblPLDetValManage";
			this.lblPLDetValManage.Visible = false;
			// 
			// lblPLDetManage
			// 
			this.lblPLDetManage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetManage.AutoSize = true;
			this.lblPLDetManage.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetManage.Location = new System.Drawing.Point(116, 328);
			this.lblPLDetManage.Name = "lblPLDetManage";
			this.lblPLDetManage.Size = new System.Drawing.Size(86, 13);
			this.lblPLDetManage.TabIndex = 32;
			this.lblPLDetManage.Text = "lblPLDetManage";
			this.lblPLDetManage.Visible = false;
			// 
			// lblPLDetValLicense
			// 
			this.lblPLDetValLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValLicense.AutoSize = true;
			this.lblPLDetValLicense.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValLicense.Location = new System.Drawing.Point(177, 311);
			this.lblPLDetValLicense.Name = "lblPLDetValLicense";
			this.lblPLDetValLicense.Size = new System.Drawing.Size(99, 13);
			this.lblPLDetValLicense.TabIndex = 31;
			this.lblPLDetValLicense.Text = "lblPLDetValLicense";
			this.lblPLDetValLicense.Visible = false;
			// 
			// lblPLDetLicense
			// 
			this.lblPLDetLicense.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetLicense.AutoSize = true;
			this.lblPLDetLicense.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetLicense.Location = new System.Drawing.Point(116, 311);
			this.lblPLDetLicense.Name = "lblPLDetLicense";
			this.lblPLDetLicense.Size = new System.Drawing.Size(84, 13);
			this.lblPLDetLicense.TabIndex = 30;
			this.lblPLDetLicense.Text = "lblPLDetLicense";
			this.lblPLDetLicense.Visible = false;
			// 
			// lblPLDetValInstallPath
			// 
			this.lblPLDetValInstallPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValInstallPath.AutoSize = true;
			this.lblPLDetValInstallPath.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValInstallPath.Location = new System.Drawing.Point(177, 294);
			this.lblPLDetValInstallPath.Name = "lblPLDetValInstallPath";
			this.lblPLDetValInstallPath.Size = new System.Drawing.Size(111, 13);
			this.lblPLDetValInstallPath.TabIndex = 29;
			this.lblPLDetValInstallPath.Text = "lblPLDetValInstallPath";
			// 
			// lblPLDetInstallPath
			// 
			this.lblPLDetInstallPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetInstallPath.AutoSize = true;
			this.lblPLDetInstallPath.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetInstallPath.Location = new System.Drawing.Point(116, 294);
			this.lblPLDetInstallPath.Name = "lblPLDetInstallPath";
			this.lblPLDetInstallPath.Size = new System.Drawing.Size(96, 13);
			this.lblPLDetInstallPath.TabIndex = 28;
			this.lblPLDetInstallPath.Text = "lblPLDetInstallPath";
			// 
			// lblPLDetValInstallDate
			// 
			this.lblPLDetValInstallDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValInstallDate.AutoSize = true;
			this.lblPLDetValInstallDate.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValInstallDate.Location = new System.Drawing.Point(177, 275);
			this.lblPLDetValInstallDate.Name = "lblPLDetValInstallDate";
			this.lblPLDetValInstallDate.Size = new System.Drawing.Size(112, 13);
			this.lblPLDetValInstallDate.TabIndex = 27;
			this.lblPLDetValInstallDate.Text = "lblPLDetValInstallDate";
			// 
			// lblPLDetInstallDate
			// 
			this.lblPLDetInstallDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetInstallDate.AutoSize = true;
			this.lblPLDetInstallDate.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetInstallDate.Location = new System.Drawing.Point(116, 275);
			this.lblPLDetInstallDate.Name = "lblPLDetInstallDate";
			this.lblPLDetInstallDate.Size = new System.Drawing.Size(97, 13);
			this.lblPLDetInstallDate.TabIndex = 26;
			this.lblPLDetInstallDate.Text = "lblPLDetInstallDate";
			// 
			// lblPLDetValCompany
			// 
			this.lblPLDetValCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValCompany.AutoSize = true;
			this.lblPLDetValCompany.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValCompany.Location = new System.Drawing.Point(177, 256);
			this.lblPLDetValCompany.Name = "lblPLDetValCompany";
			this.lblPLDetValCompany.Size = new System.Drawing.Size(106, 13);
			this.lblPLDetValCompany.TabIndex = 25;
			this.lblPLDetValCompany.Text = "lblPLDetValCompany";
			// 
			// lblPLDetCompany
			// 
			this.lblPLDetCompany.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetCompany.AutoSize = true;
			this.lblPLDetCompany.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetCompany.Location = new System.Drawing.Point(116, 256);
			this.lblPLDetCompany.Name = "lblPLDetCompany";
			this.lblPLDetCompany.Size = new System.Drawing.Size(91, 13);
			this.lblPLDetCompany.TabIndex = 24;
			this.lblPLDetCompany.Text = "lblPLDetCompany";
			// 
			// lblPLDetValName
			// 
			this.lblPLDetValName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValName.AutoSize = true;
			this.lblPLDetValName.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValName.Location = new System.Drawing.Point(177, 218);
			this.lblPLDetValName.Name = "lblPLDetValName";
			this.lblPLDetValName.Size = new System.Drawing.Size(90, 13);
			this.lblPLDetValName.TabIndex = 23;
			this.lblPLDetValName.Text = "lblPLDetValName";
			// 
			// lblPLDetName
			// 
			this.lblPLDetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetName.AutoSize = true;
			this.lblPLDetName.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetName.Location = new System.Drawing.Point(116, 218);
			this.lblPLDetName.Name = "lblPLDetName";
			this.lblPLDetName.Size = new System.Drawing.Size(75, 13);
			this.lblPLDetName.TabIndex = 22;
			this.lblPLDetName.Text = "lblPLDetName";
			// 
			// lblCopyright
			// 
			this.lblCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
			this.lblCopyright.Location = new System.Drawing.Point(116, 345);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(199, 13);
			this.lblCopyright.TabIndex = 34;
			this.lblCopyright.Text = "Copyright @ 2009 Alvovio Corporation";
			// 
			// pbProdIcon
			// 
			this.pbProdIcon.BackColor = System.Drawing.Color.Transparent;
			this.pbProdIcon.Location = new System.Drawing.Point(14, 48);
			this.pbProdIcon.Name = "pbProdIcon";
			this.pbProdIcon.Size = new System.Drawing.Size(64, 64);
			this.pbProdIcon.TabIndex = 35;
			this.pbProdIcon.TabStop = false;
			// 
			// lblWarning
			// 
			this.lblWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblWarning.BackColor = System.Drawing.Color.Transparent;
			this.lblWarning.Location = new System.Drawing.Point(116, 148);
			this.lblWarning.Name = "lblWarning";
			this.lblWarning.Size = new System.Drawing.Size(563, 50);
			this.lblWarning.TabIndex = 42;
			this.lblWarning.Text = "Warning";
			// 
			// pbProdName
			// 
			this.pbProdName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pbProdName.BackColor = System.Drawing.Color.Transparent;
			this.pbProdName.Location = new System.Drawing.Point(113, 80);
			this.pbProdName.Name = "pbProdName";
			this.pbProdName.Size = new System.Drawing.Size(534, 26);
			this.pbProdName.TabIndex = 43;
			this.pbProdName.TabStop = false;
			// 
			// buttonContainerPanel
			// 
			this.buttonContainerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonContainerPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.buttonContainerPanel.Controls.Add(this.btnCopyInfo);
			this.buttonContainerPanel.Controls.Add(this.btnLicAgreement);
			this.buttonContainerPanel.Controls.Add(this.btnPurchase);
			this.buttonContainerPanel.Controls.Add(this.btnLiveUpdate);
			this.buttonContainerPanel.Controls.Add(this.btnSupport);
			this.buttonContainerPanel.Controls.Add(this.btnOk);
			this.buttonContainerPanel.Location = new System.Drawing.Point(113, 378);
			this.buttonContainerPanel.Name = "buttonContainerPanel";
			this.buttonContainerPanel.Size = new System.Drawing.Size(569, 33);
			this.buttonContainerPanel.TabIndex = 44;
			// 
			// btnCopyInfo
			// 
			this.btnCopyInfo.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnCopyInfo.AutoSize = true;
			this.btnCopyInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnCopyInfo.Location = new System.Drawing.Point(129, 6);
			this.btnCopyInfo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnCopyInfo.Name = "btnCopyInfo";
			this.btnCopyInfo.Size = new System.Drawing.Size(75, 24);
			this.btnCopyInfo.TabIndex = 37;
			this.btnCopyInfo.Text = "Copy Info";
			this.btnCopyInfo.UseVisualStyleBackColor = false;
			this.btnCopyInfo.Click += new System.EventHandler(this.OnClickCopyInfoButton);
			// 
			// btnLicAgreement
			// 
			this.btnLicAgreement.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnLicAgreement.AutoSize = true;
			this.btnLicAgreement.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnLicAgreement.Location = new System.Drawing.Point(7, 6);
			this.btnLicAgreement.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnLicAgreement.Name = "btnLicAgreement";
			this.btnLicAgreement.Size = new System.Drawing.Size(112, 24);
			this.btnLicAgreement.TabIndex = 36;
			this.btnLicAgreement.Text = "License Agreement";
			this.btnLicAgreement.UseVisualStyleBackColor = false;
			this.btnLicAgreement.Click += new System.EventHandler(this.OnClickLicAgreementButton);
			// 
			// btnPurchase
			// 
			this.btnPurchase.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnPurchase.AutoSize = true;
			this.btnPurchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnPurchase.Location = new System.Drawing.Point(208, 6);
			this.btnPurchase.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnPurchase.Name = "btnPurchase";
			this.btnPurchase.Size = new System.Drawing.Size(66, 24);
			this.btnPurchase.TabIndex = 38;
			this.btnPurchase.Text = "Purchase";
			this.btnPurchase.UseVisualStyleBackColor = false;
			this.btnPurchase.Click += new System.EventHandler(this.OnClickPurchaseButton);
			// 
			// btnLiveUpdate
			// 
			this.btnLiveUpdate.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnLiveUpdate.AutoSize = true;
			this.btnLiveUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnLiveUpdate.Location = new System.Drawing.Point(357, 6);
			this.btnLiveUpdate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnLiveUpdate.Name = "btnLiveUpdate";
			this.btnLiveUpdate.Size = new System.Drawing.Size(77, 24);
			this.btnLiveUpdate.TabIndex = 41;
			this.btnLiveUpdate.Text = "Live Update";
			this.btnLiveUpdate.UseVisualStyleBackColor = false;
			this.btnLiveUpdate.Click += new System.EventHandler(this.OnClickLiveUpdateButton);
			// 
			// btnSupport
			// 
			this.btnSupport.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnSupport.AutoSize = true;
			this.btnSupport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnSupport.Location = new System.Drawing.Point(278, 6);
			this.btnSupport.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnSupport.Name = "btnSupport";
			this.btnSupport.Size = new System.Drawing.Size(75, 24);
			this.btnSupport.TabIndex = 39;
			this.btnSupport.Text = "*Support";
			this.btnSupport.UseVisualStyleBackColor = false;
			this.btnSupport.Click += new System.EventHandler(this.OnClickSupportButton);
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.AutoSize = true;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.btnOk.Location = new System.Drawing.Point(491, 6);
			this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 24);
			this.btnOk.TabIndex = 40;
			this.btnOk.Text = "*OK";
			this.btnOk.UseVisualStyleBackColor = false;
			this.btnOk.Click += new System.EventHandler(this.OnClickOkButton);
			// 
			// lblPLDetValBuild
			// 
			this.lblPLDetValBuild.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetValBuild.AutoSize = true;
			this.lblPLDetValBuild.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetValBuild.Location = new System.Drawing.Point(178, 237);
			this.lblPLDetValBuild.Name = "lblPLDetValBuild";
			this.lblPLDetValBuild.Size = new System.Drawing.Size(85, 13);
			this.lblPLDetValBuild.TabIndex = 46;
			this.lblPLDetValBuild.Text = "lblPLDetValBuild";
			// 
			// lblPLDetBuildNumber
			// 
			this.lblPLDetBuildNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPLDetBuildNumber.AutoSize = true;
			this.lblPLDetBuildNumber.BackColor = System.Drawing.Color.Transparent;
			this.lblPLDetBuildNumber.Location = new System.Drawing.Point(116, 237);
			this.lblPLDetBuildNumber.Name = "lblPLDetBuildNumber";
			this.lblPLDetBuildNumber.Size = new System.Drawing.Size(107, 13);
			this.lblPLDetBuildNumber.TabIndex = 45;
			this.lblPLDetBuildNumber.Text = "lblPLDetBuildNumber";
			// 
			// pbProdLogo
			// 
			this.pbProdLogo.BackColor = System.Drawing.Color.Transparent;
			this.pbProdLogo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbProdLogo.Dock = System.Windows.Forms.DockStyle.Right;
			this.pbProdLogo.Location = new System.Drawing.Point(72, 0);
			this.pbProdLogo.Name = "pbProdLogo";
			this.pbProdLogo.Size = new System.Drawing.Size(128, 32);
			this.pbProdLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbProdLogo.TabIndex = 47;
			this.pbProdLogo.TabStop = false;
			this.pbProdLogo.Click += new System.EventHandler(this.pbProdLogo_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.pbProdLogo);
			this.panel1.Location = new System.Drawing.Point(482, 6);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 32);
			this.panel1.TabIndex = 48;
			// 
			// AboutBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = Alvovio.UI.Properties.Resources.AboutBoxBackGround;
			this.ClientSize = new System.Drawing.Size(694, 418);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblPLDetValBuild);
			this.Controls.Add(this.lblPLDetBuildNumber);
			this.Controls.Add(this.buttonContainerPanel);
			this.Controls.Add(this.lblWarning);
			this.Controls.Add(this.pbProdName);
			this.Controls.Add(this.pbProdIcon);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.lblPLDetValManage);
			this.Controls.Add(this.lblPLDetManage);
			this.Controls.Add(this.lblPLDetValLicense);
			this.Controls.Add(this.lblPLDetLicense);
			this.Controls.Add(this.lblPLDetValInstallPath);
			this.Controls.Add(this.lblPLDetInstallPath);
			this.Controls.Add(this.lblPLDetValInstallDate);
			this.Controls.Add(this.lblPLDetInstallDate);
			this.Controls.Add(this.lblPLDetValCompany);
			this.Controls.Add(this.lblPLDetCompany);
			this.Controls.Add(this.lblPLDetValName);
			this.Controls.Add(this.lblPLDetName);
			this.Controls.Add(this.lblProdModuleDetails);
			this.Controls.Add(this.lvInstalled);
			this.Controls.Add(this.lblInstalled);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(700, 450);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(700, 450);
			this.Name = "AboutBox";
			((System.ComponentModel.ISupportInitialize)(this.pbProdIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbProdName)).EndInit();
			this.buttonContainerPanel.ResumeLayout(false);
			this.buttonContainerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbProdLogo)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		//****************
		//Private Methods
		//****************

		/// <summary>
		/// Sets the control settings that are required.
		/// </summary>
		private void InitControlSettings()
		{
			// Set Autosize properties.'AutoSize' property is off for Button, RadioButton and Checkbox by default to 
			// prevent a bug that certain fonts are cut-off. However, this can cause problems when resizing the fonts
			// longer or shorter. Also, the 'Button' controls do not have 'word-wrap' set to true. So, if not autosized
			// to fit the button size, the text might get cutoff as a result of this bug. Hence, auto-size this button.
			btnLiveUpdate.AutoSize			= true;
			btnLicAgreement.AutoSize		= true;
			btnCopyInfo.AutoSize			= true;
			btnPurchase.AutoSize			= true;
			
			// Set font for all labels
			btnLiveUpdate.Font				= EnterpriseAboutBox.TextFont;
			// The theme font replaces the designer's 8.25pt font; btnOk and btnSupport get no
			// theme font here and keep the designer font. The AutoSize buttons above resize to fit
			// the new font.
			btnLicAgreement.Font			= EnterpriseAboutBox.TextFont;
			btnCopyInfo.Font				= EnterpriseAboutBox.TextFont;
			btnPurchase.Font				= EnterpriseAboutBox.TextFont;
			lblCopyright.Font				= EnterpriseAboutBox.TextFont;
			lblInstalled.Font				= EnterpriseAboutBox.TextFont;
			lblPLDetValName.Font			= EnterpriseAboutBox.TextFont;
			lblPLDetCompany.Font			= EnterpriseAboutBox.TextFont;
			lblPLDetValCompany.Font			= EnterpriseAboutBox.TextFont;
			lblPLDetInstallDate.Font		= EnterpriseAboutBox.TextFont;
			lblPLDetValInstallDate.Font		= EnterpriseAboutBox.TextFont;
			lblPLDetName.Font				= EnterpriseAboutBox.TextFont;
			lblPLDetValInstallPath.Font		= EnterpriseAboutBox.TextFont;
			lblPLDetInstallPath.Font		= EnterpriseAboutBox.TextFont;
			lblProdModuleDetails.Font		= EnterpriseAboutBox.TextFont;
			lblWarning.Font					= EnterpriseAboutBox.TextFont;
			lblPLDetLicense.Font			= EnterpriseAboutBox.TextFont;
			lblPLDetValLicense.Font			= EnterpriseAboutBox.TextFont;
			lblPLDetManage.Font				= EnterpriseAboutBox.TextFont;
			lblPLDetValManage.Font			= EnterpriseAboutBox.TextFont;
			lblPLDetBuildNumber.Font		= EnterpriseAboutBox.TextFont;
			lblPLDetValBuild.Font			= EnterpriseAboutBox.TextFont;
			lvInstalled.Font				= EnterpriseAboutBox.TextFont;
		}

		/// <summary>
		/// Special widths and heights for 508. Because there is no text in listview and the warning,
		/// the sizes need to be recalculated. Also, the fonts and text location are different - this customization
		/// is also done here.
		/// </summary>
		private void Init508Environment()
		{
			int width = Width;
			// Changes are made only in high contrast mode: the width comes from
			// EnterpriseAboutBox.FormWidth applied to the current width, and the height is kept.
			if(SystemInformation.HighContrast)
			{
				width = EnterpriseAboutBox.FormWidth(Width);
				// Set dialog size
				Size = new Size(width, Height);

				// Try to hide images that will appear meshed with background
				pbProdName.Visible				= false;
				
				// Text also needs to be moved in case of high contrast mode, because there isn't enough space under the IMAGES.
				// They use text instead.
				lblWarning.Padding		= new System.Windows.Forms.Padding(lblWarning.Padding.Left, EnterpriseAboutBox.WarningVerticalPadding, lblWarning.Padding.Right, EnterpriseAboutBox.WarningVerticalPadding);
			}
		}

		/// <summary>
		/// Get the height of the warning label. The height value is used to change the positions of the warning label, 
		/// listview and the copyright position. These changes are to accomodate large text when users change the font size.
		/// </summary>
		/// <returns></returns>
		private int GetWarningLabelTextHeight()
		{
			// Measures the warning text wrapped at the label's current width; only the height is
			// returned, truncated to int.
			Graphics g = Graphics.FromHwnd(lblWarning.Handle);
			return (int) g.MeasureString(lblWarning.Text, lblWarning.Font, lblWarning.Width).Height;
		}

		/// <summary>
		/// Localize text
		/// </summary>
		public override void  LocalizeText()
		{
			btnOk.Text						= StringTable.GetString("BUTTON_OK");
			btnSupport.Text					= StringTable.GetString("BUTTON_SUPPORT");
			btnLiveUpdate.Text				= StringTable.GetString("BUTTON_LIVEUPDATE");
			btnLicAgreement.Text			= StringTable.GetString("BUTTON_LICAGREEMENT");
			btnCopyInfo.Text				= StringTable.GetString("BUTTON_COPYINFO");
			btnPurchase.Text				= StringTable.GetString("BUTTON_PURCHASE");
			lvchName.Text					= StringTable.GetString("COLHEAD_NAME");
			lvchVersion.Text				= StringTable.GetString("COLHEAD_VERSION");
			lblInstalled.Text				= StringTable.GetString("LABEL_INSTALLEDPRODUCTS");
			lblProdModuleDetails.Text		= StringTable.GetString("LABEL_PRODMODULEDETAILS");
			lblPLDetName.Text				= StringTable.GetString("LABEL_PLDET_NAME");
			lblPLDetBuildNumber.Text		= StringTable.GetString("LABEL_PLDET_BUILDNUMBER");
			lblPLDetCompany.Text			= StringTable.GetString("LABEL_PLDET_CO");
			lblPLDetInstallDate.Text		= StringTable.GetString("LABEL_PLDET_INSTALLDATE");
			lblPLDetInstallPath.Text		= StringTable.GetString("LABEL_PLDET_INSTALLPATH");
			lblWarning.Text					= StringTable.GetString("LABEL_ABOUT_WARNING");
			lblPLDetLicense.Text			= StringTable.GetString("LABEL_PLDET_LICENSE");
			lblPLDetManage.Text				= StringTable.GetString("LABEL_PLDET_MANAGE");

			// Caption text length changes with the language, so each caption label is paired with
			// its value label. LayoutColumn2 is called once, after all seven pairs are registered.
			ControlAligner controlAligner = new ControlAligner();
			controlAligner.AddControls(lblPLDetName, lblPLDetValName);
			controlAligner.AddControls(lblPLDetBuildNumber, lblPLDetValBuild);
			controlAligner.AddControls(lblPLDetCompany, lblPLDetValCompany);
			controlAligner.AddControls(lblPLDetInstallDate, lblPLDetValInstallDate);
			controlAligner.AddControls(lblPLDetInstallPath, lblPLDetValInstallPath);
			controlAligner.AddControls(lblPLDetLicense, lblPLDetValLicense);
			controlAligner.AddControls(lblPLDetManage, lblPLDetValManage);
			controlAligner.LayoutColumn2();
		}

		/// <summary>
		/// Called when we initialize the about box
		/// </summary>
		private void InitializeAtLoadTime()
		{
			// Steps run in this order: select the first item, which fills the details; apply the
			// theme fonts; apply high-contrast sizing; position vertically; and last move focus
			// from the list to OK.
			InitializeListView();
			InitControlSettings();
			Init508Environment();

			// Runs after Init508Environment so it uses the form's final Height.
			InitDialogVerticalAlignment();
			btnOk.Focus();
			btnOk.Select();
		}
		
		/// <summary>
		/// Position AboutBox vertically
		/// </summary>
		private void InitDialogVerticalAlignment()
		{
			if(this.StartPosition == FormStartPosition.CenterScreen)
			{
				int screenHeight = Screen.PrimaryScreen.Bounds.Height;
				// Example: a 1080-pixel-high primary screen and a 450-pixel form give a top of
				// (1080 - 450) / 2 = 315. X is kept as it is, and only the primary screen is
				// measured.
				int compHeight = (screenHeight - Height) / 2;
				this.Location = new Point(Location.X, compHeight);
			}
		}

		/// <summary>
		/// Initialize List View
		/// </summary>
		private void InitializeListView()
		{
			// With no items there is nothing to select, and the detail labels keep their designer
			// text.
			if ( lvInstalled.Items.Count <= 0)
				return;
			//Initial Selection
			lvInstalled.Items[0].Selected = true;
			// Selecting item 0 just above raises SelectedIndexChanged, so the first module's
			// details are already filled before this focus call.
			lvInstalled.Focus();
		}

		/// <summary>
		/// When the module is selected, should the information be displayed. This involves doing pre-work such
		/// as adjusting positions of labels, ettc.
		/// </summary>
		private void HandleModuleSelection()
		{
			// Deselecting also raises SelectedIndexChanged with nothing selected; in that case the
			// labels keep the last module's values.
			if (lvInstalled.SelectedIndices.Count <= 0)
				return;

			int selIndex = lvInstalled.SelectedIndices[0];
			// AddModuleInfo sets Tag; an item added straight through AboutBoxListView without a
			// Tag yields null, and its details are not shown.
			ModuleInfo info = (ModuleInfo) lvInstalled.Items[selIndex].Tag;
			if (info != null)
			{
				//Display License
				if(info.LicenseInfo!= null)
				{
					// ShowLicense toggles both license labels together. When LicenseInfo is null,
					// the previous visibility and text are kept.
					this.ShowLicense = info.ShowLicense;
					lblPLDetValLicense.Text	= info.LicenseInfo;
				}
				//Display Name
				lblPLDetValName.Text	= info.ModuleName;

				//Display Company
				lblPLDetValCompany.Text	= info.LicensedToCompany;

				//Display Build 
				lblPLDetValBuild.Text	= info.Version;

				//Display Install Date
				if(info.ModuleInstallDate != DateTime.MinValue)
				{
					// DateTime.MinValue marks an unknown install date, which is shown as
					// MSG_NOT_AVAILABLE instead.
					lblPLDetValInstallDate.Text = info.ModuleInstallDate.ToLongDateString();
				}
				else
				{
					lblPLDetValInstallDate.Text =  StringTable.GetString("MSG_NOT_AVAILABLE");
				}
				// Display Installation path
				if(info.ModuleInstallPath == null || info.ModuleInstallPath.Length == 0)
				{
					lblPLDetValInstallPath.Text = StringTable.GetString("MSG_NOT_AVAILABLE");
				}
				else
				{
					lblPLDetValInstallPath.Text	= info.ModuleInstallPath;
				}

				// Display Management Server
				if(info.ManagementSystem == null || info.ManagementSystem.Length == 0)
				{
					// With no management system, both manage labels are hidden. When more than one
					// item is listed, the warning takes the caption's row at (116, 328); with a
					// single item, the warning stays where OnLoad put it.
					lblPLDetManage.Visible		= false; // hardcoded
					lblPLDetValManage.Visible	= false;
					if (lvInstalled.Items.Count > 1) // Case when only one item is listed - all details displayed in one page
					{
						lblWarning.Location = lblPLDetManage.Location; // shift the location of the WARNING field on the dialog
					}
				}
				else
				{
					// Shown again explicitly, because an earlier selection may have hidden them.
					lblPLDetManage.Visible		= true; // hardcoded
					lblPLDetValManage.Visible	= true;
					lblPLDetValManage.Text		= info.ManagementSystem;
				}
			}
		}

		//********************
		//Public API Methods
		//********************

		/// <summary>
		/// Add Module information to the products list
		/// </summary>
		/// <param name="prodInfo"></param>
		public void AddModuleInfo(ModuleInfo prodInfo)
		{
			// A null module is ignored without notice.
			if (prodInfo == null)
				return;
			ListViewItem lvItem = new ListViewItem();
			if (prodInfo.Icon != null)
			{
				imageList.Images.Add(prodInfo.Icon);
			}
			// Index of the most recently added image: the icon just added, or the last icon added
			// before it when this module has none. The index is -1 while the image list is empty.
			lvItem.ImageIndex = imageList.Images.Count - 1;
			lvItem.Tag = prodInfo;
			lvItem.Text = "";
			// Column 0 is the 20-pixel filler that carries only the icon, so its text is empty.
			// Name and version fill columns 1 and 2. The sunset version is a fourth subitem with
			// no column header, so the details view does not show it.
			lvItem.SubItems.Add(prodInfo.Name);
			lvItem.SubItems.Add(prodInfo.Version);
			lvItem.SubItems.Add( prodInfo.SunsetVersion );
			lvInstalled.Items.Add(lvItem);
		}

		public PictureBox HeaderImageBackground
		{
			get { return null; }
			set 
			{ 
			}
		}

		/// <summary>
		/// Set flag to not display License Agreements
		/// </summary>
		public bool ShowLicense
		{
			set
			{
				// Write-only; both license labels always share one visibility.
				lblPLDetLicense.Visible		= value;
				lblPLDetValLicense.Visible	= value;
			}
		}

		/// <summary>
		/// Add eula text
		/// </summary>
		public string Eula
		{
			get 
			{
				return eulaString;
			}

			set 
			{
				eulaString = value;
			}
		}

		/// <summary>
		/// Set support URL
		/// </summary>
		public string SupportURL
		{
			get
			{
				return supportURL;
			}
			set
			{
				supportURL = value;
			}
		}

		/// <summary>
		/// Set the AboutBox Caption text
		/// </summary>
		public string Caption
		{
			get
			{
				return Text;
			}
			set
			{
				// The value is inserted into the CAPTION_ABOUTBOX template, so the getter returns
				// the formatted title, not the string that was assigned.
				Text	= StringTable.Format("CAPTION_ABOUTBOX", value);
			}
		}

		/// <summary>
		/// Set/Get the product logo
		/// </summary>
		public Image ProductLogo
		{
			get
			{
				return pbProdLogo.Image;
			}
			set
			{
				// pbProdLogo uses AutoSize and is docked right inside panel1, so it takes the
				// image's size and stays aligned to the panel's right edge.
				pbProdLogo.Image	= value;
			}
		}

		/// <summary>
		/// Set/Get the Logo URL link
		/// </summary>
		public string ProductUrl 
		{
			get
			{
				return m_sLogoUrl;
			}
			set
			{
				m_sLogoUrl	= value;
			}
		}

		/// <summary>
		/// Set/Get product icon
		/// </summary>
		public Image ProductIcon 
		{
			get { return pbProdIcon.Image; }
			set { pbProdIcon.Image	= value; }
		}

		/// <summary>
		/// Set/Get product name image
		/// </summary>
		public Image ProductNameImage 
		{
			get { return pbProdName.Image; }
			set { pbProdName.Image	= value; }
		}

		/// <summary>
		/// Set/Get product name text
		/// </summary>
		public string ProductNameText 
		{
			get { return productName; }
			set { productName		= value; }
		}

		/// <summary>
		/// Set/Get the Copyright string
		/// </summary>
		public string CopyrightString
		{
			get
			{
				return lblCopyright.Text;
			}
			set
			{
				lblCopyright.Text	= value;
			}
		}

		//****************
		//Public API only
		//****************
		
		/// <summary>
		/// Access Listview of products 
		/// </summary>
		public ListView AboutBoxListView
		{
			get { return lvInstalled; }
		}

		/// <summary>
		/// Acess warning label
		/// </summary>
		public Label AboutBoxWarningLabel
		{
			get { return lblWarning; }
		}

		/// <summary>
		/// Access 'Product module Details' label
		/// </summary>
		public Label AboutBoxProdModuleDetailsLabel
		{
			get { return lblProdModuleDetails; }
		}

		/// <summary>
		/// Access "License Agreement" button
		/// </summary>
		public PelvetroButton AboutBoxLicAgreementButton
		{
			get { return btnLicAgreement; }
		}

		/// <summary>
		/// Access "Copy Info" button
		/// </summary>
		public PelvetroButton AboutBoxCopyInfoButton
		{
			get { return btnCopyInfo; }
		}

		/// <summary>
		/// Access "Purchase" button
		/// </summary>
		public PelvetroButton AboutBoxPurchaseButton
		{
			get { return btnPurchase; }
		}

		/// <summary>
		/// Access "Support" button
		/// </summary>
		public PelvetroButton AboutBoxSupportButton
		{
			get { return btnSupport; }
		}

		/// <summary>
		/// Access "Live Update" button
		/// </summary>
		public PelvetroButton AboutBoxLiveUpdateButton
		{
			get { return btnLiveUpdate; }
		}		

		/// <summary>
		/// Called when the selected module in the listview changes
		/// </summary>
		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			HandleModuleSelection();
		}

		/// <summary>
		/// Called when Live update button is clicked
		/// </summary>
		private void OnClickLiveUpdateButton(object sender, System.EventArgs e)
		{
			// Live update arguments carry no module, unlike purchase.
			if (this.RequestLiveUpdateEvent != null)
				FireEvent(RequestLiveUpdateEvent, new object[] { sender, new AboutEventArgs() });
		}

		/// <summary>
		/// Called when the EULA button is clicked
		/// </summary>
		private void OnClickLicAgreementButton(object sender, System.EventArgs e)
		{
			// The dialog is modal. The text is null if Eula was never set.
			EulaDialog dialog		= new EulaDialog(eulaString);
			dialog.Icon				= this.Icon;
			dialog.ShowDialog();
		}

		/// <summary>
		/// Called when copy info button is clicked
		/// </summary>
		private void OnClickCopyInfoButton(object sender, System.EventArgs e)
		{
			// Each module's ToString is written on its own CRLF-terminated line, and items with no
			// Tag are skipped. For example, two modules A and B give "A\r\nB\r\n".
			if(lvInstalled.Items.Count <= 0) return;

			string sData = "";
			for(int i = 0; i < lvInstalled.Items.Count; i++)
			{
				ModuleInfo info = (ModuleInfo) lvInstalled.Items[i].Tag;
				if (info != null)
				{
					sData += info.ToString() + "\r\n";
				}
			}
			try
			{
				// Clipboard.SetDataObject throws ExternalException when the clipboard cannot be
				// written; that case is reported with the insufficient-privilege message.
				Clipboard.SetDataObject(sData);
			}
			catch(System.Runtime.InteropServices.ExternalException)
			{
				AlertDialog.Show(StringTable.GetString("ERR_TASK_INSUFFICIENTPRIV"),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Called when purchase button is clicked
		/// </summary>
		private void OnClickPurchaseButton(object sender, System.EventArgs e)
		{
			// The arguments carry the selected ModuleInfo, or null when nothing is selected.
			if (RequestPurchaseEvent != null)
				FireEvent(RequestPurchaseEvent, new object[] { sender, new AboutEventArgs(GetSelectedModule()) });
		}

		/// <summary>
		/// Called when support button is clicked
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand) ]

		protected void OnClickSupportButton(object sender, System.EventArgs e)
		{
			try
			{
				// Only SecurityException is caught here; any other exception from Process.Start
				// propagates to the caller.
				System.Diagnostics.Process.Start(supportURL); 
			}
			catch(System.Security.SecurityException)
			{
				AlertDialog.Show(StringTable.GetString("ERR_TASK_INSUFFICIENTPRIV"),this.Text,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Get the selected module
		/// </summary>
		/// <returns>Selected module info</returns>
		private ModuleInfo GetSelectedModule()
		{
			if (lvInstalled.SelectedIndices.Count <= 0)
				return null;

			int selIndex = lvInstalled.SelectedIndices[0];
			if(selIndex <= -1)
				return null;

			// Only the first selected index is used.
			return (ModuleInfo) lvInstalled.Items[selIndex].Tag;
		}
		/// <summary>
		/// Call when ok button is clicked
		/// </summary>
		private void OnClickOkButton(object sender, System.EventArgs e)
		{
			// btnOk's DialogResult is Cancel, so a modal dialog already ends with Cancel on click.
			// Close also handles the dialog when it is shown modeless.
			Close();
		}

		/// <summary>
		/// Called when dialog initializes
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// With an empty list, the designer layout is kept and InitializeAtLoadTime is skipped
			// entirely, so no fonts, high-contrast changes, focus or vertical positioning are
			// applied.
			if ( lvInstalled.Items.Count <= 0)
				return;

			lblWarning.Location			= lvInstalled.Location;

			// when one item is displayed - the listview should be hidden	
			if(lvInstalled.Items.Count == 1)
			{
				lblCopyright.Location	= lblInstalled.Location;
				lvInstalled.Visible		= false;
			}
			else
			{
				lblWarning.Location		= lblCopyright.Location;
			}

			// Runs after the moves above, so when HandleModuleSelection finds no management system
			// in a list of several items, it overrides the warning position again.
			InitializeAtLoadTime();
		}

		/// <summary>
		/// Process escape keystroke
		/// </summary>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			// Escape closes the form here whatever the button setup is.
			base.OnKeyUp(e);	
			//Check for Esc key code
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}

		private void pbProdLogo_Click(object sender, System.EventArgs e)
		{
			if ((m_sLogoUrl == null) || (m_sLogoUrl.Length == 0))
			{
				return;
			}

			try
			{
				// Any exception from starting the URL is discarded, so a failed launch shows
				// nothing to the user.
				Process.Start(m_sLogoUrl);
			}
			catch { }
		}
	}
}
