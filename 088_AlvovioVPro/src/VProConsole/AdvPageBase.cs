using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Controls;
using Alvovio.UI.Forms;
using Alvovio.VPro.VProUI;
using Crownwood.DotNetMagic.Controls;
using VProObj;

namespace Alvovio.VPro.VProConsole
{
    /// <summary>
    /// A tab of the advanced page: a list of drives, jobs or recovery points, with its tasks in a
    /// sidebar group. The list is refilled when the engine reports a change.
    /// </summary>
    public abstract class AdvPageBase : UserControl
    {
        protected readonly PageAdvanced m_Parent;
        protected VProConnection m_Connection;
        protected readonly ListView m_List = VProDialog.NewListView();
        private PelvetroSidebarGroup m_TaskGroup;
        private bool m_bInitialized;

        protected AdvPageBase(PageAdvanced parent, VProConnection connection, params string[] columnKeys)
        {
            m_Parent = parent;
            m_Connection = connection;
            m_List.Dock = DockStyle.Fill;
            foreach (string key in columnKeys)
                m_List.Columns.Add(StringTable.GetString(key) ?? Strings.ResourceManager.GetString(key), 140);
            m_List.SelectedIndexChanged += delegate { UpdateTasks(); };
            Controls.Add(m_List);
        }

        public abstract string Title { get; }

        public PelvetroSidebarGroup TaskGroup
        {
            get { return m_TaskGroup; }
            set { m_TaskGroup = value; }
        }

