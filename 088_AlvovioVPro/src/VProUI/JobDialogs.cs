/*
 * Dialogs that read a backup job into form rows, let the user change or run it, and pass the
 * result to the engine through the connection's Protector. Each dialog builds its rows with AddRow
 * in its constructor, ends with AddOkCancel or its own buttons, and does its work in Apply.
 * WizardAddProtection's FillJob checks the rows and copies them into the job. WizardCreateImage
 * and RADSchedule reuse FillJob with their own titles, with or without the schedule rows.
 * DlgBackupMyComputerNow lists the jobs, opens these dialogs, and rebuilds its list after each
 * action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Defines a new backup job (job null) or edits one: its name, drives, destination folder and,
    /// where the licence allows scheduling, when it runs.
    /// </summary>
    public class WizardAddProtection : VProDialog
    {
        protected readonly ImageJob m_Job;
        /// <summary>
        /// True when the dialog was opened without a job, so Apply adds the job instead of updating
        /// it.
        /// </summary>
        private readonly bool m_bNew;
        protected readonly TextBox m_tbName;
        private readonly CheckedListBox m_clbDrives;
        protected readonly TextBox m_tbDestination;
        /// <summary>
        /// m_cbSchedule and m_dtpTime stay null when the dialog is built without schedule rows;
        /// FillJob tests for this before it touches the schedule.
        /// </summary>
        private readonly ComboBox m_cbSchedule;
        private readonly DateTimePicker m_dtpTime;

        public WizardAddProtection(VProConnection connection, ImageJob job, bool bShowWelcome, bool bAdvanced)
            : this(connection, job, job == null ? "ADV_TASK_DEFINE_NEW_BACKUP" : "UIM_MENU_MODIFY_PROTECTION", true)
        {
        }

        /// <summary>
        /// Both public constructors use this one; bSchedule false leaves the schedule rows out, as
        /// WizardCreateImage does.
        /// </summary>
        protected WizardAddProtection(VProConnection connection, ImageJob job, string titleKey, bool bSchedule)
            : base(connection, titleKey)
        {
            m_bNew = job == null;
            // A missing job is replaced by a new ImageJob, so the rows below read its defaults the
            // same way they read an existing job's values.
            m_Job = job ?? new ImageJob();
            m_tbName = AddRow("COL_NAME", new TextBox(), 23);
            m_tbName.Text = m_Job.DisplayName;
            m_clbDrives = AddRow("LBL_DRIVES", new CheckedListBox(), 70);
            m_clbDrives.CheckOnClick = true;
            // The IDs the job already backs up decide which drive boxes start checked. Drives the
            // connection no longer reports are not listed, so the next FillJob drops them.
            List<string> volumes = new List<string>((string[])m_Job.Volumes);
            foreach (Volume v in connection.Volumes)
                m_clbDrives.Items.Add(new DriveEntry(v), volumes.Contains(v.ID));
            m_tbDestination = AddRow("COL_DESTINATION", new TextBox(), 23);
            m_tbDestination.Text = m_Job.Destination;
            if (bSchedule)
            {
                IPQTask2 task = m_Job.Task as IPQTask2;
                m_cbSchedule = AddRow("LBL_JOB_SCHEDULE", new ComboBox(), 23);
                m_cbSchedule.DropDownStyle = ComboBoxStyle.DropDownList;
                foreach (string key in new[] { "SCHEDULE_NONE", "SCHEDULE_ONCE", "SCHEDULE_DAILY", "SCHEDULE_WEEKLY", "SCHEDULE_MONTHLY" })
                    m_cbSchedule.Items.Add(StringTable.GetString(key));
                // Index 0 means no task; any other index is the task's RepeatInterval plus one.
                // For example, an interval of value 2 selects index 3, "SCHEDULE_WEEKLY". FillJob
                // reverses this with SelectedIndex - 1.
                m_cbSchedule.SelectedIndex = task == null ? 0 : 1 + (int)task.RepeatInterval;
                m_dtpTime = AddRow(null, new DateTimePicker(), 23);
                m_dtpTime.Format = DateTimePickerFormat.Custom;
                m_dtpTime.CustomFormat = "yyyy-MM-dd HH:mm";
                // Without a task the start time defaults to 22:00 tomorrow.
                m_dtpTime.Value = task != null ? task.StartTime : DateTime.Today.AddDays(1).AddHours(22);
                ExcludeControlFromLocalization(m_dtpTime);
                // When scheduling is not allowed, both rows are disabled, and FillJob then leaves
                // the job's Task as it was instead of clearing it.
                m_cbSchedule.Enabled = m_dtpTime.Enabled = new LicensingAbilities(connection).IsBackupSchedulingEnabled;
            }
            AddOkCancel();
        }

        /// <summary>
        /// Wraps a Volume so the checked list shows its display text while FillJob can still read
        /// its ID.
        /// </summary>
        private class DriveEntry
        {
            public readonly Volume Volume;
            public DriveEntry(Volume volume) { Volume = volume; }
            public override string ToString() { return VProUtils.GetVolumeDisplayText(Volume); }
        }

        /// <summary>Copies the choices into the job; false (with a message) when one is missing.</summary>
        protected bool FillJob()
        {
            List<string> volumes = new List<string>();
            foreach (DriveEntry entry in m_clbDrives.CheckedItems)
                volumes.Add(entry.Volume.ID);
            // A name or destination made only of blanks counts as missing. Nothing is written to
            // the job until all three checks pass, so rejected input leaves m_Job unchanged.
            if (m_tbName.Text.Trim().Length == 0 || volumes.Count == 0 || m_tbDestination.Text.Trim().Length == 0)
            {
                AlertDialog.Show(this, StringTable.GetString("ERR_JOB_INCOMPLETE"), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            m_Job.DisplayName = m_tbName.Text.Trim();
            m_Job.Volumes = volumes.ToArray();
            m_Job.Destination = m_tbDestination.Text.Trim();
            if (m_cbSchedule != null && m_cbSchedule.Enabled)
            {
                IPQTask2 task = null;
                // Index 0 ("SCHEDULE_NONE") leaves task null, which removes any existing schedule
                // from the job.
                if (m_cbSchedule.SelectedIndex > 0)
                {
                    task = new PQTaskClass();
                    task.RepeatInterval = (eINTERVAL)(m_cbSchedule.SelectedIndex - 1);
                    task.StartTime = m_dtpTime.Value;
                    // The new task copies the job's enabled state, so a disabled job gets a
                    // disabled task.
                    task.Enabled = m_Job.Enabled;
                }
                m_Job.Task = task;
            }
            return true;
        }

        /// <summary>
        /// Returns false without calling the engine when FillJob rejects the input; otherwise it
        /// adds a new job or updates the existing one.
        /// </summary>
        protected override bool Apply()
        {
            if (!FillJob())
                return false;
            if (m_bNew)
                m_Connection.Protector.AddImageJob(m_Job);
            else
                m_Connection.Protector.UpdateImageJob(m_Job);
            return true;
        }
    }

    /// <summary>A one-time backup: the drives and destination of the given job, run once now.</summary>
    public class WizardCreateImage : WizardAddProtection
    {
        /// <summary>
        /// Built without schedule rows, so FillJob never changes the job's Task here.
        /// </summary>
        public WizardCreateImage(VProConnection connection, ImageJob job, bool bOneTime)
            : base(connection, job, "LINK_ONE_TIME_BACKUP", false)
        {
            // The name row starts with the one-time backup title, whatever the given job was
            // called.
            m_tbName.Text = StringTable.GetString("LINK_ONE_TIME_BACKUP");
        }

        protected override bool Apply()
        {
            if (!FillJob())
                return false;
            // The type is set after FillJob, so the job is stored as a run-now job. It is always
            // added, even when a job was passed in, and is then started with the default image
            // type.
            m_Job.Type = eIMAGE_TYPE.IMAGE_BACKUPNOW;
            m_Connection.Protector.AddImageJob(m_Job);
            m_Connection.Protector.DoImageJob(m_Job.ID, eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT);
            return true;
        }
    }

    /// <summary>Edits when a job runs.</summary>
    public class RADSchedule : WizardAddProtection
    {
        /// <summary>
        /// Same rows as WizardAddProtection with the schedule shown; only the title differs.
        /// </summary>
        public RADSchedule(VProConnection connection, ImageJob job, bool b1, bool b2, bool b3)
            : base(connection, job, "UIM_MENU_EDIT_SCHEDULE_CONTEXTMENU", true)
        {
        }
    }

    /// <summary>Turns the off-site copy of a job's recovery points on or off and sets where they go.</summary>
    public class DlgOffsiteSettings : VProDialog
    {
        private readonly ImageJob m_Job;
        private readonly CheckBox m_cbEnabled;
        private readonly TextBox m_tbLocation;

        public DlgOffsiteSettings(VProConnection connection, ImageJob job, bool bEdit)
            : base(connection, "MENU_MODIFY_OFFSITE")
        {
            m_Job = job;
            m_cbEnabled = AddRow(null, new CheckBox(), 23);
            m_cbEnabled.Text = StringTable.GetString("LBL_OFFSITE_ENABLED");
            // job is dereferenced at once, so this dialog needs an existing job.
            m_cbEnabled.Checked = job.OffsiteEnabled;
            m_tbLocation = AddRow("COL_OFFSITE", new TextBox(), 23);
            m_tbLocation.Text = job.OffsiteLocation;
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // Apply always succeeds and always sends an update, even when nothing changed; an
            // empty location is stored as empty.
            m_Job.OffsiteEnabled = m_cbEnabled.Checked;
            m_Job.OffsiteLocation = m_tbLocation.Text.Trim();
            m_Connection.Protector.UpdateImageJob(m_Job);
            return true;
        }
    }

    /// <summary>Runs a job now with a chosen kind of recovery point.</summary>
    public class DlgImgJobType : VProDialog
    {
        private readonly ImageJob m_Job;
        private readonly RadioButton m_rbIncremental;

        public DlgImgJobType(VProConnection connection, ImageJob job)
            : base(connection, "ADV_MENU_RUN_BACKUP_WITH_OPTIONS")
        {
            m_Job = job;
            m_rbIncremental = AddRow(null, new RadioButton(), 23);
            m_rbIncremental.Text = StringTable.GetString("TIMELINE_JOB_INCREMENTAL");
            // Incremental is preselected. The full-backup button is not kept in a field because
            // Apply only asks whether incremental is checked.
            m_rbIncremental.Checked = true;
            AddRow(null, new RadioButton(), 23).Text = StringTable.GetString("TIMELINE_JOB_FULL");
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // Anything other than incremental being checked runs a full backup.
            m_Connection.Protector.DoImageJob(m_Job.ID, m_rbIncremental.Checked ? eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL : eIMAGE_TYPE.eIMAGE_TYPE_FULL);
            return true;
        }
    }

    /// <summary>The backup jobs with the actions on them: run now, define, edit and remove.</summary>
    public class DlgBackupMyComputerNow : VProDialog
    {
        public enum JobMode { JobNew, eBackupNow, IncrementalBackup }

        private readonly ListView m_lvJobs;

        public DlgBackupMyComputerNow(VProConnection connection, JobMode mode)
            : base(connection, mode == JobMode.eBackupNow ? "UIM_BTN_RUN_BACKUP_NOW" : "LINK_RUN_BACKUP")
        {
            ClientSize = new Size(940, 360);
            // Six columns, matching the six cells that OtherJobItem.ShowProperties fills.
            m_lvJobs = AddRow("LBL_BACKUP_JOBS", NewListView("COL_NAME", "COL_TYPE", "COL_DESTINATION", "COL_LAST_RUN", "COL_NEXT_RUN", "COL_OFFSITE"), 250);
            AddButton("BUTTON_CLOSE", DialogResult.Cancel, null);
            // The remove, modify and run handlers go through WithSelected, so they act only on
            // exactly one selected row and refresh the list afterwards. Creating a job needs no
            // selection and refreshes once the modal wizard closes.
            AddButton("UIM_MENU_REMOVE_BACKUP", DialogResult.None, delegate { WithSelected(item => JobList.RemoveImageJob(m_Connection, this, new System.Collections.ArrayList { item.ImageJob.ID })); });
            AddButton("UIM_MENU_MODIFY_PROTECTION", DialogResult.None, delegate { WithSelected(item => new WizardAddProtection(m_Connection, item.ImageJob, false, false).ShowDialog(this)); });
            AddButton("BUTTON_CREATE_NEW_BACKUP", DialogResult.None, delegate { JobList.CreateFullBackup(m_Connection, this); FillJobs(); });
            // The run button is the accept button, so Enter runs the selected job.
            AcceptButton = AddButton("UIM_BTN_RUN_BACKUP_NOW", DialogResult.None, delegate { WithSelected(item => VProUtils.RunJob(this, m_Connection, item.ImageJob, false)); });
            FillJobs();
        }

        /// <summary>
        /// Runs action only when a single row is selected, but refreshes the list in every case so
        /// changes made through the engine show up.
        /// </summary>
        private void WithSelected(Action<OtherJobItem> action)
        {
            if (m_lvJobs.SelectedItems.Count == 1)
                action((OtherJobItem)m_lvJobs.SelectedItems[0]);
            FillJobs();
        }

        private void FillJobs()
        {
            // The selected job's ID is saved before the list is cleared, so the same job stays
            // selected after the rebuild.
            string selected = m_lvJobs.SelectedItems.Count == 1 ? ((OtherJobItem)m_lvJobs.SelectedItems[0]).ImageJob.ID : null;
            m_lvJobs.Items.Clear();
            foreach (ImageJob job in m_Connection.Jobs)
            {
                OtherJobItem item = new OtherJobItem(m_Connection, null, job, (int)OtherJobItem.ProtectionType.Bkup);
                item.ShowProperties();
                m_lvJobs.Items.Add(item);
                // If no job was selected before, the first row gets selected, because Count == 1
                // holds only right after the first item is added. For example, with jobs A and B
                // and nothing selected, A becomes selected and B does not.
                item.Selected = job.ID == selected || (selected == null && m_lvJobs.Items.Count == 1);
            }
        }
    }

    /// <summary>The scheduled conversion jobs; engines before version 10 have none (see AgentVersionSupportsScheduledP2V).</summary>
    public class DlgP2VMyComputerNow : VProDialog
    {
        public enum JobMode { JobNew }

        public DlgP2VMyComputerNow(VProConnection connection, JobMode mode)
            : base(connection, "LINK_CONVERT_RECOVERY_POINT_TO_VIRTUAL")
        {
            // The dialog holds only this message and a close button.
            AddRow(null, new Label(), 40).Text = StringTable.GetString("MSG_NOT_AVAILABLE");
            AddButton("BUTTON_CLOSE", DialogResult.Cancel, null);
        }
    }
}
