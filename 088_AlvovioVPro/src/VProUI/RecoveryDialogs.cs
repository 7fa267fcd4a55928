/*
 * Dialogs that show recovery points, drives or dates, take the user's choice and pass it to the
 * engine through the connection's Protector. RecoveryPointDialog fills a list with every recovery
 * point in the order of connection.RecoveryPoints, newest first, and can add file and folder
 * history entries after them. It keeps each row's source object in the row's Tag and hands it back
 * through SelectedPoint. Subclasses add a target field and buttons and override Apply. Apply
 * returns false when the choice or the target is missing, and true once the request has gone to
 * the engine.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Alvovio.Resources;
using Alvovio.UI.Forms;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>A dialog that lists recovery points (newest first) for the user to pick one.</summary>
    public class RecoveryPointDialog : VProDialog
    {
        /// <summary>
        /// Columns are name, type, last run and destination, so SubItems[3] is the destination that
        /// DlgBackupLocationContents filters on. Each row's Tag holds an ImageRestorePoint or a
        /// FileFolderHistory.
        /// </summary>
        protected readonly ListView m_lvPoints;

        /// <summary>
        /// With bFileHistory set, history entries follow all recovery points in the engine's own
        /// order, so the list as a whole is not sorted by date.
        /// </summary>
        protected RecoveryPointDialog(VProConnection connection, string titleKey, bool bFileHistory)
            : base(connection, titleKey)
        {
            m_lvPoints = AddRow("TIMELINE_HISTORY", NewListView("COL_NAME", "COL_TYPE", "COL_LAST_RUN", "COL_DESTINATION"), 160);
            foreach (ImageRestorePoint point in connection.RecoveryPoints)
                AddPoint(point.ToString(), point.Image.Type, point.Image.Timestamp, point.Image.Location != null ? point.Image.Location.DisplayName : "", point);
            // The protector must implement IProtectorAuto4 here, or the cast throws
            // InvalidCastException and the dialog is never built.
            if (bFileHistory)
                foreach (FileFolderHistory h in (object[])((IProtectorAuto4)connection.Protector).get_ffbHistoryEx(VProAuto.eIMAGE_FILTER.eIMAGE_FILTER_ALL, true))
                    AddPoint(h.DisplayName, h.Type, h.ModDate, h.Destination, h);
            // Because the recovery points come newest first, this preselects the newest one. An
            // empty list leaves nothing selected, so SelectedPoint stays null.
            if (m_lvPoints.Items.Count > 0)
                m_lvPoints.Items[0].Selected = true;
        }

        /// <summary>
        /// Every row gets the same incremental image icon whatever its type. The time is shown in
        /// local time with the short "g" format.
        /// </summary>
        private void AddPoint(string name, eIMAGE_TYPE type, DateTime time, string location, object tag)
        {
            ListViewItem item = new ListViewItem(new[] { name, VProUtils.GetJobTypeText(type), time.ToLocalTime().ToString("g"), location },
                ImageService.GetImageIndex(ImageService.Image16.ImageIncremental));
            item.Tag = tag;
            m_lvPoints.Items.Add(item);
        }

        protected object SelectedPoint
        {
            // Null unless exactly one row is selected. A multi-row selection reads as no choice.
            get { return m_lvPoints.SelectedItems.Count == 1 ? m_lvPoints.SelectedItems[0].Tag : null; }
        }

        /// <summary>Hands the selected recovery point and the folder typed in to the engine; false when either is missing.</summary>
        protected bool ApplyToSelected(TextBox target, Action<ImageRestorePoint, string> apply)
        {
            // History entries fail this cast, so for this helper they count as no selection.
            ImageRestorePoint point = SelectedPoint as ImageRestorePoint;
            // A target of only spaces counts as missing. The trimmed text is what reaches apply.
            if (point == null || target.Text.Trim().Length == 0)
                return false;
            apply(point, target.Text.Trim());
            return true;
        }
    }

    /// <summary>Recovers a drive to the recovery point the user picks.</summary>
    public class DlgRestorePointsDate : RecoveryPointDialog
    {
        /// <summary>
        /// These are passed by ref to Restore, so anything Restore writes into them is kept for
        /// later Apply calls on this dialog.
        /// </summary>
        private string m_sNetUser, m_sNetPassword;

        public DlgRestorePointsDate(VProConnection connection)
            : base(connection, "LINK_RECOVER_COMPUTER", false)
        {
            AddButton("BUTTON_CANCEL", DialogResult.Cancel, null);
            AcceptButton = AddButton("BUTTON_RESTORE_MY_COMPUTER", DialogResult.OK, null);
        }

        protected override bool Apply()
        {
            ImageRestorePoint point = SelectedPoint as ImageRestorePoint;
            if (point == null)
                return false;
            // The restore item is built from the selected point's own volume and image.
            new RestorePointItem(m_Connection, point.Volume, point.Image).Restore(m_Connection, this, true, ref m_sNetUser, ref m_sNetPassword);
            return true;
        }
    }

    /// <summary>Recovers files from a recovery point (or a file and folder backup) into a folder.</summary>
    public class DlgFileFolder : RecoveryPointDialog
    {
        private readonly TextBox m_tbTarget;

        public DlgFileFolder(VProConnection connection)
            : base(connection, "TITLE_RESTORE_FILES", new LicensingAbilities(connection).IsFileAndFolderBackupEnabled)
        {
            m_tbTarget = AddRow("LBL_RECOVER_TO", new TextBox(), 23);
            AddButton("BUTTON_CANCEL", DialogResult.Cancel, null);
            AcceptButton = AddButton("UIM_MENU_RECOVER_FILES", DialogResult.OK, null);
        }

        protected override bool Apply()
        {
            object point = SelectedPoint;
            if (point == null || m_tbTarget.Text.Trim().Length == 0)
                return false;
            // A row holds one of two types: a recovery point goes to RestoreImage, and any other
            // row is cast to FileFolderHistory and goes to RestoreFiles.
            ImageRestorePoint image = point as ImageRestorePoint;
            if (image != null)
                m_Connection.Protector.RestoreImage(image.Image, m_tbTarget.Text.Trim());
            else
                m_Connection.Protector.RestoreFiles((FileFolderHistory)point, m_tbTarget.Text.Trim());
            return true;
        }
    }

    /// <summary>Mounts recovery points as drive letters to explore them.</summary>
    public class DlgMountConfirm : VProDialog
    {
        private readonly ArrayList m_Points;
        private readonly ComboBox m_cbLetter;

        public DlgMountConfirm(ArrayList imageRestorePoints, VProConnection connection, bool bConfirm, ref string sNetUser, ref string sNetPassword)
            : base(connection, "MENU_EXPLORE")
        {
            // A null list is replaced by an empty one, so the dialog shows no points and Apply
            // mounts nothing.
            m_Points = imageRestorePoints ?? new ArrayList();
            ListBox list = AddRow("TIMELINE_HISTORY", new ListBox(), 100);
            foreach (ImageRestorePoint point in m_Points)
                list.Items.Add(point);
            m_cbLetter = AddRow("LBL_DRIVE_LETTER", new ComboBox(), 23);
            m_cbLetter.DropDownStyle = ComboBoxStyle.DropDownList;
            // Offers the 14 letters M: to Z:. The first, M:, is preselected.
            for (char c = 'M'; c <= 'Z'; c++)
                m_cbLetter.Items.Add(c + ":");
            m_cbLetter.SelectedIndex = 0;
            AddOkCancel();
        }

        protected override bool Apply()
        {
            int letter = m_cbLetter.SelectedIndex;
            foreach (ImageRestorePoint point in m_Points)
                m_Connection.Protector.MountImage(point.Image, (string)m_cbLetter.Items[Math.Min(letter++, m_cbLetter.Items.Count - 1)]);
            return true;
        }
    }

    /// <summary>The details of a recovery point.</summary>
    public class DlgRecoveryPointProperties : VProDialog
    {
        public DlgRecoveryPointProperties(IProtectorAuto protector, RestorePointItem item)
            : base(null, "UIM_MENU_PROPERTIES")
        {
            ListView list = AddRow(null, NewListView("COL_NAME", "COL_TYPE"), 220);
            Image image = item.Image;
            string[][] rows =
            {
                new[] { "COL_NAME", image.DisplayJobName },
                new[] { "COL_TYPE", VProUtils.GetJobTypeText(image.Type) },
                new[] { "COL_LAST_RUN", image.Timestamp.ToLocalTime().ToString("F") },
                new[] { "COL_DESTINATION", image.Location != null ? image.Location.DisplayName : "" },
                new[] { "BACKUP_SIZE", UIMainUtils.GetSizeString(image.Size) },
                new[] { "LBL_DRIVES", ((ImageRestorePoint)item.alImageRestorePoints[0]).Volume != null ? VProUtils.GetVolumeDisplayText(((ImageRestorePoint)item.alImageRestorePoints[0]).Volume) : image.VolumeID },
            };
            foreach (string[] row in rows)
                list.Items.Add(new ListViewItem(new[] { StringTable.GetString(row[0]), row[1] }));
            AddButton("BUTTON_CLOSE", DialogResult.Cancel, null);
        }
    }

    /// <summary>The recovery points on the backup locations (or one drive); selected points can be deleted.</summary>
    public class DlgBackupLocationContents : RecoveryPointDialog
    {
        public DlgBackupLocationContents(VProConnection connection, string drive)
            : base(connection, "ADV_MENU_MANAGE_STORAGE", false)
        {
            // With a drive given, rows whose destination resolves to a different drive are
            // dropped, comparing without regard to case. A null drive keeps every row.
            if (drive != null)
                foreach (ListViewItem item in m_lvPoints.Items)
                    if (!string.Equals(BackupLocationItem.GetDrive(item.SubItems[3].Text), drive, StringComparison.OrdinalIgnoreCase))
                        item.Remove();
            AddButton("BUTTON_CLOSE", DialogResult.Cancel, null);
            // DialogResult.None keeps the dialog open, so several points can be deleted one after
            // another.
            AddButton("BUTTON_DELETE", DialogResult.None, delegate
            {
                ImageRestorePoint point = SelectedPoint as ImageRestorePoint;
                // Only recovery points can be deleted, and only after the user answers Yes.
                if (point != null && AlertDialog.Show(this, StringTable.Format("MSG_CONFIRM_DELETE_POINT", point), Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    m_Connection.Protector.DeleteImage(point.Image);
                    // The row can be removed by index 0 because a non-null SelectedPoint means
                    // exactly one row is selected.
                    m_lvPoints.SelectedItems[0].Remove();
                }
            });
        }
    }

    /// <summary>Copies a recovery point to another folder.</summary>
    public class WizardArchive : RecoveryPointDialog
    {
        private readonly TextBox m_tbTarget;

        public WizardArchive(VProConnection connection, Image image)
            : base(connection, "LINK_ARCHIVE_RECOVERY_POINT", false)
        {
            m_tbTarget = AddRow("COL_DESTINATION", new TextBox(), 23);
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // Copies the selected point into the typed folder. Apply returns false when either the
            // point or the folder is missing.
            return ApplyToSelected(m_tbTarget, (point, target) => m_Connection.Protector.CopyImage(point.Image, target));
        }
    }

    /// <summary>Converts a recovery point into a virtual disk in a folder.</summary>
    public class WizardConvert : RecoveryPointDialog
    {
        /// <summary>Whether the conversion is set up as a scheduled job rather than once.</summary>
        public static bool IsScheduleP2VJob;
        /// <summary>
        /// Holds the destination folder that ApplyToSelected reads and trims.
        /// </summary>
        private readonly TextBox m_tbTarget;

        public WizardConvert(VProConnection connection)
            : this(connection, null)
        {
        }

        public WizardConvert(VProConnection connection, Image image)
            : base(connection, "LINK_CONVERT_ONETIME", false)
        {
            m_tbTarget = AddRow("COL_DESTINATION", new TextBox(), 23);
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // Same flow as the archive copy, but the engine converts the point instead of copying
            // it.
            return ApplyToSelected(m_tbTarget, (point, target) => m_Connection.Protector.ConvertImage(point.Image, target));
        }
    }

    /// <summary>Copies one drive onto another.</summary>
    public class WizardCopyVolume : VProDialog
    {
        private readonly ComboBox m_cbSource, m_cbTarget;

        public WizardCopyVolume(VProConnection connection, Volume volume)
            : base(connection, "LINK_COPY_HARDDRIVE")
        {
            m_cbSource = AddRow("LBL_DRIVES", new ComboBox(), 23);
            m_cbTarget = AddRow("COL_DESTINATION", new ComboBox(), 23);
            // Both lists hold every drive's mount point. The combo boxes keep their editable
            // style, so a path can also be typed in.
            foreach (Volume v in connection.Volumes)
            {
                m_cbSource.Items.Add(v.MountPoint);
                m_cbTarget.Items.Add(v.MountPoint);
            }
            // With no volume given, the source starts empty and Apply refuses until one is chosen.
            m_cbSource.Text = volume != null ? volume.MountPoint : "";
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // Rejects an empty source, an empty target, or the same text in both. The comparison
            // is exact and case-sensitive, so "c:" and "C:" pass as different drives.
            if (m_cbSource.Text.Length == 0 || m_cbTarget.Text.Length == 0 || m_cbSource.Text == m_cbTarget.Text)
                return false;
            m_Connection.Protector.CopyVolume(m_cbSource.Text, m_cbTarget.Text);
            return true;
        }
    }

    /// <summary>Picks the first date the timeline shows.</summary>
    public class DlgDateSelect : VProDialog
    {
        /// <summary>
        /// Keeps the date passed in until Apply replaces it with the picked day.
        /// </summary>
        public DateTime selectedDate;
        private readonly MonthCalendar m_Calendar = new MonthCalendar();

        public DlgDateSelect(DateTime date)
        {
            selectedDate = date;
            m_Calendar.MaxSelectionCount = 1;
            // SetDate throws for dates before MinDate, so an earlier date, such as
            // DateTime.MinValue, leaves the calendar on its default day.
            if (date > m_Calendar.MinDate)
                m_Calendar.SetDate(date);
            m_Calendar.Location = new System.Drawing.Point(8, 8);
            ContentArea.Controls.Add(m_Calendar);
            // The width is the calendar plus an 8-pixel margin on each side, but at least 260. The
            // extra 70 pixels of height leave room for the buttons.
            ClientSize = new System.Drawing.Size(Math.Max(260, m_Calendar.Width + 16), m_Calendar.Height + 70);
            AddOkCancel();
        }

        protected override bool Apply()
        {
            // .Date drops the time part, so the result is midnight of the picked day.
            selectedDate = m_Calendar.SelectionStart.Date;
            return true;
        }
    }
}
