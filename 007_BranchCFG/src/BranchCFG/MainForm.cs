/*
 * Main window of a branch-site configuration tool. On load it checks for administrator rights, an
 * existing Config.xml and a supported local server install. It then registers a TCP remoting
 * client channel, reads and rewrites the configuration, and may rebuild the database log tables
 * and triggers and run a full data synchronization. One Configuration object, m_cfg, is shared by
 * every handler, the two editing dialogs, the Database helper and the Working sync dialog, and
 * SaveConfig rewrites all of Config.xml from it. The handlers edit branch or central-manager
 * settings, call the central manager over .NET remoting to update, register or license the branch,
 * and start or stop the sync Windows service. A one-second timer polls the service state and the
 * sync times stored in Config.xml and CentralConfig.xml, and the list view shows the newest error
 * rows from the branch log table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ObmeLix.CentralDashboard.CentralManager.Utilities;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>Configuration information</summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Flag indicates whether MainForm will start data synchronization service when it's loaded
        /// </summary>
        public static bool StartService = false;
        /// <summary>
        /// The single configuration instance shared by every handler here. BranchInfo and
        /// CentralSiteInfo receive this same reference in MainForm_Load, and the code after their
        /// dialogs reads the edited values back from it, so replacing the instance would leave the
        /// dialogs working on a different object.
        /// </summary>
        private Configuration m_cfg = new Configuration();
        /// <summary>
        /// Row limit for LoadLog's SELECT TOP query; with 10, at most ten error rows are listed.
        /// </summary>
        private uint m_TopMsgNo = 10;
        /// <summary>
        /// Sort direction for LoadLog. False, the default, orders by DateTime descending so the
        /// newest rows come first; true orders ascending.
        /// </summary>
        private bool m_IsAsc;
        /// <summary>
        /// Set from the AUTOSYNC registry value, but only in MainForm_Load's non-migrated branch.
        /// When true, a full sync runs at load and UpdateSyncStatus may close the window once that
        /// sync finishes.
        /// </summary>
        private bool m_autodatasync;
        /// <summary>
        /// Set to true by UpdateSyncStatus when, in auto-sync mode, it sees a full sync still
        /// running (a LastFullSyncTime of "0"). A later tick that finds a real time then logs it
        /// and closes the form.
        /// </summary>
        private bool m_lastsync;

        /// <summary>Configuration file full path</summary>
        public static readonly string ConfigurationFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Config.xml";
        /// <summary>
        /// Directory holding this assembly. UpdateSyncStatus reads CentralConfig.xml from here, and
        /// ConfigurationFile is Config.xml in the same directory.
        /// </summary>
        public static readonly string ConfigurationPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        /// <summary>
        /// Windows service name used by every IsRunning, RunService and KillService call in this
        /// form.
        /// </summary>
        static readonly string SYNC_SERVICE_NAME = "CADashboardSync";

        /// <summary>Host winforms of BranchInfo and CentralSiteInfo</summary>
        Form[] wiz = new Form[2];

        /// <summary>
        /// Native export that fills the buffer with a dotted version string. RegisterBranch takes
        /// its first two parts as major and minor version and does not look at the returned code.
        /// </summary>
        [DllImport("asvctl.dll")]
        public static extern uint AsvGetVersion(StringBuilder sb);

        /// <summary>
        /// Native export that fills the buffer with a build number, which RegisterBranch parses as
        /// an integer.
        /// </summary>
        [DllImport("asvctl.dll")]
        public static extern uint AsvGetBuildNumber(StringBuilder sb);

        /// <summary>
        /// Constructor
        /// </summary>
        public MainForm()
        {
            // Only creates the controls and wires their events; all checks, remoting setup and
            // configuration work wait for the Load event.
            InitializeComponent();
        }

        /// <summary>
        /// Accepts the local installation only when PellaRaInfo reports a primary server at version
        /// 12.5 or later. A null result returns false without a message of its own, while the other
        /// two rejections show a specific warning first. MainForm_Load follows every false with its
        /// own warning, so in those two cases the user sees two messages.
        /// </summary>
        private bool TestPellaRa()
        {
            PellaRaInfo info = PellaRaInfo.GetPellaRaInfo();

            if (null == info)
                return false;

            if(false == info.PrimaryServer)
            {
                MessageBox.Show(Resources.Message_BranchOnlySupportServers, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // Only 12.5 and later are accepted. Example: 12.4 is rejected and 13.0 passes.
            // m_cfg.PellaRa is set only on this path, and LoadConfig reads its HomePath later.
            if( info.MajorVersion > 12 ||
                (info.MajorVersion == 12 && info.MinnerVersion >= 5)  )
            {
                m_cfg.PellaRa = info;
                return true;
            }

            // Every version below 12.5 ends here with the version warning.
            MessageBox.Show(
                Resources.Message_BranchSupportVersion,
                Resources.Message_Caption_Warning,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
                );
            return false;
        }
        /// <summary>
        /// Process command keys 
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 is consumed anywhere in the form, whichever control has focus, and opens the same
            // help topic as the help link. Returning true stops any further key processing.
            if (keyData == Keys.F1)
            {
                ShowHelp();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Start-up sequence in which order matters; each failed check closes the form and returns
        /// so nothing after it runs. The remoting channel is registered before any remote call, and
        /// LoadConfig runs only after TestPellaRa has set m_cfg.PellaRa. The dialogs receive m_cfg
        /// only after any full sync has run, and UpdateSyncStatus, the optional service start and
        /// LoadLog come last.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Membership in the built-in Administrators role is tested on the current Windows
            // identity; without it the form closes at once.
            System.Security.Principal.WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
            System.Security.Principal.WindowsPrincipal wp = new System.Security.Principal.WindowsPrincipal(wi);
            bool bIsAdmin = wp.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            if (!bIsAdmin)
            {
                MessageBox.Show(this, Resources.String_NeedAdministratorRole, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }
            // Config.xml must already exist here. A missing file ends the session rather than
            // creating defaults.
            if (!System.IO.File.Exists(ConfigurationFile))
            {
                MessageBox.Show(this, Resources.Message_NotConfigured, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            // Owner drawing is turned on so lvLog_DrawSubItem can paint selection and focus
            // itself. The header handler therefore has to request default drawing.
            lvLog.OwnerDraw = true;
            lvLog.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(lvLog_DrawColumnHeader);
            lvLog.DrawSubItem += new DrawListViewSubItemEventHandler(lvLog_DrawSubItem);

            // Client sink chain: the binary formatter serializes each call and hands the message
            // to the ZipClientSinkProvider sink set as its Next.
            ObmeLix.CentralDashboard.RemotingService.ZipClientSinkProvider zip = new ObmeLix.CentralDashboard.RemotingService.ZipClientSinkProvider();
            System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider format = new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider(); //Requirement of .net remoting
            format.Next = zip;
            // An empty property table, so the TCP client channel keeps its defaults.
            System.Collections.IDictionary props = new System.Collections.Hashtable(); //Properties for a channel(see .net docs for properties allowed)
            // ChannelSecurity.Enabled turns on channel security. The domain, username and password sink
            // properties set on each proxy below depend on this.
            System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(
                new System.Runtime.Remoting.Channels.Tcp.TcpClientChannel(
                props,
                format
                ),
                ChannelSecurity.Enabled
                );           

            // TestPellaRa must succeed before LoadConfig, which dereferences m_cfg.PellaRa.
            if (false == TestPellaRa())
            {
                // Indicate user that no PellaRar installed
                MessageBox.Show(
                    Resources.Message_NoPellaRarInstalled,
                    Resources.Message_Caption_Warning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                    );
                Close();
                return;
            }

            // LoadConfig returns false only after showing an error and closing the form for an
            // unreadable Config.xml.
            if (!LoadConfig())       // Configuration files are saved in the same path with this process to provide 
                return;
            // After loading, RefreshPellaRaDBInfo runs on m_cfg and SaveConfig rewrites Config.xml
            // straight away. SaveConfig also fills in a BCP path if the stored one is missing or
            // no longer exists.
            m_cfg.RefreshPellaRaDBInfo();
            SaveConfig();

            // Records whether a full sync ran during load. If the service then fails to start,
            // SyncFlag is reset to 0 so the sync is shown as not done.
            bool doFullSync = false;

            // One Database helper is built on the already refreshed configuration and used for the
            // load-time checks and rebuilds.
            Database db = new Database(m_cfg);
            // Migrated comes from Config.xml, where it is written as 1 or 0. FullSync clears it
            // and saves once its version checks pass, so after a started sync this branch is no
            // longer taken.
            if (m_cfg.Migrated)
            // Installed from old values  which means last setup was migration, need build table and tiggers
            {                
                // db migrated
                if (MessageBox.Show(Resources.String_MigrationHasBeenDone, Resources.Message_Caption_Warning,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    Close();
                    return;
                }
                // Rebuild order is: drop triggers, create the log table, create the journal table,
                // create the triggers. The || chain stops at the first call that returns false and
                // the form closes.
                if (!db.DropTriggers() || !db.CreateCDBLogTable() || !db.CreateJournalTable() || !db.CreateTriggers())
                {
                    Close();
                    return;
                }

                Show();     // Show now then user will not worry that program is stuck by DoFullSync

                // Reflash fills the labels before the modal sync dialog opens over the now visible
                // form.
                Reflash();
                FullSync();
                doFullSync = true;
            }
            else
            {           //New install or DB has brocken
                // read values from registry

                int iAsd = 0;
                // AUTOSYNC is read from the 64-bit key first, then from the Wow6432Node key.
                // Registry.GetValue returns null when the key is missing and the default "" when
                // only the value is missing. For example, "1" gives iAsd 1 and turns auto sync on,
                // while "" or a missing key leaves iAsd at 0.
                object vAsd = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\CA PellaRa Backup\\GlobalDashboard", "AUTOSYNC", "");
                if (vAsd == null)
                {
                    vAsd = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\EvbeRex\\CA PellaRa Backup\\GlobalDashboard", "AUTOSYNC", "");
                    if (vAsd == null)
                        iAsd = 0;
                }

                if (vAsd != null)
                {
                    string sAsd = vAsd.ToString();
                    if (sAsd != "")
                        iAsd = Int32.Parse(vAsd.ToString());
                }
                m_autodatasync = (iAsd != 0) ? true : false;                

                // A broken database either gets its objects rebuilt followed by a full sync, if
                // the user answers Yes, or ends the session. The auto-sync setting is not
                // consulted in this case.
                if (db.IsDBBroken()) // Cannot connect DB
                {
                    if (MessageBox.Show(Resources.Message_DBBrokenNeedFullSync, Resources.Message_Caption_Warning,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        if (!db.DropTriggers() || !db.CreateCDBLogTable() || !db.CreateJournalTable() || !db.CreateTriggers())
                        {
                            Close();
                            return;
                        }

                        Show();     //  After create database, Show MainForm now then user will not worry that program is stuck by DoFullSync

                        Reflash();
                        FullSync();
                        doFullSync = true;
                    }
                    else
                    {
                        Close();
                        return;
                    }
                }
                else if (true == m_autodatasync)
                {
                    // With AUTOSYNC on and a working database, a full sync starts without asking
                    // and no tables or triggers are rebuilt.
                    LogWriter.Current.Write("Auto Data Synchronize is turn ON. To turn OFF - go to HKEY_LOCAL_MACHINE\\SOFTWARE\\EvbeRex\\CA PellaRa Backup\\GlobalDashboard and set AutoSync to 0", LogLevel.INFO);
                    Show();     //  Show now then user will not worry that program is stuck by DoFullSync
                    Reflash();
                    FullSync();
                    doFullSync = true; 
                }
            }

            // wiz[0] edits branch settings and wiz[1] edits central-manager settings. Both
            // instances are kept for the life of the form and shown modally by the two buttons.
            wiz[0] = new BranchInfo();
            wiz[1] = new CentralSiteInfo();

            // Every dialog gets the shared m_cfg before any ChangeModule call runs, because the
            // two loops are separate.
            for (int i = 0; i < wiz.Length; ++i)
                (wiz[i] as IMyForm).Config = m_cfg;

            for (int i = 0; i < wiz.Length; ++i)
                (wiz[i] as IMyForm).ChangeModule();
            
            // Saved and redisplayed again after the dialogs are set up, so any change made to
            // m_cfg by the steps above is written out and shown.
            SaveConfig();
            Reflash();

            // UpdateSyncStatus can call Close in auto-sync mode; the steps below still run after
            // it returns.
            UpdateSyncStatus();

            // StartService is a static request flag, and each path that honors it resets it to
            // false. The service is therefore started from this request once, by whichever of
            // load, manual sync, central change or re-registration reaches it first.
            if (StartService)   // flag that indicates whether MainForm will start data synchronization service at loading 
            {
                if (false == Service.RunService(SYNC_SERVICE_NAME))
                {
                    if (doFullSync)
                    {
                        m_cfg.Sync.SyncFlag = 0;    // service not starts means sync will not be done
                        SaveConfig();
                    }
                    MessageBox.Show(
                        Resources.Message_StartSyncServiceFailed,
                        Resources.Message_Caption_Error,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error
                        );
                }
                StartService = false;
            }

            LoadLog();
        }

        void lvLog_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Headers keep the default look; only the rows are custom drawn.
            e.DrawDefault = true;
        }

        /// <summary>
        /// Paints each cell with system highlight colors when its row is selected and plain white
        /// otherwise. The cell colors are set on the subitem before DrawBackground and DrawText,
        /// which paint with them. Column 0 is shifted right by the icon width, the other columns by
        /// 2 pixels, and one pixel is left free at the top. For example, a 100x17 cell at (0,0) in
        /// column 1 is filled at (2,1) with size 100x16.
        /// </summary>
        void lvLog_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Rectangle bounds;
            Rectangle bounds2;

            if (e.ColumnIndex == 0)
            {
                Rectangle iconRect = e.Item.GetBounds(ItemBoundsPortion.Icon);
                bounds = new Rectangle(e.Bounds.X + iconRect.Width, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 1);
            }
            else
            {
                bounds = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 1);
            }

            if ((e.ItemState & ListViewItemStates.Selected) != 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                e.SubItem.ForeColor = SystemColors.HighlightText;
                e.SubItem.BackColor = SystemColors.Highlight;
            }
            else
            {
                e.Graphics.FillRectangle(SystemBrushes.HighlightText, bounds);
                e.SubItem.ForeColor = SystemColors.ControlText;
                e.SubItem.BackColor = Color.FromArgb(255, 255, 255);
            }

            e.DrawBackground();
            e.DrawText();

            // The focus rectangle covers the whole row grown by one pixel on each side, and it is
            // drawn for every cell of the focused row.
            if ((e.ItemState & ListViewItemStates.Focused) != 0)
            {
                bounds2 = e.Item.GetBounds(ItemBoundsPortion.Entire);
                bounds2.Inflate(1, 1);
                e.DrawFocusRectangle(bounds2);
            }
        }

        /// <summary>
        /// Runs at load and on every timer tick. SyncFlag is read from Config.xml on disk rather
        /// than from m_cfg, so the display follows what was last saved, and an unreadable file or
        /// missing element counts as 0. With 0, both labels say no full sync has been done;
        /// otherwise the last full and incremental sync times come from CentralConfig.xml.
        /// </summary>
        void UpdateSyncStatus()
        {
            int iSystem = 0;
            bool lastSync = false;
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(MainForm.ConfigurationFile);
                iSystem = Int32.Parse(doc.SelectSingleNode("Configuration/Sync/SyncFlag").InnerText.ToString());
            }
            catch (System.Exception)
            {
                iSystem = 0;
            }

            if (iSystem == 0)
            {
                txtNeedSync.Text = Resources.Message_FullSyncNotDo;
                txtNeedSync.ForeColor = Color.FromArgb(192, 0, 0);
                txtLastSyncTime.Text = string.Format(Resources.Message_LastSyncDesc, Resources.String_NA);
                txtLastSyncTime.ForeColor = Color.FromArgb(0, 0, 0);

            }
            else
            {
                // CentralConfig.xml is read fresh on each call. A missing file or missing
                // LastFullSyncTime makes fullTime "0", which is shown as running, while a missing
                // LastIncrementalSyncTime alone only turns that value into N/A.
                string fullTime = "";
                string linTime = "";
                //Read last last data sync time
                try
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(MainForm.ConfigurationPath + "\\CentralConfig.xml");
                    fullTime = doc.SelectSingleNode("Configuration/Sync/LastFullSyncTime").InnerText.ToString();
                    try
                    {
                        linTime = doc.SelectSingleNode("Configuration/Sync/LastIncrementalSyncTime").InnerText.ToString();
                    }
                    catch
                    {
                        linTime = Resources.String_NA;
                    }
                }
                catch (System.Exception)
                {
                    fullTime = "0";
                    linTime = Resources.String_NA;
                }

                // A LastFullSyncTime of "0" is shown as a full sync in progress. In auto-sync mode
                // it also sets m_lastsync, so that a later completed time can end the session.
                if (fullTime == "0")
                {
                    txtNeedSync.Text = Resources.Message_FullSyncIsRunning;
                    if (m_autodatasync)
                        m_lastsync = true;
                }
                else
                {
                    try
                    {
                        // Stored times are parsed with the invariant culture and shown in the
                        // user's culture. An unparseable value shows N/A instead of failing the
                        // update.
                        DateTime tm = DateTime.Parse(fullTime, System.Globalization.CultureInfo.InvariantCulture);
                        fullTime = tm.ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    catch (System.Exception)
                    {
                        fullTime = Resources.String_NA;
                    }
                    txtNeedSync.Text = string.Format(Resources.Message_LastFullSyncDesc, fullTime);
                    // The completion is logged and lastSync set only when a running sync was seen
                    // earlier in auto-sync mode. A sync already finished when the form starts
                    // polling therefore does not close the form.
                    if ((m_autodatasync) && (m_lastsync))
                    {
                        LogWriter.Current.Write(string.Format(Resources.Message_LastFullSyncDesc, fullTime), LogLevel.INFO);
                        lastSync = true;
                    }
                }

                txtNeedSync.ForeColor = Color.FromArgb(0, 127, 0);
                if (linTime == "0")
                {
                    linTime = Resources.String_NA;
                }
                else
                {
                    try
                    {
                        linTime = DateTime.Parse(linTime, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.CurrentCulture);
                    }
                    catch (System.Exception)
                    {
                        linTime = Resources.String_NA;
                    }
                }
                txtLastSyncTime.Text = string.Format(Resources.Message_LastSyncDesc, linTime);
                txtLastSyncTime.ForeColor = Color.FromArgb(0, 127, 0);
            }
            // The close happens on the first update that sees the finished sync. Pending UI events
            // are processed, then the UI thread sleeps 3 seconds with the updated labels on
            // screen, and then the form closes.
            if (m_autodatasync && m_lastsync)
            {
                if (lastSync)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(3000);
                    this.Close();
                }
            }
        }
        /// <summary>Show data on UI </summary>
        void Reflash()
        {
            // show data
            SetLabelText(txtBranchSiteID, m_cfg.Branch.BranchOfficeID);
            SetLabelText(txtDescription, m_cfg.Branch.Description);

            // The instance label gets a prefix only for the SQLSERVER and SQLE server types; any
            // other type shows the bare instance name.
            string strFormat = string.Empty;
            if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLSERVER)
            {
                strFormat = Resources.Header_SQLServer;
            }
            if (m_cfg.ASDB.SQLServerType == ASDB.ServerType.SQLE)
            {
                strFormat = Resources.Header_SQLServerExpress;
            }
            SetLabelText(txtARCDB, strFormat + m_cfg.ASDB.Instance);
            SetLabelText(txtCentralAddr, m_cfg.Central.CentralManager);
            SetLabelText(txtPort, m_cfg.Central.Port);

            // The service status shown comes from the live service state, not from configuration.
            UpdateServiceStatusUI(Service.IsRunning(SYNC_SERVICE_NAME));
        }

        /// <summary>Save configuration to config.xml</summary>
        void SaveConfig()
        {
            // Builds Config.xml from scratch out of m_cfg and overwrites the file, so any element
            // not written here is dropped from it. Under ASDB only Timeout is stored. The central
            // password and BranchUUID go through Security.Encrypt, and LoadConfig reverses both
            // with Decrypt, so the two calls must stay paired.
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement root = doc.CreateElement("Configuration");
            System.Xml.XmlElement asdb = doc.CreateElement("ASDB");
            root.AppendChild(asdb);
            System.Xml.XmlElement node = doc.CreateElement("Timeout");
            node.InnerText = m_cfg.ASDB.Timeout;
            asdb.AppendChild(node);

            System.Xml.XmlElement branch = doc.CreateElement("BranchSite");
            root.AppendChild(branch);

            System.Xml.XmlElement nodeBranch = null;
            nodeBranch = doc.CreateElement("BranchOfficeID"); nodeBranch.InnerText = m_cfg.Branch.BranchOfficeID; branch.AppendChild(nodeBranch);
            nodeBranch = doc.CreateElement("Comments"); nodeBranch.InnerText = m_cfg.Branch.Comments; branch.AppendChild(nodeBranch);
            nodeBranch = doc.CreateElement("Contact"); nodeBranch.InnerText = m_cfg.Branch.Contact; branch.AppendChild(nodeBranch);
            nodeBranch = doc.CreateElement("Email"); nodeBranch.InnerText = m_cfg.Branch.Email; branch.AppendChild(nodeBranch);
            nodeBranch = doc.CreateElement("Description"); nodeBranch.InnerText = m_cfg.Branch.Description; branch.AppendChild(nodeBranch);
            nodeBranch = doc.CreateElement("Location"); nodeBranch.InnerText = m_cfg.Branch.Location; branch.AppendChild(nodeBranch);

            // SQL Server BCP path
            if (null == m_cfg.BCPFilePath || m_cfg.BCPFilePath.Length == 0 || ! System.IO.Directory.Exists(m_cfg.BCPFilePath) )
                m_cfg.BCPFilePath = TotalSynchronizer.GetBCPPath();

            // A BCP path that is null, empty or no longer an existing directory is replaced with
            // TotalSynchronizer.GetBCPPath before saving, and the replacement also stays in m_cfg.
            nodeBranch = doc.CreateElement("SQLServerBCPFilePath"); nodeBranch.InnerText = m_cfg.BCPFilePath; branch.AppendChild(nodeBranch);

            System.Xml.XmlElement central = doc.CreateElement("CentralManager");
            root.AppendChild(central);

            System.Xml.XmlElement nodeCentral = null;
            nodeCentral = doc.CreateElement("CentralAddress"); nodeCentral.InnerText = m_cfg.Central.CentralManager; central.AppendChild(nodeCentral);
            nodeCentral = doc.CreateElement("Password"); nodeCentral.InnerText = Common.Utilities.Security.Encrypt(m_cfg.Central.Password); central.AppendChild(nodeCentral);
            nodeCentral = doc.CreateElement("Port"); nodeCentral.InnerText = m_cfg.Central.Port; central.AppendChild(nodeCentral);
            nodeCentral = doc.CreateElement("Protocol"); nodeCentral.InnerText = m_cfg.Central.Protocol; central.AppendChild(nodeCentral);
            nodeCentral = doc.CreateElement("BranchUUID"); nodeCentral.InnerText = Common.Utilities.Security.Encrypt(m_cfg.Central.BranchUUID); central.AppendChild(nodeCentral);
            System.Xml.XmlElement migrated = doc.CreateElement("Migrated");
            migrated.InnerText = m_cfg.Migrated ? "1" : "0";
            root.AppendChild(migrated);

            System.Xml.XmlElement sync= doc.CreateElement("Sync");
            root.AppendChild(sync);

            System.Xml.XmlElement nodeSync = null;
            nodeSync = doc.CreateElement("SyncFlag"); nodeSync.InnerText = m_cfg.Sync.SyncFlag.ToString(); sync.AppendChild(nodeSync);

            doc.AppendChild(root);

            // Save overwrites Config.xml in place, and an exception from it propagates to the
            // caller.
            doc.Save(MainForm.ConfigurationFile);
        }

        /// <summary>
        /// Load configuration from config.xml; false when Config.xml exists but cannot be parsed.
        /// </summary>
        bool LoadConfig()
        {
            // Update install path to current
            m_cfg.PellaRaHome = m_cfg.PellaRa.HomePath;

            // Used only when Config.xml is absent. Database settings are copied from the local
            // installation info, then fixed defaults are set. A ReadPellaRaException shows its
            // specific message and any other exception is ignored; in both cases the defaults
            // below are still applied and true is returned.
            if (!System.IO.File.Exists(MainForm.ConfigurationFile))// New set, print default values
            {
                try
                {
                    if (null == m_cfg.PellaRa)
                        m_cfg.PellaRa = PellaRaInfo.GetPellaRaInfo();
                    else
                        m_cfg.PellaRa.RefreshDBInfo();
                    if (null != m_cfg.PellaRa)
                    {
                        m_cfg.ASDB.Instance = m_cfg.PellaRa.DBInstanceName;
                        m_cfg.ASDB.AuthType = Configuration.ToAuthenticationType(m_cfg.PellaRa.AuthType);
                        m_cfg.ASDB.Username = m_cfg.PellaRa.DBUsername;
                        m_cfg.ASDB.Password = m_cfg.PellaRa.DBPassword;
                        m_cfg.ASDB.SQLServerType = Configuration.ToServerType(m_cfg.PellaRa.DatabaseType);

                        // In this branch InstallPath is the installation home plus
                        // \GlobalDashboard; when Config.xml exists it is the entry assembly's
                        // directory instead.
                        m_cfg.InstallPath = m_cfg.PellaRa.HomePath + "\\GlobalDashboard";
                    }
                }
                catch (PellaRaInfo.ReadPellaRaException e)
                {
                    HandlePellaRaException(e);
                }
                catch (System.Exception)
                {
                }
                // Defaults are a timeout of 300, which LoadLog uses as the command timeout in
                // seconds, port 18001 over tcp, and SyncFlag 0 so no full sync counts as done.
                m_cfg.ASDB.Timeout = "300";

                m_cfg.Central.Port = "18001";
                m_cfg.Central.Protocol = "tcp";

                // The default name is the machine name prefixed with AS_, so SRV01 becomes
                // AS_SRV01, and the description copies it.
                m_cfg.Branch.BranchOfficeID = "AS_" + Environment.MachineName;
                m_cfg.Branch.Description = m_cfg.Branch.BranchOfficeID;    // Defalut description is as same as name

                m_cfg.Migrated = false;
                m_cfg.Sync.SyncFlag = 0;
                
            }
            else    // Load from Config.xml
            {
                // Taken from the entry assembly here, while ConfigurationFile is built from the
                // executing assembly's directory.
                m_cfg.InstallPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);

                System.Xml.XmlDocument doc = null;
                // A file that fails to load as XML ends the session with an error.
                try
                {
                    doc = new System.Xml.XmlDocument();
                    doc.Load(MainForm.ConfigurationFile);
                }
                catch (System.Exception)
                {
                    MessageBox.Show(Resources.Message_ConfigDamaged, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // When the file cannot be parsed, the form closes and the caller stops
                    // after LoadConfig.
                    Close();
                    return false;
                }

                // Each group of fields is read in its own try block. SelectSingleNode returns null
                // for a missing element, so InnerText throws and the rest of that group is
                // skipped, while the fields already read keep their new values. For example,
                // without Comments, BranchOfficeID is read but Contact through Location keep their
                // previous values.
                try
                {
                    
                    m_cfg.ASDB.Timeout = doc.SelectSingleNode("Configuration/ASDB/Timeout").InnerText.ToString();
                }
                catch (System.Exception)
                { }

                // Branch
                try
                {
                    m_cfg.Branch.BranchOfficeID = doc.SelectSingleNode("Configuration/BranchSite/BranchOfficeID").InnerText.ToString();
                    m_cfg.Branch.Comments = doc.SelectSingleNode("Configuration/BranchSite/Comments").InnerText.ToString();
                    m_cfg.Branch.Contact = doc.SelectSingleNode("Configuration/BranchSite/Contact").InnerText.ToString();
                    m_cfg.Branch.Email = doc.SelectSingleNode("Configuration/BranchSite/Email").InnerText.ToString();
                    m_cfg.Branch.Description = doc.SelectSingleNode("Configuration/BranchSite/Description").InnerText.ToString();
                    m_cfg.Branch.Location = doc.SelectSingleNode("Configuration/BranchSite/Location").InnerText.ToString();
                }
                catch (System.Exception)
                { }

                // BCP
                try { m_cfg.BCPFilePath = doc.SelectSingleNode("Configuration/BranchSite/SQLServerBCPFilePath").InnerText.ToString();} 
                catch (System.Exception) { }
                // Copied to the static TotalSynchronizer.SqlBcpPath even when the element was
                // missing; in that case it holds whatever m_cfg had before.
                TotalSynchronizer.SqlBcpPath = m_cfg.BCPFilePath;   // save it to static member

                // Central
                try
                {
                    m_cfg.Central.CentralManager = doc.SelectSingleNode("Configuration/CentralManager/CentralAddress").InnerText.ToString();
                    m_cfg.Central.Port = doc.SelectSingleNode("Configuration/CentralManager/Port").InnerText.ToString();
                    // Password and BranchUUID are stored encrypted and decrypted here. A failure
                    // on Password skips Protocol and BranchUUID as well.
                    m_cfg.Central.Password = Common.Utilities.Security.Decrypt(doc.SelectSingleNode("Configuration/CentralManager/Password").InnerText.ToString());
                    m_cfg.Central.Protocol = doc.SelectSingleNode("Configuration/CentralManager/Protocol").InnerText.ToString();
                    m_cfg.Central.BranchUUID = Common.Utilities.Security.Decrypt(doc.SelectSingleNode("Configuration/CentralManager/BranchUUID").InnerText.ToString());
                }
                catch (System.Exception)
                { }

                // Only the exact text "1" means migrated; a missing element gives false.
                try
                {
                    m_cfg.Migrated = doc.SelectSingleNode("Configuration/Migrated").InnerText.ToString() == "1";
                }
                catch
                {
                    m_cfg.Migrated = false;
                }
                try
                {
                    try
                    {
                        // A missing or non-numeric SyncFlag becomes 0, meaning no full sync has
                        // been done.
                        m_cfg.Sync.SyncFlag = Int32.Parse(doc.SelectSingleNode("Configuration/Sync/SyncFlag").InnerText.ToString());
                    }
                    catch (System.Exception)
                    {
                        m_cfg.Sync.SyncFlag = 0;
                    }
                }
               catch (System.Exception)
                { }
            }
            return true;
        }

        /// <summary>
        /// Edits branch details through wiz[0], and the code afterwards reads the results from the
        /// shared m_cfg. The previous values are snapshotted first so they can be restored. After
        /// OK, the new details go to the central manager through UpdateBranchInfo, and
        /// UpdateLicense then moves the license from the old name to the new one. Only if both
        /// succeed are the labels and Config.xml updated and the sync service restarted; otherwise
        /// m_cfg gets the old values back.
        /// </summary>
        private void btnBranchInfo_LinkClicked(object sender, System.EventArgs e)
        {
            // save old branch name , to notify central sites if branch name updated
            ObmeLix.CentralDashboard.RemotingService.BranchSiteInfo oldInfo = new ObmeLix.CentralDashboard.RemotingService.BranchSiteInfo();
            oldInfo.BranchName = m_cfg.Branch.BranchOfficeID;
            oldInfo.Comments = m_cfg.Branch.Comments;
            oldInfo.Contact = m_cfg.Branch.Contact;
            oldInfo.Email = m_cfg.Branch.Email;
            oldInfo.Description = m_cfg.Branch.Description;
            oldInfo.Location = m_cfg.Branch.Location;

            DialogResult res = wiz[0].ShowDialog();
            if (res == DialogResult.OK)
            {
                ObmeLix.CentralDashboard.RemotingService.BranchSiteInfo newInfo = new ObmeLix.CentralDashboard.RemotingService.BranchSiteInfo();
                newInfo.BranchName = m_cfg.Branch.BranchOfficeID;
                newInfo.Comments = m_cfg.Branch.Comments;
                newInfo.Contact = m_cfg.Branch.Contact;
                newInfo.Email = m_cfg.Branch.Email;
                newInfo.Description = m_cfg.Branch.Description;
                newInfo.Location = m_cfg.Branch.Location;
                newInfo.ServerName = System.Environment.MachineName;

                // changedSucc stays false unless the server returns URT_SUCCESSFUL. portParsed is
                // false for a non-numeric port; that case is reported with the parse exception's
                // own message and skips the remote call.
                int srPort = 0;
                bool changedSucc = false;
                bool portParsed = true;
                try
                {
                    srPort = Int32.Parse(m_cfg.Central.Port);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    portParsed = false;
                }

                if (portParsed)
                {
                    try
                    {
                        bool bRetry;
                        // The loop repeats only when the server reports URT_SERVER_BUSY and the
                        // user picks Retry. Every exception ends it with a message, and every
                        // other result is final.
                        do
                        {
                            newInfo.BranchName = m_cfg.Branch.BranchOfficeID;
                            bRetry = false;
                            
                            string uri = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", m_cfg.Central.CentralManager, srPort);
                            // Starts at 0 and is overwritten by the call. When an exception is
                            // caught, break leaves the loop before the switch reads it.
                            ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult result = 0;
                            try
                            {
                                ObmeLix.CentralDashboard.RemotingService.RemotingWrapper rm = 
                                    (ObmeLix.CentralDashboard.RemotingService.RemotingWrapper)Activator.GetObject(typeof(ObmeLix.CentralDashboard.RemotingService.RemotingWrapper), uri);
                                // Domain, user name and password are attached to this proxy's
                                // channel properties before the call.
                                System.Collections.IDictionary idict = ChannelProperties.Of(rm);
                                idict["domain"] = m_cfg.Central.Domain;

                                idict["username"] = m_cfg.Central.UserName;

                                idict["password"] = m_cfg.Central.Password;
                                result = rm.UpdateBranchInfo(m_cfg.Central.BranchUUID, newInfo);
                            }
                            catch (System.Net.Sockets.SocketException se)
                            {
                                LogWriter.Current.Write("Connect to Central Manager failed with credential exception, error message: " + se.Message, LogLevel.ERROR);
                                string strErrMsg = "";
                                int iErrCode = se.ErrorCode;
                                if (10061 == iErrCode) //unable to connect to remote server
                                {
                                    strErrMsg = Resources.Message_ConnectToServerLost;//lost the contact with remote server
                                }
                                else
                                {
                                    strErrMsg = Resources.Message_ConnectToCentralFailed;
                                }
                                MessageBox.Show(this, strErrMsg, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            catch (System.Security.Authentication.InvalidCredentialException ae) // account failed
                            {
                                LogWriter.Current.Write("Connect to Central Manager failed with credential exception, error message: " + ae.Message, LogLevel.ERROR);
                                MessageBox.Show(Resources.Message_InvalidCredentialConnectToCentral, Resources.Message_Caption_Warning, MessageBoxButtons.OK);
                                break;
                            }
                            catch (System.Exception ex)
                            {
                                LogWriter.Current.Write("Connect to Central Manager failed with credential exception, error message: " + ex.Message, LogLevel.ERROR);
                                MessageBox.Show(Resources.Message_ConnectToCentralFailed, Resources.Message_Caption_Warning, MessageBoxButtons.OK);
                                break;
                            }

                            // Each non-success result shows its own message and leaves changedSucc
                            // false. URT_BRANCH_NAME_REPEATED puts the edited branch ID into its
                            // message.
                            switch (result)
                            {
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_SUCCESSFUL:
                                    changedSucc = true;
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_PWD_INCORRECT:
                                    MessageBox.Show(Resources.Message_PwdIncorrect, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_UUID_INCORRECT:
                                    MessageBox.Show(Resources.Message_UUIDIncorrect, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_SITE_SUSPENDED:
                                    MessageBox.Show(Resources.Message_BranchSuspended, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_DB_CLEARING:
                                    MessageBox.Show(Resources.Message_DBIsClearing, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_SITE_DELETED:
                                    MessageBox.Show(Resources.Message_BranchDeleted, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_ORG_VALUE_FAILED:
                                    MessageBox.Show(Resources.Message_GetOriginalValueFailed, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_UPD_DB_FAILED:
                                    MessageBox.Show(Resources.Message_UpdateCentralDBFailed, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_SERVER_BUSY:
                                    if (MessageBox.Show(Resources.Message_ServerBusyWhenSyncup, Resources.Message_Caption_Warning,
                                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Retry)
                                    {
                                        bRetry = true;
                                    }
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_GENERAL_ERROR:
                                    MessageBox.Show(Resources.Message_GeneralError, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                case ObmeLix.CentralDashboard.RemotingService.UpdateBranchResult.URT_BRANCH_NAME_REPEATED:
                                    MessageBox.Show(String.Format(Resources.Message_BranchNameRepeated, m_cfg.Branch.BranchOfficeID), Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                                default:
                                    MessageBox.Show(Resources.Message_UpdateBranchUnknownError, Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;

                            }
                        }
                        while (bRetry);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // UpdateLicense receives the name from before the edit and the edited one; a false
                // from it also counts as failure.
                if (changedSucc)
                {
                    changedSucc = UpdateLicense(oldInfo.BranchName, m_cfg.Branch.BranchOfficeID);
                }

                // The service is stopped and started again after the new configuration is saved. A
                // failed start only warns: the saved changes stay and the previous cursor is
                // restored.
                if (changedSucc)
                {
                    Reflash();
                    SaveConfig();
                    // restart service
                    Cursor c = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    Service.KillService(SYNC_SERVICE_NAME);
                    if (false == Service.RunService(SYNC_SERVICE_NAME))
                    {
                        MessageBox.Show(Resources.Message_StartSyncServiceFailed, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    this.Cursor = c;
                }
                else
                {
                    // The rollback is in memory only. Config.xml was not rewritten on this path,
                    // so it still holds the old values.
                    m_cfg.Branch.BranchOfficeID = oldInfo.BranchName;
                    m_cfg.Branch.Comments = oldInfo.Comments;
                    m_cfg.Branch.Contact = oldInfo.Contact;
                    m_cfg.Branch.Email = oldInfo.Email;
                    m_cfg.Branch.Description = oldInfo.Description;
                    m_cfg.Branch.Location = oldInfo.Location;
                }
            }
        }

        /// <summary>
        /// Returns a proxy for CDASHSyncer.rem at the configured address and port with credentials
        /// set on its channel properties, or null if creating it throws. Creating the proxy does
        /// not contact the server, so connection failures appear when a method is called on it.
        /// </summary>
        private ObmeLix.CentralDashboard.RemotingService.RemotingWrapper GetRemotingWrapper()
        {
            ObmeLix.CentralDashboard.RemotingService.RemotingWrapper rm = null;
            try
            {
                // The port is formatted from the stored string here, unlike the parsed integer
                // used by the branch-info and register paths.
                string uri = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", m_cfg.Central.CentralManager, m_cfg.Central.Port);
                rm =
                    (ObmeLix.CentralDashboard.RemotingService.RemotingWrapper)Activator.GetObject(typeof(ObmeLix.CentralDashboard.RemotingService.RemotingWrapper), uri);
                System.Collections.IDictionary idict = ChannelProperties.Of(rm);
                idict["domain"] = m_cfg.Central.Domain;
                idict["username"] = m_cfg.Central.UserName;
                idict["password"] = m_cfg.Central.Password;
            }
            catch (System.Exception)
            {
            }

            return rm;
        }

        /// <summary>
        /// Asks the central manager to move the license from oldBranchName to newBranchName,
        /// sending the local server version. Any result other than LCR_SUCCESSFUL is shown with the
        /// license manager's text and returns false, and a null proxy is reported as
        /// LCR_ENCRYPTERR. No try block is used here, so remote exceptions reach the caller.
        /// </summary>
        private bool UpdateLicense(string oldBranchName, string newBranchName)
        {
            ObmeLix.CentralDashboard.RemotingService.RemotingWrapper rm = GetRemotingWrapper();
            if (null == rm)
            {
                MessageBox.Show(ObmeLix.CentralDashboard.RemotingService.DashboardLicenseManager.ResultToString(ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_ENCRYPTERR), Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            PellaRaVersionInfo aawvInfo = PellaRaInfo.GetServerVersion();
            ObmeLix.CentralDashboard.RemotingService.BranchVersionInfo wvInfo = new ObmeLix.CentralDashboard.RemotingService.BranchVersionInfo();

            wvInfo.BuildNumber = aawvInfo.BuildNumber;
            wvInfo.MajorVersion = aawvInfo.MajorVersion;
            wvInfo.MinorVersion = aawvInfo.MinorVersion;
            wvInfo.ServicePack = 0;   // service pack is not set correctly yet.

            ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults result = rm.UpdateLicenseEx(oldBranchName, newBranchName, wvInfo);
            if (result != ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_SUCCESSFUL)
            {
                MessageBox.Show(ObmeLix.CentralDashboard.RemotingService.DashboardLicenseManager.ResultToString(result), Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_SUCCESSFUL == result;
        }

        /// <summary>
        /// Runs an LKO_CHECK_ALL license check for branchName, sending the local version. Unlike
        /// UpdateLicense, any exception is caught, shown as LCR_EXCEPTION and returns false. result
        /// starts as successful and is overwritten by the call.
        /// </summary>
        private bool CheckLicense(string branchName)
        {
            ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults result = ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_SUCCESSFUL;
            try
            {
                ObmeLix.CentralDashboard.RemotingService.RemotingWrapper rm = GetRemotingWrapper();
                if (null == rm)
                {
                    MessageBox.Show(ObmeLix.CentralDashboard.RemotingService.DashboardLicenseManager.ResultToString(ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_ENCRYPTERR), Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                PellaRaVersionInfo aawvInfo = PellaRaInfo.GetServerVersion();
                ObmeLix.CentralDashboard.RemotingService.BranchVersionInfo wvInfo = new ObmeLix.CentralDashboard.RemotingService.BranchVersionInfo();

                wvInfo.BuildNumber = aawvInfo.BuildNumber;
                wvInfo.MajorVersion = aawvInfo.MajorVersion;
                wvInfo.MinorVersion = aawvInfo.MinorVersion;
                wvInfo.ServicePack = 0; // service pack is not set correctly yet.

                result = rm.CheckLicenseEx(branchName, ObmeLix.CentralDashboard.RemotingService.LicCheckOperation.LKO_CHECK_ALL, string.Empty, wvInfo);

                if (result != ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_SUCCESSFUL)
                {
                    MessageBox.Show(ObmeLix.CentralDashboard.RemotingService.DashboardLicenseManager.ResultToString(result), Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch
            {
                MessageBox.Show(ObmeLix.CentralDashboard.RemotingService.DashboardLicenseManager.ResultToString(ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_EXCEPTION), Resources.Message_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return ObmeLix.CentralDashboard.RemotingService.LicenseCheckResults.LCR_SUCCESSFUL == result;
        }

        /// <summary>
        /// Edits central-manager settings through wiz[1]. Only a changed address prompts for a full
        /// sync, because &amp;&amp; skips the prompt when the case-insensitive compare finds the
        /// address unchanged. Yes runs FullSync and starts the service if StartService asks for it.
        /// Any other outcome, including declining the prompt, saves and restarts the service
        /// without a sync.
        /// </summary>
        private void btnCentral_LinkClicked(object sender, System.EventArgs e)
        {
            string strOldCentral = m_cfg.Central.CentralManager;

            // strOldCentral keeps the address from before the dialog so it can be compared with
            // the value afterwards.
            DialogResult res = wiz[1].ShowDialog();
            if (res == DialogResult.OK)
            {
                bool bNeedSync = false;
                if ( (string.Compare(strOldCentral, m_cfg.Central.CentralManager, true) != 0) &&	
					MessageBox.Show(
                    Resources.Message_CentralServerChangedNeedDoFullSync, Resources.Message_Caption_Warning, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning
                    ) == DialogResult.Yes ) 
                {	
					bNeedSync = true;	
				}       

                if (bNeedSync)
                {
                    FullSync();
                    Reflash();
                    SaveConfig();

                    if (StartService)   // flag that indicates whether MainForm will start data synchronization service at loading 
                    {
                        if (false == Service.RunService(SYNC_SERVICE_NAME))
                        {
                            m_cfg.Sync.SyncFlag = 0;    // service not starts means sync will not be done
                            SaveConfig();
                            MessageBox.Show(
                                Resources.Message_StartSyncServiceFailed,
                                Resources.Message_Caption_Warning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning
                                );
                        }
                        StartService = false;
                    }
                }
                else
                {
                    Reflash();
                    SaveConfig();

                    // restart service
                    Cursor c = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    Service.KillService(SYNC_SERVICE_NAME);
                    if (false == Service.RunService(SYNC_SERVICE_NAME))
                    {
                        MessageBox.Show(Resources.Message_StartSyncServiceFailed, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    this.Cursor = c;
                }
            }
        }

        /// <summary>
        /// Only a left-click acts. A broken database closes the whole form. Otherwise the
        /// AlertError dialog gets the shared configuration, and the list is cleared and reloaded
        /// after it closes, because LoadLog only appends.
        /// </summary>
        private void btnShowMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (new Database(m_cfg).IsDBBroken())
            {
                MessageBox.Show(Resources.Message_DBBrokenAndQuit, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            AlertError a = new AlertError();
            a.Config = this.m_cfg;
            a.ShowDialog();
            lvLog.Items.Clear();
            LoadLog();
        }

        /// <summary>
        /// Runs a full sync on request after a Yes to the warning. Database objects are rebuilt in
        /// the same drop-then-create order as at load, but only when the database reports broken;
        /// if any step fails the handler returns without syncing or saving.
        /// </summary>
        private void btnSync_LinkClicked(object sender, System.EventArgs e)
        {
            if (DialogResult.No == MessageBox.Show(Resources.Message_ConfirmFullSyncStopPellaRa,
                Resources.Message_Caption_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                return;
            
            if (new Database(m_cfg).IsDBBroken())
            {
                Database db = new Database(m_cfg);
                if (!db.DropTriggers() || !db.CreateCDBLogTable() || !db.CreateJournalTable() || !db.CreateTriggers())
                {
                    return;
                }
            }

            // Same FullSync, Reflash, SaveConfig and optional service start sequence as after a
            // central-manager change.
            FullSync();
            Reflash();
            SaveConfig();

            if (StartService)   // flag that indicates whether MainForm will start data synchronization service at loading 
            {
                if (false == Service.RunService(SYNC_SERVICE_NAME))
                {
                    m_cfg.Sync.SyncFlag = 0;    // service not starts means sync will not be done
                    SaveConfig();
                    MessageBox.Show(
                        Resources.Message_StartSyncServiceFailed,
                        Resources.Message_Caption_Warning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                        );
                }
                StartService = false;
            }
        }

        /// <summary>
        /// Runs every second, since the designer enables timer1 with a 1000 ms interval. The
        /// service button is usable only when m_cfg.Sync.SyncFlag is 1. The full-sync prompt shows
        /// only when the button is disabled and the service is stopped: flag 0 with the service
        /// stopped shows it, flag 0 with the service running hides it.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            bool isServiceRunning = Service.IsRunning(SYNC_SERVICE_NAME);
            UpdateServiceStatusUI(isServiceRunning);

            btnService.Enabled = (m_cfg.Sync.SyncFlag == 1) ? true : false;
            labelPromptFullSync.Visible = btnService.Enabled || isServiceRunning ? false : true;

            UpdateSyncStatus();
        }

        /// <summary>
        /// Appends up to m_TopMsgNo rows with Severity 2 from cdb_branch_logs, ordered by DateTime
        /// according to m_IsAsc; callers clear lvLog first when reloading. A broken database closes
        /// the form before any query. The query runs under SyncSecurity.Impersonate, which the
        /// using block disposes even on the early return. A ReadPellaRaException gets its specific
        /// message, and any other failure shows the connection error with the exception text.
        /// </summary>
        void LoadLog()
        {
            if (new Database(m_cfg).IsDBBroken())
            {
                MessageBox.Show(Resources.Message_DBBrokenAndQuit, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            try
            {
                using (ObmeLix.CentralDashboard.RemotingService.SyncSecurity.Impersonate())
                {

                    string strConnection = m_cfg.ConnectioinString;

                    if (string.IsNullOrEmpty(strConnection))
                        return;

                    // Only the numeric row count and the fixed asc or desc keyword are formatted
                    // into the SQL text. The CASE column maps 0, 1 and 2 to Message, Warning and
                    // Error, though the WHERE clause keeps only 2.
                    string strCmd = string.Format(
                        @"SELECT TOP {0} [ID]
                                    ,Severity as SevID
                                    ,case when [Severity]=0 then 'Message' when [Severity]=1 then 'Warning' when [Severity]=2 then 'Error' end as Severity
                                    ,[Message]
                                    ,[DateTime]
                                    FROM [asdb].[dbo].[cdb_branch_logs] 
                                    where Severity=2 
                                    order by DateTime {1}",
                        m_TopMsgNo, m_IsAsc ? "asc" : "desc"
                        );

                    // The connection is disposed by the using block; the reader is closed
                    // explicitly after the loop.
                    using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(strConnection))
                    {
                        System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(strCmd, conn);
                        // The configured timeout text is parsed as seconds, for example 300. A
                        // non-numeric value throws and is reported by the general catch below.
                        cmd.CommandTimeout = Int32.Parse(m_cfg.ASDB.Timeout);

                        conn.Open();

                        System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            string msg = reader["Message"].ToString();

                            // A row whose DateTime does not parse is skipped without notice. The
                            // first column shows the short date and time, the second the message.
                            try
                            {
                                DateTime d = DateTime.Parse(reader["DateTime"].ToString());
                                ListViewItem item = new ListViewItem();
                                item.Text = d.ToShortDateString() + " " + d.ToShortTimeString();
                                item.SubItems.Add(msg);
                                lvLog.Items.Add(item);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                        reader.Close();
                    }

                    // auto adjust last column for widest entry
                    lvLog.Columns[lvLog.Columns.Count - 1].Width = -2;
                }
            }
            catch (PellaRaInfo.ReadPellaRaException e)
            {
                HandlePellaRaException(e);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(
                    this,
                    Resources.Message_ConnectToDBFailed + e.Message, Resources.Message_Caption_Warning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning
                    );
            }
        }

        /// <summary>Show synchronizing window to sync all data</summary>
        void FullSync()
        {
            // Logs the start time, then requires the central manager's version to be at least the
            // local server's, comparing major, minor and build in that order. For example, central
            // 12.5 build 100 against local 12.5 build 120 is refused, while central 13.0 build 1
            // against local 12.5 build 900 passes. If either version cannot be read or central is
            // older, a warning is shown and nothing changes. Otherwise Migrated and SyncFlag are
            // cleared and saved before the Working dialog runs with the shared configuration.
            string tm = "";
            DateTime dt,tm1;
            try
            {
                // The current time goes to invariant-culture text and back, ending as
                // current-culture text for the log; any failure logs N/A instead.
                dt = System.DateTime.Now;
                tm = dt.ToString(System.Globalization.CultureInfo.InvariantCulture); //Sets this to the Invaraint CultureInfo
                tm1 = DateTime.Parse(tm, System.Globalization.CultureInfo.InvariantCulture);
                tm = tm1.ToString(System.Globalization.CultureInfo.CurrentCulture); //Sets back to the Current CultureInfo
            }
            catch (System.Exception)
            {
                tm = Resources.String_NA;
            }
            LogWriter.Current.Write(string.Format("Last full data synchronization started at: {0}.", tm), LogLevel.INFO);
            ObmeLix.CentralDashboard.RemotingService.CentralVersionInfo cvInfo = GetCentralVersion();
            if (null == cvInfo)
            {
                MessageBox.Show(this, Resources.Message_CannotGetCentralVersionInfo, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
		
            PellaRaVersionInfo wvInfo = PellaRaInfo.GetServerVersion();
            if (null == wvInfo)
            {
                MessageBox.Show(this, Resources.Message_CannotGetLocalVersionInfo, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (cvInfo.MajorVersion < wvInfo.MajorVersion || (cvInfo.MajorVersion == wvInfo.MajorVersion && cvInfo.MinorVersion < wvInfo.MinorVersion)
                || (cvInfo.MajorVersion == wvInfo.MajorVersion && cvInfo.MinorVersion == wvInfo.MinorVersion && cvInfo.BuildNumber < wvInfo.BuildNumber)  )
            {
                MessageBox.Show(this, Resources.Message_CentralNotUpgraded, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            m_cfg.Migrated = false;
            m_cfg.Sync.SyncFlag = 0;
            SaveConfig();
            // w.Owner ties the sync dialog to this form. ShowDialog blocks until the Working
            // dialog closes, so the callers' Reflash and SaveConfig run after it.
            Working w = new Working(m_cfg);
            w.Owner = this;
            w.ShowDialog();
        }

        /// <summary>
        /// Toggles the sync service: stops it if running, otherwise starts it, and writes a
        /// WARNING-level entry to the database log either way. The button is disabled for the
        /// duration of the call. The status shown afterwards comes from a fresh IsRunning check,
        /// not from the start or stop result.
        /// </summary>
        void btnService_LinkClicked(Object sender, System.EventArgs e)
        {
            btnService.Enabled = false;

            if (Service.IsRunning(SYNC_SERVICE_NAME))
            {
                Service.KillService(SYNC_SERVICE_NAME);
                LogWriter.Current.WriteDBLog(m_cfg.ConnectioinString, LogLevel.WARNING, Resources.LogMsg_ServiceStopped);
            }
            else
            {
                Service.RunService(SYNC_SERVICE_NAME);
                LogWriter.Current.WriteDBLog(m_cfg.ConnectioinString, LogLevel.WARNING, Resources.LogMsg_ServiceStarted);
            }

            UpdateServiceStatusUI(Service.IsRunning(SYNC_SERVICE_NAME));
            btnService.Enabled = true;
        }

        /// <summary>
        /// Left-click only; clears and reloads the error list.
        /// </summary>
        private void btnRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            lvLog.Items.Clear();
            LoadLog();
        }

        private void lvLog_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }

        /// <summary>Deal with exception thrown from PellaRaInfo</summary>
        void HandlePellaRaException(PellaRaInfo.ReadPellaRaException e)
        {
            // Maps the error code to a resource message. For DllFunctionFailed the exception
            // message is split at its first colon into two format arguments, so "Init:code 5"
            // gives "Init" and "code 5". Codes not listed leave errText empty, and the warning box
            // is still shown.
            string errText = string.Empty;
            switch (e.ErrorCode)
            {
                case PellaRaInfo.ReadResult.ReadRegistryFailed:
                    errText = Resources.Message_ReadPellaRaFromRegFailed;
                    break;
                case PellaRaInfo.ReadResult.LoadDllFailed:
                    errText = string.Format(Resources.Message_LoadPellaRaDllFailed, e.Message);
                    break;
                case PellaRaInfo.ReadResult.DllFunctionFailed:
                    int index = e.Message.IndexOf(':');
                    errText = string.Format(Resources.Message_DllFuncFailed, e.Message.Substring(0, index), e.Message.Substring(index + 1));
                    break;
                case PellaRaInfo.ReadResult.DllFileVersionError:
                    errText = string.Format(Resources.Message_GetDllFileVersionFailed, e.Message);
                    break;
            }
            MessageBox.Show(
                 errText,
                 Resources.Message_Caption_Warning,
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Warning
                 );
        }
        /// <summary>Show label text and its tooltip when text is too long</summary>
        private void SetLabelText(Label label, string txt)
        {
            // PreferredWidth is the width the text needs. When it exceeds the label's width the
            // full text becomes the tooltip; otherwise the tooltip is removed, so a shorter value
            // clears a tooltip left from a longer one.
            label.Text = txt;
            if (label.PreferredWidth > label.Width)
            {
                toolTip1.SetToolTip(label, label.Text);
            }
            else
            {
                toolTip1.SetToolTip(label, null);
            }
        }
        /// <summary>
        /// Running gives green status text, a Stop caption and the stop tooltip; stopped gives red
        /// text, a Start caption and the start tooltip.
        /// </summary>
        private void UpdateServiceStatusUI(bool isServiceRunning)
        {
            if (isServiceRunning)
            {
                this.txtStatus.Text = string.Format(Resources.Header_ServiceStatus,Resources.Service_Running);
                this.txtStatus.ForeColor = Color.FromArgb(0, 127, 0);
                this.btnService.Text = Resources.Button_Stop;
                this.toolTip1.SetToolTip(this.btnService, Resources.ToolTip_StopSyncService);
            }
            else
            {
                this.txtStatus.Text = string.Format(Resources.Header_ServiceStatus, Resources.Service_Stopped);
                this.txtStatus.ForeColor = Color.FromArgb(192, 0, 0);
                this.btnService.Text = Resources.Button_Start;
                this.toolTip1.SetToolTip(this.btnService, Resources.ToolTip_StartSyncService);
            }
        }

        /// <summary>
        /// Opens the same help topic as F1.
        /// </summary>
        private void linkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowHelp();
        }

        /// <summary>
        /// Outcome of RegisterBranch. Canceled means the user declined a prompt; Failed covers
        /// parse errors, remote exceptions and errors reported by the server.
        /// </summary>
        enum RegResult
        {
            Success = 0,
            Canceled = 1,
            Failed = 2
        }

        /// <summary>
        /// Re-registers this branch once the license check passes, allowing 10 silent retries while
        /// the server is busy. On success SyncFlag is reset and saved, so the sync shows as not
        /// done, and a full sync follows with the usual optional service start. Failed shows a
        /// fixed message and Canceled shows nothing. The wait cursor stays on for the whole
        /// sequence, including the sync dialog.
        /// </summary>
        private void btnReregister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            // A failed license check has already shown its message, so the handler just returns.
            if (!CheckLicense(m_cfg.Branch.BranchOfficeID))
            {
                return;
            }

            Cursor c = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            string errMsg = string.Empty;
            RegResult result = RegisterBranch(out errMsg, 10);
            switch (result)
            {
                case RegResult.Success:
                    m_cfg.Sync.SyncFlag = 0;
                    Reflash();
                    SaveConfig();
                    MessageBox.Show(Resources.Message_ReRegiserSucc, Resources.Message_Caption_Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    FullSync();
                    Reflash();
                    SaveConfig();

                    if (StartService)   // flag that indicates whether MainForm will start data synchronization service at loading 
                    {
                        if (false == Service.RunService(SYNC_SERVICE_NAME))
                        {
                            m_cfg.Sync.SyncFlag = 0;    // service not starts means sync will not be done
                            SaveConfig();
                            MessageBox.Show(
                                Resources.Message_StartSyncServiceFailed,
                                Resources.Message_Caption_Warning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning
                                );
                        }
                        StartService = false;
                    }
                    
                    break;
                case RegResult.Failed:
                    MessageBox.Show(Resources.Message_RegisterFailed, Resources.Message_Caption_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
            this.Cursor = c;
        }

        /// <summary>
        /// Offset from UTC in minutes, measured at the fixed date constructed below rather than at
        /// the current time. For example, a zone at UTC+5:30 gives 330 and one at UTC-5 gives -300.
        /// </summary>
        private int GetOffsetMinutesToUTC()
        {
            TimeZone localZone = TimeZone.CurrentTimeZone;
            DateTime dt = new DateTime(2000, 1, 1);
            DateTime dt1 = localZone.ToLocalTime(dt);
            return (int)localZone.GetUtcOffset(dt1).TotalMinutes;
        }

        /// <summary>
        /// Sends the branch details, local version and UTC offset to RegisterBranchSiteEx and loops
        /// until a final result. The server may change branchInfo through the ref parameter. On
        /// ERRCODE_BRANCH_EXIST its BranchName holds the suggested name, and Yes retries with it.
        /// On ERRCODE_OK a renamed branch has its license moved and m_cfg takes the new name. The
        /// returned UUID is stored in m_cfg after the loop, and the caller saves it.
        /// </summary>
        private RegResult RegisterBranch(out string errMsg, int retryTimesWithoutAlert)
        {
            errMsg = string.Empty;
            ObmeLix.CentralDashboard.RemotingService.BranchSiteInfoEx branchInfo = new ObmeLix.CentralDashboard.RemotingService.BranchSiteInfoEx();

            branchInfo.BranchName = m_cfg.Branch.BranchOfficeID;
            branchInfo.Comments = m_cfg.Branch.Comments;
            branchInfo.Contact = m_cfg.Branch.Contact;
            branchInfo.Description = m_cfg.Branch.Description;
            branchInfo.Location = m_cfg.Branch.Location;
            branchInfo.ServerName = System.Environment.MachineName;
            branchInfo.OffsetMinutesToUTC = GetOffsetMinutesToUTC();
            branchInfo.hostName = System.Environment.MachineName;
            branchInfo.Email = m_cfg.Branch.Email;

            System.Text.StringBuilder vb = new System.Text.StringBuilder();
            AsvGetVersion(vb);
            string strVer = vb.ToString();
            // The version string is split on dots and the first two parts become major and minor,
            // so "12.5.1234.0" gives 12 and 5. The build number comes separately from
            // AsvGetBuildNumber.
            string[] strVers = strVer.Split('.');
            branchInfo.MajorVersion = Int32.Parse(strVers[0]);  //Major:Minor:Bulid:Revision
            branchInfo.MinorVersion = Int32.Parse(strVers[1]);

            System.Text.StringBuilder bn = new System.Text.StringBuilder();
            AsvGetBuildNumber(bn);
            branchInfo.BuildNumber = Int32.Parse(bn.ToString());
            int srPort = 0, tryTimes = 0;
            string retUUID = "";
            long retCentralID = -1;
            try
            {
                // A non-numeric port returns Failed before any remote call, with the parse error
                // in errMsg.
                srPort = Int32.Parse(m_cfg.Central.Port);
            }
            catch (System.Exception e)
            {
                errMsg = e.Message;
                return RegResult.Failed;
            }

            try
            {
                string newBranchName = m_cfg.Branch.BranchOfficeID;
                bool bRetry;
                do
                {
                    branchInfo.BranchName = newBranchName;
                    bRetry = false;
                    string uri = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", m_cfg.Central.CentralManager, srPort);
                    ObmeLix.CentralDashboard.RemotingService.RegisterResult result = 0;
                    try
                    {
                        ObmeLix.CentralDashboard.RemotingService.RemotingWrapper rm =
                            (ObmeLix.CentralDashboard.RemotingService.RemotingWrapper)Activator.GetObject(typeof(ObmeLix.CentralDashboard.RemotingService.RemotingWrapper), uri);
                        System.Collections.IDictionary idict = ChannelProperties.Of(rm);
                        idict["domain"] = m_cfg.Central.Domain;
                        idict["username"] = m_cfg.Central.UserName;
                        idict["password"] = m_cfg.Central.Password;
                        // branchInfo is passed by ref, so a name the server suggests replaces the
                        // sent one before the switch reads it.
                        result = rm.RegisterBranchSiteEx(ref branchInfo, out retUUID, out tryTimes, out retCentralID);
                    }
                    catch (System.Exception e)
                    {
                        errMsg = e.Message;
                        return RegResult.Failed;
                    }
                    switch (result)
                    {
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_BRANCH_EXIST:
                            {
                                // The prompt shows both the configured name and the name the
                                // server suggested in branchInfo.
                                if (System.Windows.Forms.MessageBox.Show(string.Format(Resources.Message_Question_BranchExistAndRecommendation, m_cfg.Branch.BranchOfficeID, branchInfo.BranchName),
                                    Resources.Message_Caption_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                                {
                                    newBranchName = branchInfo.BranchName;
                                    bRetry = true;
                                }
                                else
                                {
                                    return RegResult.Canceled;
                                }
                            }
                            break;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_CREATE_CENTRALDB_FAILED:
                            errMsg = Resources.Message_RegBranchCreateCentralDBFailed;
                            return RegResult.Failed;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_CREATE_TABLES_FAILED:
                            errMsg = Resources.Message_RegBranchCreateCentralTableFailed;
                            return RegResult.Failed;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_GENERAL_FAILED:
                            errMsg = Resources.Message_GeneralError;
                            return RegResult.Failed;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_INSERT_RECORD_FAILED:
                            errMsg = Resources.Message_RegBranchInsertBranchRecordFailed;
                            return RegResult.Failed;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_PASSWD_INCORRECT:
                            errMsg = Resources.Message_RegBranchPasswordIncorrect;
                            return RegResult.Failed;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_UPDATE_VIEW_FAILED:
                            errMsg = Resources.Message_RegBranchUpdateViewFailed;
                            return RegResult.Failed;
                        // While the tryTimes value from the latest call is below
                        // retryTimesWithoutAlert, the call repeats without asking. With a limit of
                        // 10 and tryTimes 3 it retries silently; at 10 the user chooses Retry or
                        // Cancel, and Cancel returns Canceled.
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_SERVER_BUSY:
                            if (tryTimes < retryTimesWithoutAlert)
                            {
                                bRetry = true;
                                ++tryTimes;
                            }
                            else if (System.Windows.Forms.MessageBox.Show(
                                Resources.Message_ServerBusyWhenRegister, Resources.Message_Caption_Warning,
                                MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning
                                ) == DialogResult.Retry)
                            {
                                bRetry = true;
                            }
                            else
                            {
                                errMsg = Resources.Message_CentralServerBusy;
                                return RegResult.Canceled;
                            }
                            break;
                        case ObmeLix.CentralDashboard.RemotingService.RegisterResult.ERRCODE_OK:
                            if (newBranchName != m_cfg.Branch.BranchOfficeID)
                            {// branch name changed during register process. notify central to updated license
                                UpdateLicense(m_cfg.Branch.BranchOfficeID, newBranchName);
                            }
                            m_cfg.Branch.BranchOfficeID = newBranchName;
                            break;
                        default:
                            errMsg = Resources.Message_RegisterBranchUnknownError;
                            return RegResult.Failed;
                    }
                }
                while (bRetry);

            }
            catch (System.Exception e)
            {
                errMsg = e.Message;
                return RegResult.Failed;
            }
            // Reached only after ERRCODE_OK, because every other result either returns or retries.
            m_cfg.Central.BranchUUID = retUUID;

            return RegResult.Success;
        }

        /// <summary>
        /// Returns the central manager's version info, or null after logging when creating the
        /// proxy or the call throws. FullSync treats null as a version that cannot be read.
        /// </summary>
        private ObmeLix.CentralDashboard.RemotingService.CentralVersionInfo GetCentralVersion()
        {
            // The port is formatted from the stored string.
            string uri = string.Format("tcp://{0}:{1}/CDASHSyncer.rem", m_cfg.Central.CentralManager, m_cfg.Central.Port);
            ObmeLix.CentralDashboard.RemotingService.CentralVersionInfo resultCvInfo = null;
            try
            {
                ObmeLix.CentralDashboard.RemotingService.RemotingWrapper rm = (ObmeLix.CentralDashboard.RemotingService.RemotingWrapper)Activator.GetObject(
                    typeof(ObmeLix.CentralDashboard.RemotingService.RemotingWrapper),
                    uri
                    );
                System.Collections.IDictionary idict = ChannelProperties.Of(rm);
                idict["domain"] = m_cfg.Central.Domain;
                idict["username"] = m_cfg.Central.UserName;
                idict["password"] = m_cfg.Central.Password;
                resultCvInfo = rm.GetCentralVersion();
                return resultCvInfo;
            }
            catch (System.Exception e)
            {
                LogWriter.Current.Write("MainForm.GetCentralVersion() failed: " + e.Message, LogLevel.ERROR);
            }
            return null;
        }

        /// <summary>
        /// Show help toipc
        /// </summary>
        private void ShowHelp()
        {
            // Used by both the F1 key and the help link.
            HelpUtil.OpenHelpTopic(HelpUtil.HelpTopic_BranchMgr);
        }
    }
}
