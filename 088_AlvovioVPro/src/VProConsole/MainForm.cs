/*
 * The console's main window, built in code: a page panel, a left button strip and a menu bar, with
 * five pages registered by name in one case-insensitive dictionary. Buttons, View items and most
 * Tasks items go through ShowPage, which shows one page and reports whether there is a connection
 * to act on. OnLoad connects to the engine on this computer, hands that connection (or null) to
 * every page, and relays the engine's job and volume change events to all pages. Run reads a start
 * page from the command line before OnLoad shows it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProConsole.Properties;
using Alvovio.VPro.VProUI;

namespace Alvovio.VPro.VProConsole
{
    /// <summary>
    /// The console window: the Tasks, View and Help menus, the page buttons on the left and the
    /// page shown beside them. It connects to the engine of this computer when it loads, passes the
    /// connection to every page and tells them when the engine reports changes.
    /// </summary>
    public class MainForm : PelvetroForm
    {
        /// <summary>
        /// RunCustomRE appends this directly to Application.StartupPath, so it carries its own
        /// leading backslash.
        /// </summary>
        public const string VProCustomRE_EXE = @"\VProCustomRE.exe";

        /// <summary>The tab last selected on the advanced page.</summary>
        public static int AdvancedPaneIndex;
        /// <summary>The comments of a pre-release build, shown on its banner; null for a release.</summary>
        public static string BetaComments;

        private VProConnection m_Connection;
        private readonly Panel m_pnlPages = new Panel();
        private readonly PageHome m_PageHome;
        private readonly PageStatus m_PageStatus;
        private readonly PageTasks m_PageTasks;
        private readonly PageTools m_PageTools;
        private readonly PageAdvanced m_PageAdvanced;
        /// <summary>
        /// Ignoring case lets a command-line argument such as "-status" match the "Status" key; Add
        /// throws if two pages are registered under the same name.
        /// </summary>
        private readonly Dictionary<string, PageBase> m_Pages = new Dictionary<string, PageBase>(StringComparer.OrdinalIgnoreCase);
        private readonly ToolStripMenuItem m_miShowHidden;
        /// <summary>
        /// Run may replace this from the command line; OnLoad falls back to "Home" if the value is
        /// not a registered page name.
        /// </summary>
        private string m_StartPage = "Home";

        public static void InitBetaComments()
        {
            // The string is looked up for the current UI culture, with the ResourceManager's usual
            // fallback to parent cultures.
            BetaComments = Strings.ResourceManager.GetString("BETA_COMMENTS", Thread.CurrentThread.CurrentUICulture);
        }

        public MainForm()
        {
            Text = UIMainUtils.GetProductName();
            Icon = Properties.Resources.App;
            ClientSize = new Size(920, 640);
            StartPosition = FormStartPosition.CenterScreen;

            m_pnlPages.Dock = DockStyle.Fill;
            Controls.Add(m_pnlPages);

            // The pages are created with no connection and added hidden to the panel; Connect
            // gives them their connection when the form loads.
            m_PageHome = new PageHome(m_pnlPages, null);
            m_PageStatus = new PageStatus(m_pnlPages, null);
            m_PageTasks = new PageTasks(m_pnlPages, null);
            m_PageTools = new PageTools(m_pnlPages, null);
            m_PageAdvanced = new PageAdvanced(m_pnlPages, null);

            // WinForms docks the last-added control first, so the menu takes the top, this strip
            // takes the left, and the Fill panel added first gets what remains.
            ToolStrip nav = new ToolStrip();
            nav.Dock = DockStyle.Left;
            nav.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            nav.GripStyle = ToolStripGripStyle.Hidden;
            Controls.Add(nav);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem tasks = new ToolStripMenuItem(Strings.MENU_TASKS);
            ToolStripMenuItem view = new ToolStripMenuItem(StringTable.GetString("ADV_VIEW_HEADER"));
            ToolStripMenuItem help = new ToolStripMenuItem(Strings.MENU_HELP_CONTENTS);
            menu.Items.AddRange(new ToolStripItem[] { tasks, view, help });
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The order of these calls sets the order of the page buttons and of the View menu
            // items.
            AddPage("Home", Strings.TILE_HOME, Properties.Resources.icn_navHome_def_32, m_PageHome, nav, view, Strings.MENU_VIEW_HOME);
            AddPage("Status", Strings.TILE_STATUS, Properties.Resources.icn_navMonitor_def_32, m_PageStatus, nav, view, Strings.MENU_VIEW_STATUS);
            AddPage("Tasks", Strings.TILE_TASKS, Properties.Resources.icn_navTasks_def_32, m_PageTasks, nav, view, Strings.MENU_VIEW_TASKS);
            AddPage("Tools", Strings.TILE_TOOLS, Properties.Resources.icn_navTools_def_32, m_PageTools, nav, view, Strings.MENU_VIEW_TOOLS);
            AddPage("Advanced", Strings.TILE_ADVANCED, Properties.Resources.icn_navSettings_def_32, m_PageAdvanced, nav, view, Strings.MENU_VIEW_ADVANCED);

            // These items switch to the page whose handler they reuse, and call that handler only
            // when ShowPage reports a connection.
            tasks.DropDownItems.Add(Strings.MENU_TASKS_BACKUP_NOW, null, delegate { if (ShowPage("Home")) m_PageHome.m_llBackupMyComputerNow_Click(this, EventArgs.Empty); });
            // This item needs a connection but does not change the visible page.
            tasks.DropDownItems.Add(Strings.MENU_TASKS_DEFINE_NEW, null, delegate { if (m_Connection != null) JobList.CreateFullBackup(m_Connection, this); });
            tasks.DropDownItems.Add(Strings.MENU_TASKS_RECOVER_COMPUTER, null, delegate { if (ShowPage("Home")) m_PageHome.m_llRecoveryMyComputer_Click(this, EventArgs.Empty); });
            tasks.DropDownItems.Add(Strings.MENU_TASKS_RECOVER_FILES, null, delegate { if (ShowPage("Home")) m_PageHome.m_llRecoverMyFiles_Click(this, EventArgs.Empty); });
            tasks.DropDownItems.Add(Strings.MENU_TASKS_GO_TO_DATE, null, delegate { if (ShowPage("Status")) m_PageStatus.GoToDate_Click(this, EventArgs.Empty); });
            tasks.DropDownItems.Add(Strings.MENU_TASKS_VIEW_EVENT_LOG, null, delegate { if (ShowPage("Advanced")) m_PageAdvanced.OnSelectEvent(this, EventArgs.Empty); });
            tasks.DropDownItems.Add(new ToolStripSeparator());
            tasks.DropDownItems.Add(Strings.MENU_TASKS_LIGHTSOUT_SETUP, null, delegate { RunCustomRE("-SetupLor"); });
            tasks.DropDownItems.Add(Strings.MENU_TASKS_LIGHTSOUT_REMOVE, null, delegate
            {
                // Only removal asks for confirmation; setup starts the program at once.
                if (AlertDialog.Show(this, Strings.CONFIRM_LIGHTSOUT_REMOVE, Strings.TITLE_LIGHTSOUT_REMOVE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    RunCustomRE("-RemoveLor");
            });
            tasks.DropDownItems.Add(new ToolStripSeparator());
            m_miShowHidden = new ToolStripMenuItem(Strings.MENU_TASKS_SHOW_HIDDEN_DRIVES);
            // The property setter saves the preference, updates this item's check mark and
            // refreshes the drive lists on the Status and Advanced pages.
            m_miShowHidden.Click += delegate { ShowHiddenDrives = !ShowHiddenDrives; };
            tasks.DropDownItems.Add(m_miShowHidden);
            tasks.DropDownItems.Add(Strings.MENU_TASKS_RECONNECT, null, miReconnect_Click);
            tasks.DropDownItems.Add(new ToolStripSeparator());
            tasks.DropDownItems.Add(StringTable.GetString("BUTTON_CLOSE"), null, delegate { Close(); });
            help.DropDownItems.Add(Strings.MENU_HELP_ABOUT, null, delegate { new AboutBox().ShowDialog(this); });
        }

        /// <summary>
        /// The button and the View item both call ShowPage with the same name under which the page
        /// is registered here.
        /// </summary>
        private void AddPage(string name, string text, Image image, PageBase page, ToolStrip nav, ToolStripMenuItem view, string menuText)
        {
            m_Pages.Add(name, page);
            ToolStripButton button = new ToolStripButton(text, image, delegate { ShowPage(name); });
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Name = name;
            nav.Items.Add(button);
            view.DropDownItems.Add(menuText, null, delegate { ShowPage(name); });
        }

        /// <summary>Shows one page and hides the others; false when there is no connection to work on.</summary>
        private bool ShowPage(string name)
        {
            // Every page's visibility is set on each call, so a name that matches no page hides
            // them all.
            foreach (KeyValuePair<string, PageBase> page in m_Pages)
                page.Value.Visible = page.Key.Equals(name, StringComparison.OrdinalIgnoreCase);
            // The page is switched even without a connection; the result only tells menu handlers
            // whether to go on and act.
            return m_Connection != null;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Connecting before showing the start page means the first visible page already has
            // its connection or its disconnected state.
            base.OnLoad(e);
            Connect();
            ShowPage(m_Pages.ContainsKey(m_StartPage) ? m_StartPage : "Home");
            SplashScreen.ShutDown();
        }

        /// <summary>Connects to the engine of this computer; without one the home page offers to reconnect.</summary>
        private void Connect()
        {
            // The console connects only to the local machine, by its NetBIOS name.
            string computer = SystemInformation.ComputerName;
            VProConnection connection = null;
            try
            {
                connection = VProConnection.Connect(computer);
            }
            catch (Exception ex)
            {
                // A failure is logged and leaves connection null, which leads to the disconnected
                // branch below.
                ProtectorUtils.OutputDebugInfo(ex, "MainForm.Connect " + computer);
            }
            // Detaching from the previous connection stops its events from reaching the pages and
            // keeps a reconnect from subscribing the handlers twice.
            if (m_Connection != null)
            {
                m_Connection.JobsChanged -= OnJobsChanged;
                m_Connection.VolumesChanged -= OnVolumesChanged;
            }
            m_Connection = connection;
            if (connection != null)
            {
                connection.JobsChanged += OnJobsChanged;
                connection.VolumesChanged += OnVolumesChanged;
                m_PageHome.SetConnected();
            }
            else
            {
                m_PageHome.SetDisconnected(computer);
            }
            // Every page receives the same connection, including null, so none keeps working on an
            // outdated one.
            foreach (PageBase page in m_Pages.Values)
                page.Connection = connection;
        }

        /// <summary>
        /// Each engine notification goes to all pages, including hidden ones.
        /// </summary>
        private void OnJobsChanged(object sender, EventArgs e)
        {
            foreach (PageBase page in m_Pages.Values)
                page.JobsChanged();
        }

        private void OnVolumesChanged(object sender, EventArgs e)
        {
            foreach (PageBase page in m_Pages.Values)
                page.VolumesChanged();
        }

        public void miReconnect_Click(object sender, EventArgs e)
        {
            // Reconnecting keeps the current page; only the connection and the home page's
            // connected state change.
            Connect();
        }

        /// <summary>Computer groups belong to remote management, which this build leaves out (VProUIConfig.AllowRemote).</summary>
        public void miManageGroups_Click(object sender, EventArgs e)
        {
            // When AllowRemote is true, this handler does nothing.
            if (!VProUIConfig.AllowRemote)
                AlertDialog.Show(this, StringTable.GetString("MSG_NOT_AVAILABLE"), Strings.MENU_TASKS_MANAGE_GROUPS);
        }

        /// <summary>Deploying the agent to other computers is left out of this build (VProUIConfig.AllowDeploy).</summary>
        public void miDeployAgent_Click(object sender, EventArgs e)
        {
            if (!VProUIConfig.AllowDeploy)
                AlertDialog.Show(this, StringTable.GetString("MSG_NOT_AVAILABLE"), Strings.MENU_TASKS_DEPLOY_AGENT);
        }

        private void RunCustomRE(string argument)
        {
            string program = Application.StartupPath + VProCustomRE_EXE;
            try
            {
                // A missing program makes Process.Start throw, which the catch below turns into an
                // error message naming the full path.
                Process.Start(program, argument);
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "MainForm.RunCustomRE");
                AlertDialog.Show(this, StringTable.Format("ERR_CANNOT_LAUNCH_PROGRAM", program), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public bool ShowHiddenDrives
        {
            // The value is kept in the user preferences, not on the form, so it is read afresh
            // each time.
            get { return UserPreferences.GetUserPreferences().ShowHiddenDrives; }
            set
            {
                UserPreferences.GetUserPreferences().ShowHiddenDrives = value;
                m_miShowHidden.Checked = value;
                m_PageStatus.UpdateVisibleDrives(value);
                m_PageAdvanced.UpdateVisibleDrives(value);
            }
        }

        /// <summary>Runs the console; an argument naming a page (-Status, -Advanced, ...) opens it first.</summary>
        public void Run(string[] args)
        {
            // The last matching argument wins; unknown names and a bare "-" (empty key) are
            // ignored. Example: { "-Foo", "-advanced" } sets m_StartPage to "advanced", which
            // still matches because lookups ignore case.
            foreach (string arg in args)
                if (arg.StartsWith("-") && m_Pages.ContainsKey(arg.Substring(1)))
                    m_StartPage = arg.Substring(1);
            // If the window was disposed before Run, the exception ends startup instead of running
            // a message loop for a closed form.
            if (IsDisposed)
                throw new MainFormClosingException();
            // This blocks until the main form closes, which ends the context's message loop.
            Application.Run(new MyApplicationContext(this));
        }
    }

    /// <summary>Runs the message loop until the main window closes.</summary>
    public class MyApplicationContext : ApplicationContext
    {
        public MyApplicationContext(MainForm mainForm)
            : base(mainForm)
        {
            // The form is shown when the context is created, before Application.Run starts pumping
            // messages.
            mainForm.Show();
        }
    }

    /// <summary>Ends the start of the console quietly: the main window was closed before it ran.</summary>
    public class MainFormClosingException : ApplicationException
    {
    }

    /// <summary>Tells a program that started the console and waits on the startup event that the console is up (or gave up).</summary>
    public class StartupEvent
    {
        /// <summary>
        /// The name of the named system event that a waiting program creates.
        /// </summary>
        public const string EventName = "VProConsoleStartup";

        public void FireStartupEvent()
        {
            EventWaitHandle handle;
            // Nothing happens unless another program has already created the event; the handle is
            // closed right after it is signaled.
            if (EventWaitHandle.TryOpenExisting(EventName, out handle))
                using (handle)
                    handle.Set();
        }
    }
}
