/*
 * Builds the Tools pane of the console home page, with six feature tiles that either start an
 * external program or open a wizard against the current connection. The constructor records each
 * designer tile and its designer location in parallel arrays, indexed by the ITEM_ fields.
 * CheckHideItems then decides which tiles show, and PackIt moves the visible ones up into the
 * first slots. Setting Connection runs that check again, because drive copy depends on the agent's
 * abilities and recovery-disk creation depends on the connection being local. On Load, the tile
 * texts are replaced with strings from StringTable.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;

using VProObj;
using VProAuto;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;
using Alvovio.Resources;

namespace Alvovio.VPro.VProConsole
{
	public partial class PaneTools : HomePagePane
	{
        /// <summary>
        /// Each ITEM_ field holds a tile's slot index into the three arrays below. The constructor
        /// assigns them, so -1 lasts only until it runs.
        /// </summary>
        private int ITEM_OPTIMIZE_STORAGE = -1;
        private int ITEM_COPY_POINT = -1;
        private int ITEM_BROWSER = -1;
        private int ITEM_DRIVE_COPY = -1;
        private int ITEM_ELNETEC = -1;
        private int ITEM_CREATE_SRD = -1;

        /// <summary>
        /// All three arrays share one index: m_baShowItem says whether the slot's tile should show,
        /// m_paLoc keeps the slot's designer location, and m_caFeature holds the tile itself.
        /// </summary>
        private const int m_iListSize = 6;

        private bool [] m_baShowItem = new bool[m_iListSize];
        private Point [] m_paLoc = new Point[m_iListSize];
        private Control [] m_caFeature = new Control[m_iListSize];

        private VProConnection m_Connection = null;

        private string m_sBrowserProgram;
        private bool   m_bShowBrowser;
        private bool   m_bShowELNETEC;

        private string m_sELNETECProgram;

        public PaneTools()
        {
            InitializeComponent();

            // Both paths are built from the startup folder; the browser is looked up one directory
            // above it.
            m_sBrowserProgram = Application.StartupPath + @"\..\Browser\V2iBrowser.exe";
            m_sELNETECProgram = Application.StartupPath + @"\GranularRestore.exe";
            // If File.Exists throws, the flag keeps its default of false, so that tile is hidden.
            try
            {
                m_bShowBrowser = File.Exists(m_sBrowserProgram);
                m_bShowELNETEC = File.Exists(m_sELNETECProgram);
            }
            catch
            {
            }

            // Items start visible. Only drive copy, browser and ELNETEC are ever hidden by
            // CheckHideItems.
            for (int i = 0; i < m_iListSize; i++)
                m_baShowItem[i] = true;   
        
            // This order fixes the slots from top to bottom: manage backup 0, granular restore 1,
            // browser 2, copy point 3, drive copy 4, recovery disk 5. Locations are captured
            // before anything moves, so PackIt can reuse them as slot positions.
            int iIndex = 0;
            ITEM_OPTIMIZE_STORAGE = iIndex;
            m_caFeature[iIndex] = m_featureManageBackup;
            m_paLoc[iIndex++] = this.m_featureManageBackup.Location;
            ITEM_ELNETEC = iIndex;
            m_caFeature[iIndex] = this.m_featureRunGranularRestore;
            m_paLoc[iIndex++] = this.m_featureRunGranularRestore.Location;
            ITEM_BROWSER = iIndex;
            m_caFeature[iIndex] = this.m_featureRunBrowser;
            m_paLoc[iIndex++] = this.m_featureRunBrowser.Location;
            ITEM_COPY_POINT = iIndex;
            m_caFeature[iIndex] = this.m_featureCopyRecoveryPoint;
            m_paLoc[iIndex++] = this.m_featureCopyRecoveryPoint.Location;
            ITEM_DRIVE_COPY = iIndex;
            m_caFeature[iIndex] = m_featureCopyDrive;
            m_paLoc[iIndex++] = this.m_featureCopyDrive.Location;
            ITEM_CREATE_SRD = iIndex;
            m_caFeature[iIndex] = m_featureCreateSRD;
            m_paLoc[iIndex++] = this.m_featureCreateSRD.Location;

            // m_Connection is still null here, so drive copy shows only if
            // VProUIConfig.AllowDriveCopy is set, and the recovery-disk tile starts disabled.
            CheckHideItems();
        }

        /// <summary>
        /// Overwrites the header and every tile's name and description. It is also public, so it
        /// can be called again outside Load.
        /// </summary>
        public void LoadStrings()
        {
            HeaderText = StringTable.GetString("TITLE_TOOLS");

            m_featureManageBackup.FeatureName = StringTable.GetString("LINK_OPTIMIZE_RECOVERY_STORAGE");
            m_featureManageBackup.FeatureDescription = StringTable.GetString("MSG_OPTIMIZE_RECOVERY_STORAGE");

            m_featureRunGranularRestore.FeatureName = StringTable.GetString("LINK_VIEW_CONTENTS_OF_ELNETEC");
            m_featureRunGranularRestore.FeatureDescription = StringTable.GetString("MSG_VIEW_CONTENTS_OF_ELNETEC");

            m_featureRunBrowser.FeatureName = StringTable.GetString("LINK_VIEW_CONTENTS_OF_RP");
            m_featureRunBrowser.FeatureDescription = StringTable.GetString("MSG_VIEW_CONTENTS_OF_RP");

            m_featureCopyRecoveryPoint.FeatureName = StringTable.GetString("LINK_ARCHIVE_RECOVERY_POINT");
            m_featureCopyRecoveryPoint.FeatureDescription = StringTable.GetString("MSG_ARCHIVE_RECOVERY_POINT");

            m_featureCopyDrive.FeatureName = StringTable.GetString("LINK_COPY_HARDDRIVE");
            m_featureCopyDrive.FeatureDescription = StringTable.GetString("MSG_COPY_HARDDRIVE");

            m_featureCreateSRD.FeatureName = StringTable.GetString("LINK_TASKS_CREATE_SRD");
            m_featureCreateSRD.FeatureDescription = StringTable.GetString("MSG_TASKS_CREATE_SRD");
        }

        private void PaneTools_Load(object sender, EventArgs e)
        {
            LoadStrings();
        }

        /// <summary>
        /// Returns the flag set in the constructor from whether the browser program exists.
        /// </summary>
        private bool ShouldShowBrowser()
        {
            return m_bShowBrowser;
        }

        private bool IsGranularRestoreOptionToDisplay()
        {
            // hide ELNETEC if the application does not exist.
            return m_bShowELNETEC;
        }

        /// <summary>
        /// Any exception from reading the protector, casting its abilities to IAgentAbilities3 or
        /// reading the flags is swallowed, leaving both flags false as if no connection were set.
        /// </summary>
        private void CheckHideItems()
        {
            bool bVolumeCopy = false;
            bool bIsLocalComputer = false;
            try
            {
                if (m_Connection != null)
                {
                    VProAuto.IProtectorAuto protector = m_Connection.Protector;
                    VProObj.IAgentAbilities3 abilities3 = (IAgentAbilities3)protector.Abilities;
                    bVolumeCopy = abilities3.VolumeCopy;
                    bIsLocalComputer = m_Connection.IsLocalComputer;
                }
            }
            catch
            {
            }

            // The tile shows if either the UI configuration allows drive copy or the agent reports
            // VolumeCopy.
            ShowItem(ITEM_DRIVE_COPY, VProUIConfig.AllowDriveCopy || bVolumeCopy);   // If the agent supports it, let the agent control it.
            ShowItem(ITEM_BROWSER, m_bShowBrowser);

            // hide ELNETEC if the application does not exist.
            ShowItem(ITEM_ELNETEC, m_bShowELNETEC);
            // The recovery-disk tile is never hidden, only disabled unless the connection is to
            // the local computer.
            EnableItem(ITEM_CREATE_SRD, bIsLocalComputer);

            // ShowItem only records a flag, so PackIt must run afterwards to apply visibility and
            // positions.
            PackIt();
        }

        /// <summary>
        /// y counts visible tiles, and each visible tile takes the location of slot y. Example:
        /// with the browser (2) hidden, copy point moves to slot 2's location, drive copy to 3 and
        /// recovery disk to 4; slot 5's location goes unused.
        /// </summary>
        private void PackIt()
        {
            int y = 0;
            for (int i = 0; i < m_iListSize; i++)
            {
                // A hidden tile keeps whatever Location it had last.
                m_caFeature[i].Visible = m_baShowItem[i];
                if (m_baShowItem[i])
                {
                    if (y != i)
                    {
                        m_caFeature[i].Location = m_paLoc[y];
                    }
                    else
                    {
                        m_caFeature[i].Location = m_paLoc[y];
                    }
                    y++;
                }
            }
        }

        private void ShowItem(int iItem, bool bVisible)
        {
            m_baShowItem[iItem] = bVisible;
        }

        private void EnableItem(int iItem, bool bEnable)
        {
            m_caFeature[iItem].Enabled = bEnable;
        }

        /// <summary>
        /// Shows a wait cursor while the connection is revalidated and reports IsConnected
        /// afterwards. With no connection set it returns false.
        /// </summary>
        protected bool ValidateConnection()
        {
            if (m_Connection != null)
            {
                Cursor = Cursors.WaitCursor;
                m_Connection.ValidateConnection();
                Cursor = Cursors.Default;

                return m_Connection.IsConnected;
            }
            return false;
        }

        public void SetConnected(bool bConnected)
        {
        }

        /// <summary>
        /// This property is write-only. Assigning null also reruns CheckHideItems, which then
        /// disables the recovery-disk tile and falls back to the configuration for drive copy.
        /// </summary>
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
                SetConnected(m_Connection != null);
                CheckHideItems();
            }
        }


        //
        // event handlers
        //
        private void ManageBackupDestination_FeatureClicked()
        {
            // Every handler that works through the connection validates it first and does nothing
            // if that fails.
            if (ValidateConnection())
            {
                UIMainUtils.EnforceSizeQuotas(ParentForm, m_Connection, null, null);
            }
        }

        private void RunGranularRestore_FeatureClicked()
        {
            try
            {
                // Any failure to start the program is shown as an error dialog that includes the
                // exception message.
                Process.Start(m_sELNETECProgram);
            }
            catch (Exception err)
            {
                VProUtils.ShowErrorMessage(Handle, Text, new Result("ERR_LAUNCH_ELNETEC"), err.Message, 0);
            }
        }

        private void RunBrowser_FeatureClicked()
        {
            try
            {
                Process.Start(m_sBrowserProgram);
            }
            catch (Exception err)
            {
                Result result = new Result("ERR_LAUNCH_IMAGE_BROWSER");
                VProUtils.ShowErrorMessage(Handle, Text, result, err.Message, 0);
            }
        }

        private void CopyRecoveryPoint_FeatureClicked()
        {
            if (ValidateConnection())
            {
                WizardArchive dlg = new WizardArchive(m_Connection, null);
                dlg.ShowDialog(this);
            }
        }

        private void CopyDrive_FeatureClicked()
        {
            if (ValidateConnection())
            {
                VProUtils.ShowWizardCopyVolume(m_Connection, ParentForm, null);
            }
        }

        private void CreateSRD_FeatureClicked()
        {
            // Two gates apply, a live connection and then control access, before the recovery-disk
            // program is started.
            if (ValidateConnection() == false)
                return;

            if (UIMainUtils.CheckControlAccess(m_Connection, ParentForm) == false)
                return;

            // The executable name comes from MainForm and is appended directly to the startup
            // folder.
            string programPath = Application.StartupPath + MainForm.VProCustomRE_EXE;

            try
            {
                // A Win32Exception is only logged. Any other exception is logged and also shown in
                // an alert naming the program path.
                Process CreateCustomSrd = Process.Start(programPath, "-CreateCustomSrd");
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("PaneTools.CreateSRD_FeatureClicked exception: " + ex.Message);
                // application not installed or user not authorized error, do nothing
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo("PaneTools.CreateSRD_FeatureClicked exception: " + ex.Message);
                AlertDialog.Show(StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", programPath), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
