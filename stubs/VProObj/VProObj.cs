// Stand-in for the backup engine's object type library (VProObj): the volumes, backup jobs,
// recovery points, locations, alert policies and agent abilities the engine hands out. They are
// plain objects holding what they are given; the engine itself is ProtectorAutoClass (VProAuto).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace VProObj
{
    public enum eIMAGE_TYPE
    {
        eIMAGE_TYPE_DEFAULT = 0,
        eIMAGE_TYPE_FULL = 1,
        eIMAGE_TYPE_BASE = 2,
        eIMAGE_TYPE_BASE_CALC = 3,
        eIMAGE_TYPE_INCREMENTAL = 4,
        eIMAGE_TYPE_CONSOLIDATED = 5,
        eIMAGE_TYPE_FILE = 6,
        eIMAGE_TYPE_FOLDER = 7,
        IMAGE_BACKUPNOW = 8,
        IMAGE_BACKUPNOW_STD = 9,
    }

    public enum eIMAGE_STATE
    {
        eIMAGE_STATE_DEFAULT = 0,
        eIMAGE_STATE_COMPLETE = 1,
        eIMAGE_STATE_INCOMPLETE = 2,
        eIMAGE_STATE_INTERRUPTED = 3,
        eIMAGE_STATE_UNKNOWN = 4,
    }

    public enum eIMAGE_REASON
    {
        eIMAGE_REASON_DEFAULT = 0,
        eIMAGE_REASON_MANUAL = 1,
        eIMAGE_REASON_EVENT = 2,
    }

    public enum eIMAGE_FILTER { eIMAGE_FILTER_ALL = 0 }

    public enum eIMAGE_COMPRESSION { eIMAGE_COMPRESSION_NONE = 0, eIMAGE_COMPRESSION_NORMAL = 1 }

    public enum eIMAGE_ENCRYPTION { eIMAGE_ENCRYPTION_NONE = 0 }

    /// <summary>Drive status; the values follow the status rows of the console (0 protected ... 5 ignored).</summary>
    public enum eSTATE_STATUS
    {
        eSTATE_STATUS_CRITICAL = 0,
        eSTATE_STATUS_WARNING = 1,
        eSTATE_STATUS_SERIOUS = 2,
        eSTATE_STATUS_NORMAL = 3,
        eSTATE_STATUS_NOT_PRESENT = 6,
    }

    public enum ePOLICYLIST_TYPE
    {
        ePOLICYLIST_TYPE_INCLUDE_ALL = 0,
        ePOLICYLIST_TYPE_INCLUDE_ERROR = 1,
        ePOLICYLIST_TYPE_EXCLUDE = 2,
    }

    public interface IImageLocation
    {
        string DisplayName { get; set; }
        string Path { get; set; }
        string Name { get; set; }
        string FileSpec { get; set; }
        string Extension { get; set; }
        void Parse(string location);
    }

    public interface FolderLocation : IImageLocation { }

    public class FolderLocationClass : FolderLocation
    {
        public string DisplayName { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string FileSpec { get; set; }
        public string Extension { get; set; }

        public void Parse(string location)
        {
            Path = DisplayName = location;
            Name = System.IO.Path.GetFileName(location.TrimEnd('\\', '/'));
            FileSpec = location;
            Extension = "";
        }
    }

    public interface IImage4
    {
        DateTime Timestamp { get; set; }
        eIMAGE_TYPE Type { get; set; }
        eIMAGE_STATE State { get; set; }
        eIMAGE_REASON Reason { get; set; }
        string JobID { get; set; }
        string VolumeID { get; set; }
        string DisplayJobName { get; set; }
        string DisplayName { get; }
        string Description { get; set; }
        IImageLocation Location { get; set; }
        eIMAGE_COMPRESSION Compression { get; set; }
        eIMAGE_ENCRYPTION Encryption { get; set; }
        ulong Size { get; set; }
    }

    public interface Image : IImage4 { }

    public class ImageClass : Image
    {
        public DateTime Timestamp { get; set; }
        public eIMAGE_TYPE Type { get; set; }
        public eIMAGE_STATE State { get; set; }
        public eIMAGE_REASON Reason { get; set; }
        public string JobID { get; set; }
        public string VolumeID { get; set; }
        public string DisplayJobName { get; set; }
        public string DisplayName { get { return DisplayJobName; } }
        public string Description { get; set; }
        public IImageLocation Location { get; set; }
        public eIMAGE_COMPRESSION Compression { get; set; }
        public eIMAGE_ENCRYPTION Encryption { get; set; }
        public ulong Size { get; set; }
    }

    public interface IVolume3
    {
        string ID { get; }
        string MountPoint { get; }
        string DisplayName { get; }
        string Label { get; }
        bool Mounted { get; }
        bool Valid { get; }
        bool System { get; }
        long State { get; }
        ulong Size { get; }
        ulong FreeSpace { get; }
        string TrackingJob { get; set; }
        object get_ImagesEx(eIMAGE_FILTER filter);
    }

    public interface Volume : IVolume3 { }

    /// <summary>A drive without a fixed mount point (USB and the like).</summary>
    public interface IExternalVolume : Volume { }

    public class VolumeClass : Volume
    {
        public readonly List<Image> Images = new List<Image>();

        public VolumeClass() { }

        public VolumeClass(string mountPoint, string label, ulong size, ulong freeSpace, bool system)
        {
            MountPoint = mountPoint;
            Label = label;
            Size = size;
            FreeSpace = freeSpace;
            System = system;
            Mounted = Valid = true;
            ID = "Volume{" + mountPoint.TrimEnd('\\', ':') + "}";
        }

        public string ID { get; set; }
        public string MountPoint { get; set; }
        public string Label { get; set; }
        public string DisplayName { get { return string.IsNullOrEmpty(Label) ? MountPoint : Label + " (" + MountPoint + ")"; } }
        public bool Mounted { get; set; }
        public bool Valid { get; set; }
        public bool System { get; set; }
        public long State { get; set; }
        public ulong Size { get; set; }
        public ulong FreeSpace { get; set; }
        public string TrackingJob { get; set; }

        /// <summary>The recovery points of this drive, oldest first.</summary>
        public object get_ImagesEx(eIMAGE_FILTER filter)
        {
            return Images.ToArray();
        }
    }

    public interface IImageJob4
    {
        string ID { get; set; }
        string DisplayName { get; set; }
        string Description { get; set; }
        eIMAGE_TYPE Type { get; set; }
        bool Enabled { get; set; }
        /// <summary>The IDs of the drives the job backs up (a string array).</summary>
        object Volumes { get; set; }
        /// <summary>The schedule of the base (or only) backup, a VProScheduler task or null.</summary>
        object Task { get; set; }
        object IncrementalTask { get; set; }
        string Destination { get; set; }
        bool OffsiteEnabled { get; set; }
        string OffsiteLocation { get; set; }
        DateTime LastRun { get; set; }
        object get_Location(string volumeID);
    }

    [ComImport, Guid("2E9D1E0A-4C57-4B7E-8D0B-6F3F2C9E5A11"), CoClass(typeof(ImageJobClass))]
    public interface ImageJob : IImageJob4 { }

    public class ImageJobClass : ImageJob
    {
        public string ID { get; set; } = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
        public string DisplayName { get; set; } = "";
        public string Description { get; set; } = "";
        public eIMAGE_TYPE Type { get; set; } = eIMAGE_TYPE.eIMAGE_TYPE_FULL;
        public bool Enabled { get; set; } = true;
        public object Volumes { get; set; } = new string[0];
        public object Task { get; set; }
        public object IncrementalTask { get; set; }
        public string Destination { get; set; } = "";
        public bool OffsiteEnabled { get; set; }
        public string OffsiteLocation { get; set; } = "";
        public DateTime LastRun { get; set; }

        /// <summary>Where the recovery points of one drive of this job go: a folder under Destination.</summary>
        public object get_Location(string volumeID)
        {
            FolderLocationClass loc = new FolderLocationClass();
            loc.Parse(Destination);
            return loc;
        }
    }

    /// <summary>How a drive's status is judged: whether it is watched, and after how many days without a backup it warns or errs.</summary>
    public interface IAlertPolicy
    {
        string VolumeID { get; set; }
        ePOLICYLIST_TYPE PolicyType { get; set; }
        int WarningDays { get; set; }
        int ErrorDays { get; set; }
    }

    public class AlertPolicyClass : IAlertPolicy
    {
        public string VolumeID { get; set; }
        public ePOLICYLIST_TYPE PolicyType { get; set; }
        public int WarningDays { get; set; } = 3;
        public int ErrorDays { get; set; } = 7;
    }

    public interface IAgentAbilities3
    {
        bool VolumeCopy { get; }
        bool Scheduling { get; }
        bool OffsiteCopy { get; }
        bool FileFolderBackup { get; }
    }

    public class AgentAbilitiesClass : IAgentAbilities3
    {
        public bool VolumeCopy { get; set; }
        public bool Scheduling { get; set; } = true;
        public bool OffsiteCopy { get; set; } = true;
        public bool FileFolderBackup { get; set; } = true;
    }
}
