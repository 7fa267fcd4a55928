/*
 * Opens an external dialog viewer and supplies it, on request, with forms built from this
 * program's classes. InvokeDialogViewer loads the DialogViewerCs assembly by name and finds its
 * Core and DialogViewerUI classes through reflection. It configures Core with assembly references,
 * class-name filters, filter groups and string IDs, then shows the viewer modally. While the
 * viewer is open, Core's OnLoad event calls DialogLoadEvent with a class name. That method
 * connects to the protector on the local computer and hands the name to GetForm or
 * GetFormfromVProView, which build the matching form from fixed, empty or null arguments, or
 * return null. The m_ImageJob field carries state across requests, because GetFormfromVProView
 * refreshes it from the connection's first job.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Reflection;
using Microsoft.Win32;
using Alvovio.VPro.VProUI;
using VProObj;
using Alvovio.UI;
using Alvovio.UI.Forms;
using Alvovio.UI.Localization;
using Alvovio.VPro.VProUI.Properties;
using VProAuto;
using NotifyHandler;
using Alvovio.CommonUtilities;

namespace Alvovio.VPro.VProConsole
{
    /// <summary>
    /// The viewer reaches this class's handler by method name through Delegate.CreateDelegate, so
    /// renaming DialogLoadEvent or changing its signature breaks the OnLoad hookup at run time
    /// rather than at build time.
    /// </summary>
    public class DialogViewerHandler
    {
        private MainForm m_MainCmd;
        /// <summary>
        /// Image job handed to the dialogs that take one. It starts as the default object made in
        /// the constructor. GetFormfromVProView overwrites it whenever the connection reports at
        /// least one job, so after that it holds the first job from the most recent request that
        /// had any.
        /// </summary>
        private ImageJob m_ImageJob;
        private Volume m_Volume;
        private RestoreJob m_RestoreJob;

        /// <summary>
        /// Only stores the main form and creates default job, volume and restore-job objects; no
        /// service connection is made here, that happens once per request in DialogLoadEvent.
        /// </summary>
        public DialogViewerHandler(MainForm mainCmd)
        {
            m_MainCmd = mainCmd;

            m_ImageJob = new VProObj.ImageJobClass();
            m_Volume = new VProObj.VolumeClass();
            m_RestoreJob = new VProObj.RestoreJobClass();
        }

        /// <summary>
        /// Returns without showing anything if any class, method or event it looks up is absent.
        /// Assembly.Load sits outside any try block, so a DialogViewerCs assembly that cannot be
        /// found surfaces as an exception to the caller.
        /// </summary>
        public void InvokeDialogViewer()
        {
            object Core = null;
            object form = null;
            MethodInfo ignoreControlTextMI = null;
            MethodInfo addAssemblyMI = null;
            MethodInfo setAssemblyList = null;
            MethodInfo addFilterMI = null;
            MethodInfo addFilterGroupMI = null;
            MethodInfo setStringIDsMI = null;
            EventInfo onLoad = null;
            MethodInfo setDialogViewerCoreMI = null;

            // Loads by simple name, so the assembly must be resolvable from the application's
            // normal probing paths. GetTypes returns every type in it, and matching below uses the
            // short Name only.
            Assembly asm1 = Assembly.Load("DialogViewerCs");
            Type[] types = asm1.GetTypes();
            foreach (Type type in types)
            {
                // Both name checks run for every type, so the loop walks the whole array even
                // after both classes are found. If two classes shared a short name, the one later
                // in the array would win.
                if (type.IsClass && type.Name.Equals("Core"))
                {
                    // Activator.CreateInstance with only a Type needs a public parameterless
                    // constructor on Core.
                    Core = Activator.CreateInstance(type);			// Instantiate Core
                    ignoreControlTextMI = type.GetMethod("IgnoreControlText");
                    addAssemblyMI = type.GetMethod("AddAssembly");
                    // AssemblyList is a property, so its setter is looked up under the accessor
                    // name set_AssemblyList; set_dialogViewerCore below is found the same way.
                    setAssemblyList = type.GetMethod("set_AssemblyList");
                    addFilterMI = type.GetMethod("AddFilters");
                    addFilterGroupMI = type.GetMethod("AddFilterGroup");
                    setStringIDsMI = type.GetMethod("LoadStringIDs");
                    // Fetched as an EventInfo so a handler can later be attached with
                    // AddEventHandler without a compile-time reference to Core.
                    onLoad = type.GetEvent("OnLoad");
                }
                if (type.IsClass && type.Name.Equals("DialogViewerUI"))
                {
                    form = Activator.CreateInstance(type);
                    setDialogViewerCoreMI = type.GetMethod("set_dialogViewerCore");
                }
            }	// Instantiate DialogViewerUI

            // All ten lookups must succeed before any call is made. Invoking a null MethodInfo
            // would throw NullReferenceException part-way through configuring Core and leave it
            // half set up.
            if (Core == null || form == null || ignoreControlTextMI == null || addAssemblyMI == null
                || setAssemblyList == null || addFilterMI == null || setStringIDsMI == null
                || onLoad == null || setDialogViewerCoreMI == null || addFilterGroupMI == null)
            {
                return;
            }

            Assembly asm = Assembly.GetExecutingAssembly();
            // The whole AssemblyName array of this executable's references is wrapped as the
            // single element of the argument array. Without that wrapper, Invoke would treat the
            // names as separate arguments.
            setAssemblyList.Invoke(
                Core,
                new object[] { System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies() });
            // Adds the executing assembly's own name, which GetReferencedAssemblies does not
            // include.
            addAssemblyMI.Invoke(Core, new object[] { asm.GetName() });
            // Each call passes one fully qualified class name as a single string argument. The
            // names cover shared UI library forms and controls as well as this program's own pages
            // and dialogs.
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Controls.CommandEditor" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Controls.SuppressableMessageBox" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.AboutBox" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.AlertDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.BaseDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.EulaDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.FeedbackDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.ItemDetailsDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.LogonDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.PersistedSettingsForm" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.ProgressBox" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.RandomAccessDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.SmallItemDetailsDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.SSFrm" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.PelvetroForm" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.ThreadedForm" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Forms.Toaster" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Localization.SelectLanguage" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.UI.Wizards.ClassicWizard" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProUI.DlgDeployAgent" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProUI.UCtrlTestForm" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProUI.VProDialog" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProUI.VProUICCW" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProConsole.PageAdvanced" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProConsole.PageBase" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProConsole.PageHome" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProConsole.PageStatus" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProConsole.PageTasks" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProConsole.PageTools" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProUI.DlgAddInitialProtection" });
            addFilterMI.Invoke(
                Core,
                new object[] { "Alvovio.VPro.VProUI.DlgFileFolderBrowser" });
            //Dynamically set the leading FilterGroup
            addFilterGroupMI.Invoke(Core, new object[] { "Nevron" });
            // Filter groups take a short name rather than a full class name; both groups are
            // registered after all the individual class filters.
            addFilterGroupMI.Invoke(Core, new object[] { "Crownwood" });

            // LoadStringIDs takes no parameters, so null serves as the argument array. It runs
            // after every assembly and filter has been registered.
            setStringIDsMI.Invoke(Core, null);
            // Links the UI object to the fully configured Core before the event handler is
            // attached and before the form is shown.
            setDialogViewerCoreMI.Invoke(
                form,
                new object[] { Core });
            Delegate delegate1 = null;
            // Binds this instance's DialogLoadEvent by name to OnLoad's delegate type.
            // CreateDelegate throws ArgumentException if the method's parameter list or int return
            // type does not match that delegate.
            delegate1 = Delegate.CreateDelegate(
                onLoad.EventHandlerType,
                this,
                "DialogLoadEvent");
            // The handler must be attached before the dialog opens. ShowDialog blocks until the
            // viewer closes, and any OnLoad raised while it is open needs the handler already in
            // place. The cast to Form throws InvalidCastException if DialogViewerUI does not
            // derive from Form.
            onLoad.AddEventHandler(Core, delegate1);
            ((Form)form).ShowDialog();
        }//InvokeDialogViewer

        /// <summary>
        /// Answers one OnLoad request. It takes a full class name and returns through the out
        /// parameter a form ready to show, or null when the name has no case or an exception is
        /// caught. The int result is 0 on every path.
        /// </summary>
        public int DialogLoadEvent(string strClassName, Assembly asm, out Form form)
        {
            // The out parameter is assigned before the try so it is set even when the body throws.
            // In that case the viewer receives null.
            form = null;

            try
            {
                // Each request builds a fresh MainForm, which GetForm receives as its mainCmd
                // argument.
                Alvovio.VPro.VProConsole.MainForm mForm = new MainForm();
                form = null;

                string sTmpComp = "";

                sTmpComp = SystemInformation.ComputerName;
                VProAuto.ProtectorAuto protector = null;
                sTmpComp = System.Windows.Forms.SystemInformation.ComputerName;

                // A new ProtectorAuto is connected to the local computer on every request. If
                // Connect throws, the catch below swallows the exception and form stays null, so
                // the viewer gets nothing to display.
                VProAuto.ProtectorAuto proAutoTmp = new VProAuto.ProtectorAutoClass();
                proAutoTmp.Connect(sTmpComp);
                protector = proAutoTmp;
                // The connection wraps the protector and host name. GetFormfromVProView reads its
                // Jobs, and most VProUI dialogs take it as their first constructor argument.
                VProConnection ocCur = new VProConnection(protector, sTmpComp);

                // The namespace prefix chooses the builder. Names under Alvovio.VPro.VProUI go to
                // GetFormfromVProView and all others to GetForm, and the two conditions are
                // complementary, so exactly one runs.
                if (!strClassName.StartsWith("Alvovio.VPro.VProUI"))
                {
                    GetForm(mForm, strClassName, ocCur, out form);
                }

                //Access VProUI dlgs.
                if (strClassName.StartsWith("Alvovio.VPro.VProUI"))
                {
                    GetFormfromVProView(sTmpComp, protector, strClassName, ocCur, out form);
                }

                // Only a form that was actually built is centred. Example: the name
                // Alvovio.UI.Forms.AboutBox goes to GetForm, which has no case for it, so form is
                // null and this step is skipped.
                if (form != null)
                {
                    form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                }
            }
            catch (Exception)
            {
            }
            // The same 0 comes back on success and failure, so the caller must test the out form
            // for null to tell them apart.
            return 0;
        }

        /// <summary>
        /// Builds forms for names outside the Alvovio.VPro.VProUI prefix. Only
        /// Alvovio.UI.Forms.FeedbackMoreDetails is recognised, and every other name sets form to
        /// null.
        /// </summary>
        public void GetForm(MainForm mainCmd, string strClassName, VProConnection m_curVProConn, out Form form)
        {
            // Assigned before the try so the out parameter is set even if the constructor below
            // throws. In that case the caller receives this blank Form instead of null.
            form = new Form();
            try
            {
                if (strClassName.Equals("Alvovio.UI.Forms.FeedbackMoreDetails"))
                {
                    form = new Alvovio.UI.Forms.FeedbackMoreDetails(7);
                }
                else
                {
                    form = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks a VProUI dialog by exact, case-sensitive comparison along one if/else chain.
        /// Constructors get the live connection, protector or host where they need them, and empty
        /// strings, nulls, empty lists or fixed paths for everything else. Example: the name
        /// Alvovio.VPro.VProUI.DlgTest matches its case and yields new DlgTest(connection).
        /// </summary>
        public void GetFormfromVProView(string sHost, VProAuto.ProtectorAuto protector, string className, VProConnection m_curVProConn, out Form form)
        {
            // Set before the try so the caller gets this blank Form, not null, if reading Jobs or
            // a constructor throws. Branches that never assign form also leave it in place.
            form = new Form();
            try
            {
                // The shared m_ImageJob is refreshed before any dialog is built. With no jobs, the
                // previous value is kept, which at first is the constructor's default object.
                VProObj.ImageJob[] jobs = m_curVProConn.Jobs;
                if (jobs.Length > 0)
                {
                    m_ImageJob = jobs[0];
                }
                if (className.Equals("VProView.NotificationEditorSMTPEmail"))
                {
                    String guid = "{69EB42D1-2701-437A-BFA4-EDA0042E2F0F}";
                    NotifyHandler.INotifyEmail email = (NotifyHandler.INotifyEmail)
                        protector.get_NotificationHandler(guid);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgAddToExistingBackup"))
                {
                    form = new Alvovio.VPro.VProUI.DlgAddToExistingBackup(m_curVProConn, new ArrayList());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.ConfigWizard"))
                {
                    form = new Alvovio.VPro.VProUI.ConfigWizard();
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgAddComputer"))
                {
                    form = new Alvovio.VPro.VProUI.DlgAddComputer();
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgAdvOptions"))
                {
                    form = new Alvovio.VPro.VProUI.DlgAdvOptions(null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgAllPointsInImageSet"))
                {
                    form = new Alvovio.VPro.VProUI.DlgAllPointsInImageSet(null, "");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgBackupMyComputerNow"))
                {
                    form = new Alvovio.VPro.VProUI.DlgBackupMyComputerNow(
                        m_curVProConn,
                        DlgBackupMyComputerNow.JobMode.IncrementalBackup);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgChangeBackupLocation"))
                {
                    form = new Alvovio.VPro.VProUI.DlgChangeBackupLocation(m_curVProConn, "D:");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgComputerGroupMgmt"))
                {
                    form = new Alvovio.VPro.VProUI.DlgComputerGroupMgmt();
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgConfirmDeleteSet"))
                {
                    form = new Alvovio.VPro.VProUI.DlgConfirmDeleteSet(null);
                }
				else if (className.Equals("Alvovio.VPro.VProUI.DlgConfirmMoveBackup"))
                {
                    // The confirm-move dialog gets a one-item list wrapping a new, empty image
                    // job, together with a fixed target of C:\, an empty hashtable and false.
                    ArrayList bkList = new ArrayList();
                    bkList.Add(
                        new ImageJobCheckedItem(new ImageJobClass(), m_curVProConn));
                    form = new Alvovio.VPro.VProUI.DlgConfirmMoveBackup(
                        m_curVProConn,
                        bkList,
                        "C:\\",
                        new Hashtable(),
                        false);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgDateSelect"))
                {
                    // new DateTime() equals DateTime.MinValue, so the date dialog receives the
                    // earliest value DateTime can represent.
                    form = new Alvovio.VPro.VProUI.DlgDateSelect(new DateTime());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgConfirmRestoreComputerDetails"))
                {
                    form = new Alvovio.VPro.VProUI.DlgConfirmRestoreComputerDetails("");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgConsolidationType"))
                {
                    form = new Alvovio.VPro.VProUI.DlgConsolidationType("");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgDeployAgent"))
                {
                    // Both deploy-agent dialogs receive the local computer name that
                    // DialogLoadEvent passed in as sHost.
                    form = new Alvovio.VPro.VProUI.DlgDeployAgent(sHost, null);
                }
				
				else if (className.Equals("Alvovio.VPro.VProUI.DlgDeployAgentPleaseWait"))
                {
                    form = new Alvovio.VPro.VProUI.DlgDeployAgentPleaseWait(sHost, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgEasySetupComplete"))
                {
                    form = new Alvovio.VPro.VProUI.DlgEasySetupComplete(null, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgEasySetupScheduleDetails"))
                {
                    form = new Alvovio.VPro.VProUI.DlgEasySetupScheduleDetails(null, null, new Point());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgESXBrowser"))
                {
                    form = new Alvovio.VPro.VProUI.DlgESXBrowser("", "", "", false, "", "");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgExportWhichPointInRange"))
                {
                    form = new Alvovio.VPro.VProUI.DlgExportWhichPointInRange(null, "c:\\");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgESXBrowser.DlgExportWhichPointInRange"))
                {
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolder"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolder(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderBackupFile"))
                {
                    string dlgPath = "";
                    form = new Alvovio.VPro.VProUI.DlgFileFolderBackupFile(m_curVProConn, dlgPath);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderBrowser"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderBrowser();
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderCustomBackupFolder"))
                {
                    // This dialog, DlgImgJobType, RADSchedule and DlgOffsiteSettings receive
                    // m_ImageJob as refreshed at the top of this method. They therefore see the
                    // connection's first job when one exists.
                    form = new Alvovio.VPro.VProUI.DlgFileFolderCustomBackupFolder(m_curVProConn, m_ImageJob, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderDeleteProgress"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderDeleteProgress(new ListView());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderEditFileType"))
                {
                    string options = "";
                    form = new Alvovio.VPro.VProUI.DlgFileFolderEditFileType(options);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderImportProgress"))
                {
                    string path = "";
                    form = new Alvovio.VPro.VProUI.DlgFileFolderImportProgress(path);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderOverwriteFile"))
                {
                    string sFileName = "";
                    form = new Alvovio.VPro.VProUI.DlgFileFolderOverwriteFile(sFileName);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderPreviewDetails"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderPreviewDetails(protector, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderRestoreFile"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderRestoreFile(m_curVProConn, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderRestoreProgress"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderRestoreProgress(null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderSelectFiles"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderSelectFiles(protector);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgFileFolderSelectDrives"))
                {
                    form = new Alvovio.VPro.VProUI.DlgFileFolderSelectDrives(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgImgJobType"))
                {
                    form = new Alvovio.VPro.VProUI.DlgImgJobType(m_curVProConn, m_ImageJob);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgLocationManagementOptions"))
                {

                    // The path is passed by ref, so GetLocationType may rewrite it before Parse
                    // reads it.
                    string lconst = "C:\\";
                    IImageLocation imagelocation = ProtectorUtils.GetLocationType(m_curVProConn, ref lconst);
                    // When GetLocationType finds no location type for the path, the template held
                    // in ProtectorUtils.s_FolderLocTemplate is parsed instead.
                    if (imagelocation == null)
                        imagelocation = ProtectorUtils.s_FolderLocTemplate;
                    imagelocation.Parse(lconst);
                    // The parsed location is wrapped with a new, empty volume object before it
                    // reaches the location options dialog.
                    BackupLocationItem item = new BackupLocationItem(m_curVProConn, imagelocation, new VolumeClass(), false);
                    form = new Alvovio.VPro.VProUI.DlgLocationManagementOptions(m_curVProConn, item);

                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgManualConsolidate"))
                {
                    form = new Alvovio.VPro.VProUI.DlgManualConsolidate(null as ImageSet);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgMissedBackup"))
                {
                    form = new Alvovio.VPro.VProUI.DlgMissedBackup(m_curVProConn, new ArrayList());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgMountConfirm"))
                {
                    string sParams = "";
                    // One string variable is passed to both ref parameters, so both refer to the
                    // same storage and a write through either is seen through the other.
                    form = new Alvovio.VPro.VProUI.DlgMountConfirm(null, m_curVProConn, false, ref sParams, ref sParams);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgMountSelDriveLetter"))
                {
                    // Builds a two-item list, C: and D:, and passes C: as the dialog's second
                    // argument.
                    ArrayList oList = new ArrayList();
                    oList.Add("C:"); oList.Add("D:");
                    form = new Alvovio.VPro.VProUI.DlgMountSelDriveLetter(oList, "C:");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgMultipleOverQuota"))
                {
                    form = new Alvovio.VPro.VProUI.DlgMultipleOverQuota(m_curVProConn, new ArrayList());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgNetworkCredentials"))
                {
                    form = new Alvovio.VPro.VProUI.DlgNetworkCredentials(protector);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgPushButtonConfig"))
                {
                    form = new Alvovio.VPro.VProUI.DlgPushButtonConfig(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgRecoveryPointProperties"))
                {
                    form = new Alvovio.VPro.VProUI.DlgRecoveryPointProperties(protector, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgRecPointSelection"))
                {
                    form = new Alvovio.VPro.VProUI.DlgRecPointSelection(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgRemoveProtectionSelect"))
                {
                    form = new Alvovio.VPro.VProUI.DlgRemoveProtectionSelect(m_curVProConn, "", new ArrayList());
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgRestoreMultipleVolumes"))
                {
                    ArrayList arrVol = new ArrayList();
                    form = new Alvovio.VPro.VProUI.DlgRestoreMultipleVolumes(m_curVProConn, arrVol);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgRestorePointsDate"))
                {
                    form = new Alvovio.VPro.VProUI.DlgRestorePointsDate(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgSearchFilesAdvanced"))
                {
                    form = new Alvovio.VPro.VProUI.DlgSearchFilesAdvanced(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgTest"))
                {
                    form = new Alvovio.VPro.VProUI.DlgTest(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.RADOptions"))
                {
                    form = new Alvovio.VPro.VProUI.RADOptions(m_curVProConn, "");
                }
                else if (className.Equals("Alvovio.VPro.VProUI.RADSchedule"))
                {
                    form = new Alvovio.VPro.VProUI.RADSchedule(m_curVProConn, m_ImageJob, false, false, false);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.PelvetroAbout"))
                {
                    form = new Alvovio.VPro.VProUI.PelvetroAbout(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.UCtrlTestForm"))
                {
                    form = new Alvovio.VPro.VProUI.UCtrlTestForm(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.VProWizard"))
                {
                    form = new Alvovio.VPro.VProUI.VProWizard(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardAddProtection"))
                {
                    form = new Alvovio.VPro.VProUI.WizardAddProtection(m_curVProConn, null, false, false);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardArchive"))
                {
                    form = new Alvovio.VPro.VProUI.WizardArchive(m_curVProConn, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardConvert"))
                {
                    form = new Alvovio.VPro.VProUI.WizardConvert(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardCopyVolume"))
                {
                    form = new Alvovio.VPro.VProUI.WizardCopyVolume(m_curVProConn, null);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardCreateImage"))
                {
                    form = new Alvovio.VPro.VProUI.WizardCreateImage(m_curVProConn, null, false);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardInstallLicense"))
                {
                    form = new Alvovio.VPro.VProUI.WizardInstallLicense(m_curVProConn);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.WizardRestoreVolume"))
                {
                    form = new Alvovio.VPro.VProUI.WizardRestoreVolume(m_curVProConn, null, false);
                }
                else if (className.Equals("Alvovio.VPro.VProUI.DlgOffsiteSettings"))
                {
                    form = new Alvovio.VPro.VProUI.DlgOffsiteSettings(m_curVProConn, m_ImageJob, false);
                }
                else
                {
                    // Names with no matching case end here with null, which DialogLoadEvent hands
                    // back to the viewer without centring anything.
                    form = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }//class DialogViewerHandler
}//namespace Alvovio.VPro.VProConsole
