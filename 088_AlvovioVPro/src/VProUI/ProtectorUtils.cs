/*
 * Helpers shared by the console's forms: a file log with debug output, the product culture and
 * help pages, a polling progress window for the running backup, control-access and licence checks,
 * size formatting, job creation and removal, and the current threat level. Debug output goes
 * through the static TextLogger.Log, which InitDebugging sets and StopDebugging clears; while it
 * is null, logging does nothing. LicensingAbilities combines the local licence with the abilities
 * the engine reports, and the schedule editor opens only when both allow it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using ManagedVipLicensing;
using VProAuto;
using VProObj;

namespace dotNetBase
{
    /// <summary>The console's log file: one line per entry, appended.</summary>
    public class TextLogger
    {
        /// <summary>
        /// Shared by all callers; null turns logging off.
        /// </summary>
        public static TextLogger Log;
        private readonly string m_Path;

        public TextLogger(string path)
        {
            m_Path = path;
        }

        public string FileName { get { return m_Path; } }

        public void LogInfo(string text)
        {
            // The lock serializes appends from several threads on one logger. Each entry starts
            // with a sortable invariant timestamp of the form yyyy-MM-ddTHH:mm:ss.
            lock (this)
                File.AppendAllText(m_Path, DateTime.Now.ToString("s", CultureInfo.InvariantCulture) + " " + text + Environment.NewLine);
        }
    }
}

namespace Alvovio.VPro.VProUI
{
    public static class ProtectorUtils
    {
        /// <summary>Starts the log file (in the temp folder) that OutputDebugInfo writes to.</summary>
        public static void InitDebugging(string fileName)
        {
            // Replaces any earlier logger; the file is created by the first append.
            dotNetBase.TextLogger.Log = new dotNetBase.TextLogger(Path.Combine(Path.GetTempPath(), fileName));
        }

        public static void StopDebugging()
        {
            dotNetBase.TextLogger.Log = null;
        }

        public static DateTime OutputDebugInfo(string text)
        {
            if (dotNetBase.TextLogger.Log != null)
                dotNetBase.TextLogger.Log.LogInfo(text);
            // Returns the current time, so a caller can keep it and pass it back as start to time
            // the next step.
            return DateTime.Now;
        }

        /// <summary>Logs the text with the time elapsed since start.</summary>
        public static DateTime OutputDebugInfo(string text, DateTime start)
        {
            // Elapsed time is rounded to whole milliseconds, for example "Load (37 ms)".
            return OutputDebugInfo(text + " (" + (DateTime.Now - start).TotalMilliseconds.ToString("0", CultureInfo.InvariantCulture) + " ms)");
        }

        public static DateTime OutputDebugInfo(Exception ex, string text)
        {
            // The exception's ToString, with type, message and stack trace, follows the text.
            return OutputDebugInfo(text + ": " + ex);
        }

        public static void OutputDebugMemoryUsage()
        {
            // false means the count is taken without forcing a collection first.
            OutputDebugInfo("Memory in use: " + GC.GetTotalMemory(false) + " bytes");
        }

        /// <summary>
        /// The language of the product: the culture of the first "&lt;site&gt;.&lt;culture&gt;.properties"
        /// file beside the program that matches a site pattern, else the user's UI culture.
        /// </summary>
        public static string GetProductCulture(string[] siteFiles)
        {
            foreach (string pattern in siteFiles)
                foreach (string file in Directory.GetFiles(VProUtils.GetInstallPath(), pattern))
                {
                    // The culture is the last dot-separated part of the name without its
                    // extension: "site.de-DE.properties" gives "site.de-DE", then "de-DE". A name
                    // with no dot before the extension is skipped.
                    string[] parts = Path.GetFileNameWithoutExtension(file).Split('.');
                    if (parts.Length > 1)
                        return parts[parts.Length - 1];
                }
            // Patterns are tried in array order, so a match for an earlier pattern wins.
            return CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>Opens a page of the product help beside the program.</summary>
        public static void DisplayHelp(string topic)
        {
            string file = Path.Combine(Path.Combine(VProUtils.GetInstallPath(), "Help"), topic);
            // Process.Start opens the file with the program associated with its type; a missing
            // page only produces a message.
            if (File.Exists(file))
                Process.Start(file);
            else
                AlertDialog.Show(StringTable.GetString("MSG_NOT_AVAILABLE"), topic);
        }

        /// <summary>
        /// Shows how far the backup the engine is running has got, until it ends (then closed with
        /// bAutoClose); tells the user when none runs.
        /// </summary>
        public static void ShowProgressDlg(IntPtr owner, IProtectorAuto protector, bool bModal, bool bAutoClose)
        {
            string jobID = protector.RunningJobID;
            // The job ID is captured once, and the dialog follows only that job.
            if (jobID == null)
            {
                AlertDialog.Show(Control.FromHandle(owner), StringTable.GetString("MSG_NO_BACKUPS_RUNNING"),
                    StringTable.GetString("ADV_VIEW_PROGRESS_AND_PERFORMANCE"));
                return;
            }
            string name = ((ImageJob)protector.get_ImageJob(jobID)).DisplayName;
            // A single task on a 0 to 100 scale, which RunningJobProgress fills.
            ProgressDialog progress = new ProgressDialog(name, ProgressDialog.ProgressControlStyle.Determinate,
                new ArrayList { new ProgressDialog.Task(name, 0, 100, 1) }, false, false, false, false);
            progress.Show();
            // A Windows Forms timer, so Tick runs on the UI thread and can update the dialog
            // directly.
            Timer timer = new Timer();
            timer.Interval = 250;
            timer.Tick += delegate
            {
                // The job counts as finished as soon as the engine reports a different running job
                // or none; the bar is then set to 100.
                bool running = protector.RunningJobID == jobID;
                progress.TaskValue = running ? protector.RunningJobProgress : 100;
                if (running)
                    return;
                // Disposing the timer stops the polling; without bAutoClose the dialog stays open
                // at 100.
                timer.Dispose();
                if (bAutoClose)
                    progress.Close();
            };
            timer.Start();
        }
    }

    public static class UIMainUtils
    {
        public static string GetProductName()
        {
            return VProConsts.PRODUCT_NAME;
        }

        public static bool CheckControlAccess(VProConnection connection, Form owner)
        {
            return CheckControlAccess(connection, owner, true);
        }

        /// <summary>Whether the engine can be controlled over this connection; tells the user when not.</summary>
        public static bool CheckControlAccess(VProConnection connection, Form owner, bool bShowMessage)
        {
            // Only a live connection counts; null or disconnected gives false.
            if (connection != null && connection.IsConnected)
                return true;
            if (bShowMessage)
                AlertDialog.Show(owner, StringTable.GetString("ERR_TASK_INSUFFICIENTPRIV"), GetProductName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        public static string GetSizeString(ulong bytes)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB" };
            double size = bytes;
            int unit = 0;
            // Divides by 1024 until the value is under 1024 or the unit reaches TB. For example,
            // 1536 gives "1.5 KB", 500 gives "500 bytes", and 2^50 bytes stays "1024.0 TB".
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            // Bytes show no decimals, and the decimal separator follows the current culture.
            return size.ToString(unit == 0 ? "0" : "0.0", CultureInfo.CurrentCulture) + " " + units[unit];
        }

        /// <summary>Edits the schedule of a job, where the licence allows scheduling.</summary>
        public static void EditSchedule(VProConnection connection, Form owner, OtherJobItem item)
        {
            // The checks run in the order item, access, licence, so a null item shows no message.
            if (item == null || !CheckControlAccess(connection, owner))
                return;
            if (!new LicensingAbilities(connection).IsBackupSchedulingEnabled)
            {
                AlertDialog.Show(owner, StringTable.GetString("MSG_FEATURE_NOT_LICENSED"), GetProductName());
                return;
            }
            new RADSchedule(connection, item.ImageJob, false, false, false).ShowDialog(owner);
        }

        /// <summary>Lets the user see and free the space recovery points take on the backup locations.</summary>
        public static void EnforceSizeQuotas(Form owner, VProConnection connection, ArrayList locations, string drive)
        {
            // Opens the dialog modally over owner with the connection and drive.
            new DlgBackupLocationContents(connection, drive).ShowDialog(owner);
        }
    }

    /// <summary>Defines and removes backup jobs.</summary>
    public static class JobList
    {
        public static void CreateFullBackup(VProConnection connection, Form owner)
        {
            if (!UIMainUtils.CheckControlAccess(connection, owner))
                return;
            new WizardAddProtection(connection, null, true, false).ShowDialog(owner);
        }

        public static void RemoveImageJob(VProConnection connection, Form owner, ArrayList imageJobIDs)
        {
            // An empty list returns before the access check and the prompt; one confirmation
            // covers all the IDs.
            if (imageJobIDs.Count == 0 || !UIMainUtils.CheckControlAccess(connection, owner))
                return;
            if (AlertDialog.Show(owner, StringTable.GetString("MSG_CONFIRM_REMOVE_BACKUP"), StringTable.GetString("UIM_MENU_REMOVE_BACKUP"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Every element must be a string, or the foreach cast throws InvalidCastException.
            foreach (string id in imageJobIDs)
                connection.Protector.DeleteImageJob(id);
        }
    }

    /// <summary>
    /// What this copy may do: scheduling, off-site copies and file and folder backup need a licence
    /// (or a running evaluation) and an engine able to do them.
    /// </summary>
    public class LicensingAbilities
    {
        private readonly bool m_bLicensed;
        private readonly IAgentAbilities3 m_Abilities;

        public LicensingAbilities(VProConnection connection)
        {
            // The licence is read once here, so later licence changes need a new instance. An
            // evaluation copy counts only while it has days left.
            using (SerialLicense license = new SerialLicense())
                m_bLicensed = license.IsProductLicensed() || (license.IsEvalCopy() != 0 && license.getDaysLeftInEval > 0);
            // Without a connection or Protector, every ability below is false.
            m_Abilities = connection != null && connection.Protector != null ? (IAgentAbilities3)connection.Protector.Abilities : null;
        }

        /// <summary>
        /// Each ability needs both the licence and the engine's support.
        /// </summary>
        public bool IsBackupSchedulingEnabled { get { return m_bLicensed && m_Abilities != null && m_Abilities.Scheduling; } }
        public bool IsOffsiteCopyEnabled { get { return m_bLicensed && m_Abilities != null && m_Abilities.OffsiteCopy; } }
        public bool IsFileAndFolderBackupEnabled { get { return m_bLicensed && m_Abilities != null && m_Abilities.FileFolderBackup; } }
    }

    /// <summary>What this console build offers beyond the local computer.</summary>
    public static class VProUIConfig
    {
        /// <summary>
        /// Static and writable, so any code can change them for the whole process.
        /// </summary>
        public static bool AllowDeploy = false;
        public static bool AllowRemote = false;
        public static bool AllowDriveCopy = false;
    }

    /// <summary>The user's console preferences for this session.</summary>
    public class UserPreferences
    {
        /// <summary>
        /// The same instance is returned to every caller, so a change made by one form is seen by
        /// all.
        /// </summary>
        private static readonly UserPreferences s_Current = new UserPreferences();

        public bool ShowThreatCon = true;
        public bool ShowHiddenDrives = true;

        public static UserPreferences GetUserPreferences()
        {
            return s_Current;
        }
    }
}

namespace Alvovio.SignedAssemblies
{
    using Alvovio.VPro.VProUI;

    /// <summary>The threat level the engine reports (0 when it has none) with its name and image.</summary>
    public class ThreatConEntity
    {
        public int Threshold;
        public string Name;
        public System.Drawing.Image AssociateImage;
    }

    public static class ThreatConUtil
    {
        /// <summary>
        /// Must be set before GetThreatConEntity is called for a level to be read.
        /// </summary>
        public static VProConnection Connection;

        public static ThreatConEntity GetThreatConEntity()
        {
            ThreatConEntity entity = new ThreatConEntity();
            // Without a connection the level is 0, and Name and AssociateImage stay null.
            entity.Threshold = Connection != null ? Connection.Protector.ThreatConLevel : 0;
            if (entity.Threshold != 0)
            {
                entity.Name = StringTable.Format("LABEL_THREATCON_LEVEL", entity.Threshold);
                // A level of 3 or more shows the error image, 2 the warning image, and any other
                // nonzero level the success image.
                entity.AssociateImage = ImageService.GetImage(entity.Threshold >= 3 ? ImageService.Image16.DriveError
                    : entity.Threshold == 2 ? ImageService.Image16.DriveWarning : ImageService.Image16.DriveSuccess);
            }
            return entity;
        }
    }
}
