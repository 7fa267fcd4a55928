using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Alvovio.Resources;
using VProObj;
using VProScheduler;

namespace Alvovio.VPro.VProUI
{
    /// <summary>A backup job as a row of a job list: name, type, destination, last and next run, offsite.</summary>
    public class OtherJobItem : ListViewItem
    {
        public enum ProtectionType { None = 0, Bkup = 1, Inc = 2, File = 3 }

        protected readonly VProConnection m_Connection;
        protected readonly Volume m_Volume;
        private readonly ImageJob m_ImageJob;
        public int iProtectionType;

        public OtherJobItem(VProConnection connection, Volume volume, ImageJob imageJob, int protectionType)
        {
            m_Connection = connection;
            m_Volume = volume;
            m_ImageJob = imageJob;
            iProtectionType = protectionType;
            Text = imageJob.DisplayName;
        }

        public ImageJob ImageJob { get { return m_ImageJob; } }
        public Volume Volume { get { return m_Volume; } }
        public bool bEnabled { get { return m_ImageJob.Enabled; } }
        /// <summary>A job can run when it backs up at least one drive to some destination.</summary>
        public bool bJobValid { get { return ((string[])m_ImageJob.Volumes).Length > 0 && m_ImageJob.Destination.Length > 0; } }

        public void ShowProperties()
        {
            SubItems.Clear();
            Text = m_ImageJob.DisplayName;
            ImageIndex = ImageService.GetImageIndex(bEnabled ? ImageService.Image16.ScheduleFullTemp : ImageService.Image16.ScheduleFullDisabled);
            SubItems.Add(VProUtils.GetJobTypeText(m_ImageJob.Type));
            SubItems.Add(m_ImageJob.Destination);
            SubItems.Add(m_ImageJob.LastRun == DateTime.MinValue ? "" : m_ImageJob.LastRun.ToString("g"));
            DateTime next = VProUtils.GetNextRunTime(m_ImageJob);
            SubItems.Add(next == DateTime.MaxValue ? "" : next.ToString("g"));
            SubItems.Add(m_ImageJob.OffsiteEnabled ? m_ImageJob.OffsiteLocation : "");
        }
    }

    /// <summary>A job listed for one drive on the status page.</summary>
    public class BackupNowItem : OtherJobItem
    {
        public BackupNowItem(VProConnection connection, Volume volume, ImageJob imageJob, int protectionType)
            : base(connection, volume, imageJob, protectionType) { }
    }

    /// <summary>A future run of a job on the timeline.</summary>
    public class ScheduleItem : OtherJobItem
    {
        public ScheduleItem(VProConnection connection, Volume volume, ImageJob imageJob, int protectionType)
            : base(connection, volume, imageJob, protectionType) { }
    }

    /// <summary>One recovery point of one drive.</summary>
    public class ImageRestorePoint
    {
        public readonly Image Image;
        public readonly Volume Volume;

        public ImageRestorePoint(Image image, Volume volume)
        {
            Image = image;
            Volume = volume;
        }

        public override string ToString()
        {
            return (Volume != null ? VProUtils.GetVolumeDisplayText(Volume) + " - " : "") + Image.Timestamp.ToLocalTime().ToString("g");
        }
    }

    /// <summary>A past backup on the timeline: the recovery point of a drive, or a file and folder backup.</summary>
    public class RestorePointItem
    {
        public enum RestorePointType { RP_IMAGE, RP_FILE_FOLDER }

        private readonly VProConnection m_Connection;
        public readonly ArrayList alImageRestorePoints = new ArrayList();
        public readonly RestorePointType Type;
        public readonly Image Image;

        public RestorePointItem(VProConnection connection, Volume volume, Image image)
        {
            m_Connection = connection;
            Image = image;
            Type = image.Type == eIMAGE_TYPE.eIMAGE_TYPE_FILE || image.Type == eIMAGE_TYPE.eIMAGE_TYPE_FOLDER
                ? RestorePointType.RP_FILE_FOLDER : RestorePointType.RP_IMAGE;
            alImageRestorePoints.Add(new ImageRestorePoint(image, volume));
        }