        public bool Initialized
        {
            get { return m_bInitialized; }
            set
            {
                m_bInitialized = value;
                if (value)
                    Fill();
            }
        }

        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
                if (m_bInitialized)
                    Fill();
            }
        }

        public virtual void JobsChanged() { Fill(); }
        public virtual void VolumesChanged() { Fill(); }

        public void AddComputerNodeChangeHandlers(VProConnection vProConn)
        {
            vProConn.JobsChanged += OnJobsChanged;
            vProConn.VolumesChanged += OnVolumesChanged;
        }

        public void RemoveComputerNodeChangeHandlers(VProConnection vProConn)
        {
            vProConn.JobsChanged -= OnJobsChanged;
            vProConn.VolumesChanged -= OnVolumesChanged;
        }

        private void OnJobsChanged(object sender, EventArgs e) { JobsChanged(); }
        private void OnVolumesChanged(object sender, EventArgs e) { VolumesChanged(); }

        /// <summary>Refills the list from the engine, keeping the selected row when it is still there.</summary>
        private void Fill()
        {
            if (m_Connection == null || !m_Connection.IsConnected)
                return;
            int selected = m_List.SelectedIndices.Count == 1 ? m_List.SelectedIndices[0] : 0;
            m_List.BeginUpdate();
            m_List.Items.Clear();
            FillItems();
            m_List.EndUpdate();
            if (m_List.Items.Count > 0)
                m_List.Items[Math.Min(selected, m_List.Items.Count - 1)].Selected = true;
            UpdateTasks();
        }

        protected abstract void FillItems();

        /// <summary>Shows or hides tasks that fit the selected row only.</summary>
        protected virtual void UpdateTasks()
        {
        }

        protected object SelectedTag
        {
            get { return m_List.SelectedItems.Count == 1 ? m_List.SelectedItems[0].Tag : null; }
        }

        protected void SetTaskVisible(int task, bool visible)
        {
            if (m_TaskGroup != null)
                foreach (Node node in m_TaskGroup.Nodes)
                    if (node.Tag is int && (int)node.Tag == task)
                        node.Visible = visible;
        }

        /// <summary>Saves the list as tab-separated text to a file the user picks.</summary>
        public void OnSaveFile(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "Text (*.txt)|*.txt";
                dlg.FileName = Title + ".txt";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                File.WriteAllText(dlg.FileName, ListText(), Encoding.UTF8);
            }
        }

        internal string ListText()
        {
            StringBuilder text = new StringBuilder();
            foreach (ColumnHeader column in m_List.Columns)
                text.Append(column.Text).Append(column.Index < m_List.Columns.Count - 1 ? "\t" : Environment.NewLine);
            foreach (ListViewItem item in m_List.Items)
                for (int i = 0; i < item.SubItems.Count; i++)
                    text.Append(item.SubItems[i].Text).Append(i < item.SubItems.Count - 1 ? "\t" : Environment.NewLine);
            return text.ToString();
        }
    }

    /// <summary>The drives with their protection status.</summary>
    public class AdvPageDrives : AdvPageBase
    {
        private const int TASK_FORGET = 8;
        private bool m_bShowHidden = true;

        public AdvPageDrives(PageAdvanced parent, VProConnection connection)
            : base(parent, connection, "LBL_DRIVES", "TITLE_STATUS", "BACKUP_SIZE", "FREE_SPACE")
        {
        }

        public override string Title { get { return StringTable.GetString("LBL_DRIVES"); } }

        public void UpdateVisibleDrives(bool showHiddenDrives)
        {
            m_bShowHidden = showHiddenDrives;
            VolumesChanged();
        }

        private static readonly string[] s_StatusKeys = { "LBL_STATUS_PROTECTED", "LBL_STATUS_PARTIALLY_PROTECTED", "LBL_STATUS_NOT_PROTECTED",
            "LBL_STATUS_BACKUP_LOCATION", "LBL_STATUS_NO_ERRORS", "LBL_STATUS_IGNORED" };

        protected override void FillItems()
        {
            foreach (Volume v in m_Connection.Volumes)
            {
                if (!v.Mounted && !m_bShowHidden)
                    continue;
                int status = VProUtils.GetAlertStatusForVolume(m_Connection, v);
                ulong backups = 0;
                foreach (VProObj.Image image in (object[])v.get_ImagesEx(eIMAGE_FILTER.eIMAGE_FILTER_ALL))
                    backups += image.Size;
                ListViewItem item = new ListViewItem(new[] { VProUtils.GetVolumeDisplayText(v), StringTable.GetString(s_StatusKeys[status]),
                    UIMainUtils.GetSizeString(backups), UIMainUtils.GetSizeString(v.FreeSpace) },
                    ImageService.GetImageIndex(status == 0 ? ImageService.Image16.DriveSuccess : status == 2 ? ImageService.Image16.DriveError : ImageService.Image16.Drive_ok));
                item.Tag = v;
                m_List.Items.Add(item);
            }
        }

        protected override void UpdateTasks()
        {
            Volume v = SelectedTag as Volume;
            SetTaskVisible(TASK_FORGET, v != null && !v.Mounted);
        }

        private Volume SelectedVolume { get { return SelectedTag as Volume; } }

        public void OnAddProtection(object sender, EventArgs e) { JobList.CreateFullBackup(m_Connection, ParentForm); }

        public void OnOneTimeBackup(object sender, EventArgs e)
        {
            if (UIMainUtils.CheckControlAccess(m_Connection, ParentForm))
                new WizardCreateImage(m_Connection, new ImageJob(), true).ShowDialog(this);
        }

        /// <summary>Removes the jobs that back up the selected drive.</summary>
        public void OnRemoveProtection(object sender, EventArgs e)
        {
            Volume v = SelectedVolume;
            if (v == null)
                return;
            ArrayList ids = new ArrayList();
            foreach (ImageJob job in m_Connection.Jobs)
                if (Array.IndexOf((string[])job.Volumes, v.ID) >= 0)
                    ids.Add(job.ID);
            JobList.RemoveImageJob(m_Connection, ParentForm, ids);
        }

        public void OnCopyDrive(object sender, EventArgs e) { VProUtils.ShowWizardCopyVolume(m_Connection, ParentForm, SelectedVolume); }
        public void OnRecoverDrive(object sender, EventArgs e) { new DlgRestorePointsDate(m_Connection).ShowDialog(this); }

        public void OnCustomizeStatusSetting(object sender, EventArgs e)
        {
            if (SelectedVolume != null)
                new DlgEditStatusLevel(m_Connection, SelectedVolume.ID).ShowDialog(this);
        }

        public void OnManageStorage(object sender, EventArgs e)
        {
            UIMainUtils.EnforceSizeQuotas(ParentForm, m_Connection, null, SelectedVolume != null ? BackupLocationItem.GetDrive(SelectedVolume.MountPoint) : null);
        }

        /// <summary>Has the engine forget a drive that is no longer attached.</summary>
        public void OnForget(object sender, EventArgs e)
        {
            Volume v = SelectedVolume;
            if (v != null && !v.Mounted)
                m_Connection.Protector.ForgetVolume(v.ID);
        }
    }

    /// <summary>The backup jobs.</summary>
    public class AdvPageJobs : AdvPageBase
    {
        public AdvPageJobs(PageAdvanced parent, VProConnection connection)
            : base(parent, connection, "COL_NAME", "COL_TYPE", "COL_DESTINATION", "COL_LAST_RUN", "COL_NEXT_RUN", "COL_OFFSITE")
        {
        }

        public override string Title { get { return StringTable.GetString("LBL_BACKUP_JOBS"); } }

        protected override void FillItems()
        {
            foreach (ImageJob job in m_Connection.Jobs)
            {
                OtherJobItem item = new OtherJobItem(m_Connection, null, job, (int)OtherJobItem.ProtectionType.Bkup);
                item.ShowProperties();
                item.Tag = item;
                m_List.Items.Add(item);
            }
        }

        private OtherJobItem SelectedJob { get { return SelectedTag as OtherJobItem; } }

        public void m_BackupNowContextMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedJob != null)
                VProUtils.RunJob(this, m_Connection, SelectedJob.ImageJob, false);
        }

        public void miBackUpWithOptions_Click(object sender, EventArgs e)
        {
            if (SelectedJob != null)
                new DlgImgJobType(m_Connection, SelectedJob.ImageJob).ShowDialog(this);
        }

        public void m_ChangeScheduleMenuItem_Click(object sender, EventArgs e) { UIMainUtils.EditSchedule(m_Connection, ParentForm, SelectedJob); }

        public void m_EditJobMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedJob != null && UIMainUtils.CheckControlAccess(m_Connection, ParentForm))
                new WizardAddProtection(m_Connection, SelectedJob.ImageJob, false, false).ShowDialog(this);
        }

        public void m_EditOffsiteMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedJob == null)
                return;
            if (!new LicensingAbilities(m_Connection).IsOffsiteCopyEnabled)
                AlertDialog.Show(this, StringTable.GetString("MSG_FEATURE_NOT_LICENSED"), Title);
            else
                new DlgOffsiteSettings(m_Connection, SelectedJob.ImageJob, true).ShowDialog(this);
        }

        public void m_CreateJobMenuItem_Click(object sender, EventArgs e) { JobList.CreateFullBackup(m_Connection, ParentForm); }

        public void m_DeleteJobMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedJob != null)
                JobList.RemoveImageJob(m_Connection, ParentForm, new ArrayList { SelectedJob.ImageJob.ID });
        }

        public void m_DisableContextMenuItem_Click(object sender, EventArgs e)
        {
            OtherJobItem item = SelectedJob;
            if (item == null || !UIMainUtils.CheckControlAccess(m_Connection, ParentForm))
                return;
            if (item.bEnabled)
                m_Connection.Protector.DisableImageJob(item.ImageJob.ID);
            else
                m_Connection.Protector.EnableImageJob(item.ImageJob.ID);
        }
    }

    /// <summary>The recovery points of all drives, newest first.</summary>
    public class AdvPageHistory : AdvPageBase
    {
        public readonly int TASK_RECOVER_DRIVE = 0;
        public readonly int TASK_RECOVER_FILES = 1;
        public readonly int TASK_EXPLORE = 2;
        public readonly int TASK_ARCHIVE = 3;
        /// <summary>-1: the engine offers no conversion to a virtual disk (see AgentVersionSupportsScheduledP2V).</summary>
        public readonly int TASK_CONVERT_VIRTUAL_DISK = -1;
        public readonly int TASK_MANAGE_STORAGE = 5;
        public readonly int TASK_HISTORY_FILE_SAVE = 6;
        private string m_sNetUser, m_sNetPassword;

        public AdvPageHistory(PageAdvanced parent, VProConnection connection)
            : base(parent, connection, "LBL_DRIVES", "COL_TYPE", "COL_LAST_RUN", "COL_NAME", "COL_DESTINATION", "BACKUP_SIZE")
        {
            if (connection != null && VProUtils.AgentVersionSupportsScheduledP2V(connection.AgentVersion))
                TASK_CONVERT_VIRTUAL_DISK = 4;
        }

        public override string Title { get { return StringTable.GetString("TIMELINE_HISTORY"); } }

        protected override void FillItems()
        {
            foreach (ImageRestorePoint p in m_Connection.RecoveryPoints)
            {
                ListViewItem item = new ListViewItem(new[] { VProUtils.GetVolumeDisplayText(p.Volume), VProUtils.GetJobTypeText(p.Image.Type),
                    p.Image.Timestamp.ToLocalTime().ToString("g"), p.Image.DisplayJobName, p.Image.Location != null ? p.Image.Location.DisplayName : "",
                    UIMainUtils.GetSizeString(p.Image.Size) }, ImageService.GetImageIndex(ImageService.Image16.ImageIncremental));
                item.Tag = new RestorePointItem(m_Connection, p.Volume, p.Image);
                m_List.Items.Add(item);
            }
        }

        private RestorePointItem SelectedPoint { get { return SelectedTag as RestorePointItem; } }

        public void SetInitialMenuState()
        {
            UpdateTasks();
        }

        /// <summary>The tasks on one recovery point show only while one is selected.</summary>
        protected override void UpdateTasks()
        {
            foreach (int task in new[] { TASK_RECOVER_DRIVE, TASK_EXPLORE, TASK_ARCHIVE, TASK_CONVERT_VIRTUAL_DISK })
                SetTaskVisible(task, SelectedPoint != null);
        }

        public void OnRecoverDrive(object sender, EventArgs e)
        {
            if (SelectedPoint != null && UIMainUtils.CheckControlAccess(m_Connection, ParentForm))
                SelectedPoint.Restore(m_Connection, ParentForm, true, ref m_sNetUser, ref m_sNetPassword);
        }

        public void OnRecoverFiles(object sender, EventArgs e) { new DlgFileFolder(m_Connection).ShowDialog(this); }

        public void OnExplore(object sender, EventArgs e)
        {
            if (SelectedPoint != null)
                new DlgMountConfirm(SelectedPoint.alImageRestorePoints, m_Connection, true, ref m_sNetUser, ref m_sNetPassword).ShowDialog(this);
        }

        public void OnArchive(object sender, EventArgs e) { new WizardArchive(m_Connection, SelectedPoint != null ? SelectedPoint.Image : null).ShowDialog(this); }
        public void OnConvertToVirtualDisk(object sender, EventArgs e) { VProUtils.ShowWizardConvert(m_Connection, ParentForm, SelectedPoint != null ? SelectedPoint.Image : null); }
        public void OnManageStorage(object sender, EventArgs e) { UIMainUtils.EnforceSizeQuotas(ParentForm, m_Connection, null, null); }
        public void OnSaveHistoryFile(object sender, EventArgs e) { OnSaveFile(sender, e); }
    }
}
