/*
 * Helpers for the console's status pages. Result carries a string table key and its arguments and
 * formats them only when shown. VProUtils works out a drive's protection status from the
 * connection's jobs and the drive's images. DisplayStatusProblem turns that status into link label
 * text and returns a remedy action, and FixStatusProblem carries that action out, so
 * FixStatusProblem should get the action DisplayStatusProblem returned. Errors reach the user
 * through ShowErrorMessage, and VProConsts holds product names, font sizes and colours.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
    /// <summary>An outcome to report: a string table key and its arguments.</summary>
    public class Result
    {
        public readonly string Key;
        public readonly object[] Args;

        /// <summary>
        /// With no arguments, Args is an empty array, not null.
        /// </summary>
        public Result(string key, params object[] args)
        {
            Key = key;
            Args = args;
        }

        public override string ToString()
        {
            // Formats on every call, so the text follows the string table as it is at that moment.
            return StringTable.Format(Key, Args);
        }
    }

    public static class VProUtils
    {
        /// <summary>
        /// FixStatusProblem acts only on DefineBackup and RunBackup; any other value does nothing.
        /// </summary>
        public enum REMEDY_ACTION { None, DefineBackup, RunBackup, EnableBackup }

        [Flags]
        public enum MessageFlags { None = 0 }

        /// <summary>The alert policy key of file and folder backups, which belong to no drive.</summary>
        public const string VOL_ID_FILE_FOLDER = "FileFolder";

        public static string GetInstallPath()
        {
            // The folder of the running executable, without a trailing separator.
            return Path.GetDirectoryName(Application.ExecutablePath);
        }

        public static string GetProductShortName()
        {
            return VProConsts.PRODUCT_SHORT_NAME;
        }

        /// <summary>Scheduled conversions need an engine of version 10 or later.</summary>
        public static bool AgentVersionSupportsScheduledP2V(string agentVersion)
        {
            Version v;
            // Version.TryParse needs at least major.minor: "10.0.1" gives true, "9.5" gives false,
            // and "10" or null fail to parse and give false.
            return Version.TryParse(agentVersion, out v) && v.Major >= 10;
        }

        public static bool GetShowHiddenFlag(Form mainForm, bool defaultValue)
        {
            UserPreferences up = UserPreferences.GetUserPreferences();
            // The stored preference wins over defaultValue whenever there is a main form and
            // preferences could be read.
            return mainForm == null || up == null ? defaultValue : up.ShowHiddenDrives;
        }

        public static string GetVolumeID(Volume volume)
        {
            // Unlike GetVolumeDisplayText, this needs a non-null volume.
            return volume.ID;
        }

        public static string GetVolumeDisplayText(Volume volume)
        {
            return volume == null ? "" : volume.DisplayName;
        }

        public static string GetJobTypeText(eIMAGE_TYPE type)
        {
            // File and folder images share one label, and base images count as incremental; any
            // other type, the default one included, gets the unknown label.
            switch (type)
            {
                case eIMAGE_TYPE.eIMAGE_TYPE_FULL: return StringTable.GetString("TIMELINE_JOB_FULL");
                case eIMAGE_TYPE.eIMAGE_TYPE_FILE:
                case eIMAGE_TYPE.eIMAGE_TYPE_FOLDER: return StringTable.GetString("TIMELINE_JOB_FILE_FOLDER");
                case eIMAGE_TYPE.eIMAGE_TYPE_BASE:
                case eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL: return StringTable.GetString("TIMELINE_JOB_INCREMENTAL");
                default: return StringTable.GetString("TIMELINE_JOB_UNKNOWN");
            }
        }

        /// <summary>The next local run time of an enabled job's schedule, or MaxValue.</summary>
        public static DateTime GetNextRunTime(ImageJob job)
        {
            // MaxValue stands for "never", so any real run time replaces it, and the earliest of
            // the two tasks wins.
            DateTime next = DateTime.MaxValue;
            // Both the full and the incremental task are checked; a null task, or one that is not
            // an IPQTask2, is skipped.
            foreach (object t in new[] { job.Task, job.IncrementalTask })
            {
                IPQTask2 task = t as IPQTask2;
                if (task == null || !task.Enabled || !job.Enabled)
                    continue;
                try
                {
                    // Example: full task next at 02:00 tomorrow and incremental at 20:00 today
                    // gives 20:00 today, in local time.
                    DateTime run = task.get_FutureRunTime(DateTime.Now).ToLocalTime();
                    if (run < next)
                        next = run;
                }
                catch (Exception)
                {
                    // a task that does not run again
                }
            }
            return next;
        }

        public static ePOLICYLIST_TYPE GetIncludeStateForVolume(VProConnection connection, string volumeID)
        {
            // volumeID is a policy key: a drive's ID or VOL_ID_FILE_FOLDER.
            return connection.Protector.get_AlertPolicy(volumeID).PolicyType;
        }

        public static int GetAlertStatusForVolume(VProConnection connection, Volume volume)
        {
            IAlertPolicy policy = null;
            // Convenience overload that drops the policy the full overload fills in.
            return GetAlertStatusForVolume(connection, volume, ref policy);
        }

        /// <summary>
        /// The status row of a drive: 0 protected, 1 partially protected (backed up, but not within
        /// the policy's warning days, or only by disabled jobs), 2 not protected, 3 a backup location
        /// that no job backs up, 5 ignored by its policy. Fills the drive's policy.
        /// </summary>
        public static int GetAlertStatusForVolume(VProConnection connection, Volume volume, ref IAlertPolicy policy)
        {
            // The policy is read first so the caller receives it even for an excluded drive.
            policy = connection.Protector.get_AlertPolicy(volume.ID);
            if (policy.PolicyType == ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_EXCLUDE)
                return 5;
            // covered: some job lists the drive; enabled: at least one of those jobs is enabled;
            // isLocation: some job writes to the drive.
            bool covered = false, enabled = false, isLocation = false;
            foreach (ImageJob job in connection.Jobs)
            {
                // Array.IndexOf matches IDs by string equality, so the match is exact and
                // case-sensitive.
                if (Array.IndexOf((string[])job.Volumes, volume.ID) >= 0)
                {
                    covered = true;
                    enabled |= job.Enabled;
                }
                string drive = BackupLocationItem.GetDrive(job.Destination);
                // Every job is checked, not only the ones that list the drive; a destination with
                // no drive never matches.
                isLocation |= drive != null && drive == BackupLocationItem.GetDrive(volume.MountPoint);
            }
            // A drive that no job lists is reported as a backup location (3) when some job writes
            // to it, else as not protected (2).
            if (!covered)
                return isLocation ? 3 : 2;
            DateTime last = DateTime.MinValue;
            // Only complete images count, and the newest of them is kept.
            foreach (VProObj.Image image in (object[])volume.get_ImagesEx(eIMAGE_FILTER.eIMAGE_FILTER_ALL))
                if (image.State == eIMAGE_STATE.eIMAGE_STATE_COMPLETE && image.Timestamp > last)
                    last = image.Timestamp;
            // Image timestamps are compared with UtcNow. Example: with 7 warning days, an image 3
            // days old from an enabled job gives 0, and one 8 days old gives 1; a drive with no
            // complete image is never recent.
            bool recent = last != DateTime.MinValue && (DateTime.UtcNow - last).TotalDays <= policy.WarningDays;
            return enabled && recent ? 0 : 1;
        }

        /// <summary>Writes the status text of the selected row and returns what its link would do.</summary>
        public static REMEDY_ACTION DisplayStatusProblem(VProConnection connection, LinkLabel label, IAlertPolicy policy, string volumeID)
        {
            string key, link = null;
            REMEDY_ACTION action = REMEDY_ACTION.None;
            Volume volume = connection.GetVolume(volumeID);
            // An ID with no drive, such as VOL_ID_FILE_FOLDER, is rated by the file and folder
            // status, which also fills the policy.
            int status = volume != null ? GetAlertStatusForVolume(connection, volume, ref policy)
                : new Alvovio.VPro.VProConsole.FileFolderStatus().GetStatus(connection, ref policy);
            // Statuses 3 and 5 fall to the default: no link and no action.
            switch (status)
            {
                case 0: key = "MSG_STATUS_PROTECTED"; break;
                case 1:
                    key = "MSG_STATUS_PARTIALLY_PROTECTED";
                    link = "LINK_RUN_BACKUP";
                    action = REMEDY_ACTION.RunBackup;
                    break;
                case 2:
                    key = "MSG_STATUS_NOT_PROTECTED";
                    link = "BUTTON_CREATE_NEW_BACKUP";
                    action = REMEDY_ACTION.DefineBackup;
                    break;
                default: key = "MSG_STATUS_NO_ACTION"; break;
            }
            // A null link key gives plain text with no clickable part.
            FillLinkLabel(label, StringTable.GetString(key), link == null ? null : StringTable.GetString(link));
            return action;
        }

        /// <summary>Runs what DisplayStatusProblem offered: defines a backup, or runs the jobs of the drive.</summary>
        public static void FixStatusProblem(VProConnection connection, Form owner, REMEDY_ACTION action, IAlertPolicy policy, string volumeID)
        {
            if (action == REMEDY_ACTION.DefineBackup)
            {
                JobList.CreateFullBackup(connection, owner);
            }
            else if (action == REMEDY_ACTION.RunBackup)
            {
                // RunJob reports its own failures, so one failing job does not stop the remaining
                // ones.
                foreach (ImageJob job in connection.Jobs)
                    if (job.Enabled && Array.IndexOf((string[])job.Volumes, volumeID) >= 0)
                        RunJob(owner, connection, job, false);
            }
        }

        /// <summary>Shows "first second" with the second part as the link.</summary>
        public static void FillLinkLabel(LinkLabel label, string first, string second)
        {
            // Null or empty second part: LinkArea(0, 0) leaves no part clickable.
            if (string.IsNullOrEmpty(second))
            {
                label.Text = first;
                label.LinkArea = new LinkArea(0, 0);
                return;
            }
            label.Text = first + " " + second;
            // Example: first "Partially protected" (19 characters) and second "Run backup" (10)
            // give a link starting at 20 with length 10, just after the joining space.
            label.LinkArea = new LinkArea(first.Length + 1, second.Length);
        }

        /// <summary>Jobs handed down by a management console cannot be changed here; the engine reports none.</summary>
        public static bool IsJobLockedOrManaged(Control owner, string title, VProConnection connection, ImageJob job)
        {
            return false;
        }

        /// <summary>Has the engine run the job now; failures are reported to the user.</summary>
        public static void RunJob(Control owner, VProConnection connection, ImageJob job, bool sequenceRun)
        {
            // A null job does nothing and shows no message.
            if (job == null)
                return;
            try
            {
                // The finally block puts the cursor back even when the engine call throws.
                owner.Cursor = Cursors.WaitCursor;
                connection.Protector.DoImageJob(job.ID, eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT);
            }
            catch (Exception ex)
            {
                // The owner's text becomes the title, and the exception message is added as
                // details under the fixed error text.
                ShowErrorMessage(owner.Handle, owner.Text, new Result("ERR_STARTING_IMAGEJOB"), ex.Message, MessageFlags.None);
            }
            finally
            {
                owner.Cursor = Cursors.Default;
            }
        }

        public static void ShowErrorMessage(IntPtr owner, string title, Result result)
        {
            ShowErrorMessage(owner, title, result, null, MessageFlags.None);
        }

        public static void ShowErrorMessage(IntPtr owner, string title, Result result, string details, MessageFlags flags)
        {
            // Details go under the formatted result after a blank line.
            string text = result.ToString();
            if (!string.IsNullOrEmpty(details))
                text += "\n\n" + details;
            // IntPtr.Zero, or a handle that belongs to no control here, shows the alert with no
            // owner.
            AlertDialog.Show(owner == IntPtr.Zero ? null : Control.FromHandle(owner), text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowWizardConvert(VProConnection connection, Form owner, VProObj.Image image)
        {
            // Modal and owned by owner; returns once the wizard closes, and its result is not
            // used.
            new WizardConvert(connection, image).ShowDialog(owner);
        }

        public static void ShowWizardCopyVolume(VProConnection connection, Form owner, Volume volume)
        {
            new WizardCopyVolume(connection, volume).ShowDialog(owner);
        }
    }

    public static class VProConsts
    {
        public const string PRODUCT_NAME = "Selsarex Save and Restore";
        public const string PRODUCT_SHORT_NAME = "Selsarex";

        /// <summary>
        /// Const floats are compiled into the code that uses them, so a change reaches that code
        /// only when it is rebuilt.
        /// </summary>
        public const float FONT_SIZE_PAGE_LINK = 11.25f;
        public const float FONT_SIZE_PAGESTATUS_LBL1 = 14.25f;
        public const float FONT_SIZE_PAGESTATUS_LBL2 = 11.25f;
        public const float FONT_SIZE_TIMELINE_DEFAULT = 8.25f;
        public const float FONT_SIZE_TIMELINE_ELEMENT = 8.25f;
        public const float FONT_SIZE_TIMELINE_HEADER = 9.75f;
        public const float FONT_SIZE_TIMELINE_ROWHEADER = 8.25f;

        /// <summary>
        /// static readonly because a Color cannot be const; each colour is fully opaque and built
        /// once when the class is first used.
        /// </summary>
        public static readonly Color COLOR_PROTECTED = Color.FromArgb(8, 173, 8);
        public static readonly Color COLOR_PARTIALLY_PROTECTED = Color.FromArgb(255, 160, 0);
        public static readonly Color COLOR_NOT_PROTECTED = Color.FromArgb(214, 0, 0);
        public static readonly Color COLOR_BACKUP_LOCATION = Color.FromArgb(49, 101, 206);
        public static readonly Color COLOR_NEUTRAL = Color.FromArgb(128, 128, 128);
    }
}