        /// <summary>Asks for confirmation (when bConfirm) and has the engine restore each point to its drive.</summary>
        public void Restore(VProConnection connection, Form owner, bool bConfirm, ref string sNetUser, ref string sNetPassword)
        {
            foreach (ImageRestorePoint point in alImageRestorePoints)
            {
                if (bConfirm && Alvovio.UI.Forms.AlertDialog.Show(owner, StringTable.Format("MSG_CONFIRM_RESTORE", point),
                        StringTable.GetString("BUTTON_RESTORE_MY_COMPUTER"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    continue;
                connection.Protector.RestoreImage(point.Image, point.Volume != null ? point.Volume.ID : point.Image.VolumeID);
            }
        }
    }

    /// <summary>A drive that holds recovery points: its size, free space and the size of the points on it.</summary>
    public class BackupLocationItem
    {
        public readonly string sDrive;
        public readonly Volume Volume;
        public readonly ulong uSizeOfDrive;
        public readonly ulong uSizeOfFreeSpace;
        public readonly ulong uSizeOfBackups;
        public readonly bool IsDriveCD;
        private readonly IImageLocation m_Location;

        public BackupLocationItem(VProConnection connection, IImageLocation location, Volume volume, bool isDriveCD)
        {
            m_Location = location;
            sDrive = GetDrive(location.Path);
            IsDriveCD = isDriveCD;
            Volume = volume;
            foreach (Volume v in connection.Volumes)
                if (Volume == null && string.Equals(GetDrive(v.MountPoint), sDrive, StringComparison.OrdinalIgnoreCase))
                    Volume = v;
            if (Volume != null)
            {
                uSizeOfDrive = Volume.Size;
                uSizeOfFreeSpace = Volume.FreeSpace;
            }
            foreach (Volume v in connection.Volumes)
                foreach (Image image in (object[])v.get_ImagesEx(eIMAGE_FILTER.eIMAGE_FILTER_ALL))
                    if (image.Location != null && string.Equals(GetDrive(image.Location.Path), sDrive, StringComparison.OrdinalIgnoreCase))
                        uSizeOfBackups += image.Size;
        }

        public IImageLocation Location { get { return m_Location; } }

        /// <summary>"D:" for "D:\Backups"; null for a path without a drive.</summary>
        public static string GetDrive(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Length < 2 || path[1] != ':')
                return null;
            return path.Substring(0, 2).ToUpperInvariant();
        }

        public override string ToString()
        {
            return Volume != null ? VProUtils.GetVolumeDisplayText(Volume) : sDrive;
        }
    }
}

namespace Alvovio.VPro.VProConsole
{
    [Flags]
    public enum eSTATUS_FLAG : long
    {
        eSTATUS_FLAG_NONE = 0,
        /// <summary>The drive the engine keeps its own files on.</summary>
        eSTATUS_FLAG_VOLUME_DEFAULT = 1,
    }

    /// <summary>The status row of one drive on the timeline.</summary>
    public class VolumeStatus
    {
        private readonly Volume m_Volume;

        public VolumeStatus(Volume volume)
        {
            m_Volume = volume;
        }

        public Volume Volume { get { return m_Volume; } }
    }

    /// <summary>The status row of file and folder backups on the timeline.</summary>
    public class FileFolderStatus
    {
        public int GetStatus(Alvovio.VPro.VProUI.VProConnection connection)
        {
            IAlertPolicy policy = null;
            return GetStatus(connection, ref policy);
        }

        /// <summary>4 when some file and folder job exists (no errors), 1 when all are disabled, 2 when there is none.</summary>
        public int GetStatus(Alvovio.VPro.VProUI.VProConnection connection, ref IAlertPolicy policy)
        {
            policy = connection.Protector.get_AlertPolicy(Alvovio.VPro.VProUI.VProUtils.VOL_ID_FILE_FOLDER);
            bool any = false, anyEnabled = false;
            foreach (ImageJob job in connection.Jobs)
                if (job.Type == eIMAGE_TYPE.eIMAGE_TYPE_FILE || job.Type == eIMAGE_TYPE.eIMAGE_TYPE_FOLDER)
                {
                    any = true;
                    anyEnabled |= job.Enabled;
                }
            return anyEnabled ? 4 : any ? 1 : 2;
        }
    }
}
