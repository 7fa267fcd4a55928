// Stand-in for the backup engine's automation server (VProAuto.ProtectorAuto). There is no COM and
// no engine service here: the engine of the local computer lives in this process, keeps in memory
// the drives it is given (VProEngine.ini beside this assembly), the backup jobs, recovery points,
// alert policies and events the console hands it, and raises JobsChanged/VolumesChanged when they
// change. A job runs one at a time on a thread of its own, reading 5 GB of a drive's used space a
// second, and its end is raised on the thread that started it, as a COM event comes back to the
// caller's apartment. Connecting to any other computer fails as an unreachable service does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using VProObj;
using VProScheduler;

namespace VProAuto
{
    public enum eIMAGE_FILTER { eIMAGE_FILTER_ALL = 0 }

    public delegate void _IProtectorAutoEvents_ChangedEventHandler();

    public interface IProtectorAuto
    {
        void Connect(string computerName);
        string ComputerName { get; }
        string Version { get; }
        object Volumes { get; }
        object ImageJobs { get; }
        object get_ImageJob(string id);
        object Abilities { get; }
        int ThreatConLevel { get; set; }
        /// <summary>The ThreatCon level from which the engine backs up by itself (0: never).</summary>
        int ThreatConTriggerLevel { get; set; }
        /// <summary>What the engine did, newest last.</summary>
        object Events { get; }
        void AddImageJob(ImageJob job);
        void UpdateImageJob(ImageJob job);
        void DeleteImageJob(string id);
        void EnableImageJob(string id);
        void DisableImageJob(string id);
        /// <summary>
        /// Starts the job: when it ends, one recovery point per drive (file jobs: one file history
        /// entry) of the given type, or of the job's own kind for eIMAGE_TYPE_DEFAULT.
        /// </summary>
        void DoImageJob(string id, eIMAGE_TYPE type);
        /// <summary>The job the engine is running, null when none.</summary>
        string RunningJobID { get; }
        /// <summary>How far the running job is, in percent.</summary>
        int RunningJobProgress { get; }
        void DeleteImage(IImage4 image);
        void RestoreImage(IImage4 image, string target);
        void RestoreFiles(FileFolderHistory history, string targetFolder);
        void MountImage(IImage4 image, string driveLetter);
        void CopyImage(IImage4 image, string destination);
        void ConvertImage(IImage4 image, string folder);
        void CopyVolume(string sourceMountPoint, string targetMountPoint);
        /// <summary>Drops a drive that is no longer attached, with its recovery point records.</summary>
        void ForgetVolume(string volumeID);
        IAlertPolicy get_AlertPolicy(string volumeID);
        void SetAlertPolicy(IAlertPolicy policy);
        event _IProtectorAutoEvents_ChangedEventHandler JobsChanged;
        event _IProtectorAutoEvents_ChangedEventHandler VolumesChanged;
    }

    public interface IProtectorAuto4 : IProtectorAuto
    {
        object get_ffbHistoryEx(eIMAGE_FILTER filter, bool all);
    }

    [ComImport, Guid("7C6B4E52-0D1A-4F0B-9E52-3A8F4B1C2D30"), CoClass(typeof(ProtectorAutoClass))]
    public interface ProtectorAuto : IProtectorAuto4 { }

    public interface FileFolderHistory
    {
        DateTime ModDate { get; }
        eIMAGE_TYPE Type { get; }
        eIMAGE_STATE State { get; }
        eIMAGE_REASON ImageReason { get; }
        string ImageJobID { get; }
        string Source { get; }
        string Destination { get; }
        string DisplayName { get; }
        string HistoryFile { get; }
    }

    public class FileFolderHistoryClass : FileFolderHistory
    {
        public DateTime ModDate { get; set; }
        public eIMAGE_TYPE Type { get; set; }
        public eIMAGE_STATE State { get; set; }
        public eIMAGE_REASON ImageReason { get; set; }
        public string ImageJobID { get; set; }
        public string Source { get; set; }
        public string Destination { get; set; }
        public string DisplayName { get; set; }
        public string HistoryFile { get; set; }
    }

    public class ProtectorAutoClass : ProtectorAuto
    {
        private static readonly Dictionary<string, Engine> engines = new Dictionary<string, Engine>(StringComparer.OrdinalIgnoreCase);
        private Engine engine;

        /// <summary>The state of one computer's engine, shared by every connection to it.</summary>
        private class Engine
        {
            public readonly List<VolumeClass> Volumes = new List<VolumeClass>();
            public readonly List<ImageJob> Jobs = new List<ImageJob>();
            public readonly List<FileFolderHistory> FileHistory = new List<FileFolderHistory>();
            public readonly Dictionary<string, IAlertPolicy> Policies = new Dictionary<string, IAlertPolicy>();
            public readonly List<string> Events = new List<string>();
            public int ThreatConLevel;
            public int ThreatConTriggerLevel;
            public string RunningJobID;
            public int RunningJobProgress;
            public _IProtectorAutoEvents_ChangedEventHandler JobsChanged;
            public _IProtectorAutoEvents_ChangedEventHandler VolumesChanged;
        }

        public void Connect(string computerName)
        {
            if (!string.Equals(computerName, Environment.MachineName, StringComparison.OrdinalIgnoreCase)
                && computerName != "localhost" && computerName != ".")
                throw new COMException("The RPC server is unavailable.", unchecked((int)0x800706BA));
            lock (engines)
            {
                if (!engines.TryGetValue(Environment.MachineName, out engine))
                {
                    engine = new Engine();
                    LoadVolumes(engine);
                    engines.Add(Environment.MachineName, engine);
                }
            }
            ComputerName = Environment.MachineName;
        }

        private static void LoadVolumes(Engine e)
        {
            string ini = Path.Combine(Path.GetDirectoryName(typeof(ProtectorAutoClass).Assembly.Location), "VProEngine.ini");
            if (!File.Exists(ini))
                return;
            foreach (string line in File.ReadAllLines(ini))
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                string[] f = line.Split('|');
                const ulong GB = 1UL << 30;
                string flags = f.Length > 4 ? f[4] : "";
                VolumeClass v = new VolumeClass(f[0].Trim(), f[1].Trim(),
                    ulong.Parse(f[2], CultureInfo.InvariantCulture) * GB, ulong.Parse(f[3], CultureInfo.InvariantCulture) * GB, flags.Contains("system"));
                v.Mounted = !flags.Contains("offline");
                e.Volumes.Add(v);
            }
        }

        private Engine E
        {
            get
            {
                if (engine == null)
                    throw new COMException("Not connected.", unchecked((int)0x800401FD));
                return engine;
            }
        }

        public string ComputerName { get; private set; }
        public string Version { get { return "9.0.0"; } }
        public object Volumes { get { return E.Volumes.Cast<Volume>().ToArray(); } }
        public object ImageJobs { get { return E.Jobs.ToArray(); } }
        public object Abilities { get { return new AgentAbilitiesClass(); } }
        public object Events { get { return E.Events.ToArray(); } }
        public int ThreatConLevel { get { return E.ThreatConLevel; } set { E.ThreatConLevel = value; } }
        public int ThreatConTriggerLevel { get { return E.ThreatConTriggerLevel; } set { E.ThreatConTriggerLevel = value; } }
        public string RunningJobID { get { return E.RunningJobID; } }
        public int RunningJobProgress { get { return E.RunningJobProgress; } }

        public object get_ImageJob(string id)
        {
            ImageJob job = E.Jobs.FirstOrDefault(j => j.ID == id);
            if (job == null)
                throw new COMException("The backup job does not exist.", unchecked((int)0x80070490));
            return job;
        }

        private void Log(string text)
        {
            E.Events.Add(DateTime.Now.ToString("G", CultureInfo.CurrentCulture) + "  " + text);
        }

        private void RaiseJobsChanged()
        {
            if (E.JobsChanged != null)
                E.JobsChanged();
        }

        public void AddImageJob(ImageJob job)
        {
            E.Jobs.Add(job);
            Log("Backup job '" + job.DisplayName + "' defined.");
            RaiseJobsChanged();
        }

        public void UpdateImageJob(ImageJob job)
        {
            int i = E.Jobs.FindIndex(j => j.ID == job.ID);
            if (i < 0)
                throw new COMException("The backup job does not exist.", unchecked((int)0x80070490));
            E.Jobs[i] = job;
            Log("Backup job '" + job.DisplayName + "' changed.");
            RaiseJobsChanged();
        }

        public void DeleteImageJob(string id)
        {
            ImageJob job = (ImageJob)get_ImageJob(id);
            E.Jobs.Remove(job);
            foreach (VolumeClass v in E.Volumes.Where(v => v.TrackingJob == id))
                v.TrackingJob = null;
            Log("Backup job '" + job.DisplayName + "' removed.");
            RaiseJobsChanged();
        }

        public void EnableImageJob(string id) { SetEnabled(id, true); }
        public void DisableImageJob(string id) { SetEnabled(id, false); }

        private void SetEnabled(string id, bool enabled)
        {
            ImageJob job = (ImageJob)get_ImageJob(id);
            job.Enabled = enabled;
            foreach (object task in new[] { job.Task, job.IncrementalTask })
                if (task is IPQTask2)
                    ((IPQTask2)task).Enabled = enabled;
            Log("Backup job '" + job.DisplayName + "' " + (enabled ? "enabled." : "disabled."));
            RaiseJobsChanged();
        }

        public void DoImageJob(string id, eIMAGE_TYPE requested)
        {
            ImageJob job = (ImageJob)get_ImageJob(id);
            if (!job.Enabled)
                throw new COMException("The backup job is disabled.", unchecked((int)0x80070015));
            Engine e = E;
            lock (e)
            {
                if (e.RunningJobID != null)
                    throw new COMException("A backup job is running.", unchecked((int)0x800700AA));
                e.RunningJobID = job.ID;
                e.RunningJobProgress = 0;
            }
            DateTime now = DateTime.UtcNow;
            const double BytesPerSecond = 5.0 * (1UL << 30);
            double seconds = e.Volumes.Where(v => ((string[])job.Volumes).Contains(v.ID)).Sum(v => (double)(v.Size - v.FreeSpace)) / BytesPerSecond;
            SynchronizationContext caller = SynchronizationContext.Current;
            Thread run = new Thread(delegate()
            {
                for (double done; (done = (DateTime.UtcNow - now).TotalSeconds) < seconds; Thread.Sleep(100))
                    e.RunningJobProgress = (int)(done * 100 / seconds);
                if (caller != null)
                    caller.Send(delegate { EndImageJob(job, requested, now); }, null);
                else
                    EndImageJob(job, requested, now);
            });
            run.IsBackground = true;
            run.Start();
        }

        private void EndImageJob(ImageJob job, eIMAGE_TYPE requested, DateTime now)
        {
            if (job.Type == eIMAGE_TYPE.eIMAGE_TYPE_FILE || job.Type == eIMAGE_TYPE.eIMAGE_TYPE_FOLDER)
            {
                E.FileHistory.Add(new FileFolderHistoryClass
                {
                    ModDate = now, Type = job.Type, State = eIMAGE_STATE.eIMAGE_STATE_COMPLETE,
                    ImageReason = eIMAGE_REASON.eIMAGE_REASON_MANUAL, ImageJobID = job.ID, Source = string.Join(";", (string[])job.Volumes),
                    Destination = job.Destination, DisplayName = job.DisplayName, HistoryFile = Path.Combine(job.Destination, job.ID + ".history")
                });
            }
            else
            {
                foreach (string volumeID in (string[])job.Volumes)
                {
                    VolumeClass v = E.Volumes.FirstOrDefault(x => x.ID == volumeID);
                    if (v == null)
                        continue;
                    bool first = !v.Images.Any(i => i.JobID == job.ID);
                    eIMAGE_TYPE type = requested != eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT ? (first && requested == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL ? eIMAGE_TYPE.eIMAGE_TYPE_BASE : requested)
                        : job.Type == eIMAGE_TYPE.eIMAGE_TYPE_FULL || job.Type == eIMAGE_TYPE.IMAGE_BACKUPNOW || job.Type == eIMAGE_TYPE.IMAGE_BACKUPNOW_STD
                        ? eIMAGE_TYPE.eIMAGE_TYPE_FULL : first ? eIMAGE_TYPE.eIMAGE_TYPE_BASE : eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL;
                    ulong used = v.Size - v.FreeSpace;
                    v.Images.Add(new ImageClass
                    {
                        Timestamp = now, Type = type, State = eIMAGE_STATE.eIMAGE_STATE_COMPLETE, Reason = eIMAGE_REASON.eIMAGE_REASON_MANUAL,
                        JobID = job.ID, VolumeID = v.ID, DisplayJobName = job.DisplayName, Description = job.Description,
                        Location = (IImageLocation)job.get_Location(v.ID), Compression = eIMAGE_COMPRESSION.eIMAGE_COMPRESSION_NORMAL,
                        Size = type == eIMAGE_TYPE.eIMAGE_TYPE_INCREMENTAL ? used / 20 : used / 2,
                    });
                }
            }
            job.LastRun = now.ToLocalTime();
            E.RunningJobID = null;
            Log("Backup job '" + job.DisplayName + "' ran.");
            RaiseJobsChanged();
        }

        public void DeleteImage(IImage4 image)
        {
            foreach (VolumeClass v in E.Volumes)
                v.Images.Remove((Image)image);
            Log("Recovery point of " + image.Timestamp.ToLocalTime() + " deleted.");
            RaiseJobsChanged();
        }

        public void RestoreImage(IImage4 image, string target)
        {
            Log("Restore of the recovery point of " + image.Timestamp.ToLocalTime() + " to " + target + " requested.");
        }

        public void RestoreFiles(FileFolderHistory history, string targetFolder)
        {
            Log("Restore of the files backed up " + history.ModDate.ToLocalTime() + " to " + targetFolder + " requested.");
        }

        /// <summary>Keeps a copy of the recovery point at the destination, beside the original.</summary>
        public void CopyImage(IImage4 image, string destination)
        {
            VolumeClass v = E.Volumes.First(x => x.Images.Contains((Image)image));
            FolderLocationClass location = new FolderLocationClass();
            location.Parse(destination);
            v.Images.Add(new ImageClass
            {
                Timestamp = image.Timestamp, Type = image.Type, State = image.State, Reason = image.Reason, JobID = image.JobID,
                VolumeID = image.VolumeID, DisplayJobName = image.DisplayJobName, Description = image.Description,
                Location = location, Compression = image.Compression, Size = image.Size,
            });
            Log("Recovery point of " + image.Timestamp.ToLocalTime() + " copied to " + destination + ".");
            RaiseJobsChanged();
        }

        public void ConvertImage(IImage4 image, string folder)
        {
            Log("Conversion of the recovery point of " + image.Timestamp.ToLocalTime() + " to a virtual disk in " + folder + " requested.");
        }

        public void CopyVolume(string sourceMountPoint, string targetMountPoint)
        {
            Log("Copy of drive " + sourceMountPoint + " to " + targetMountPoint + " requested.");
        }

        public void MountImage(IImage4 image, string driveLetter)
        {
            Log("Recovery point of " + image.Timestamp.ToLocalTime() + " mounted as " + driveLetter + ".");
        }

        public void ForgetVolume(string volumeID)
        {
            VolumeClass v = E.Volumes.First(x => x.ID == volumeID);
            if (v.Mounted)
                throw new COMException("The drive is attached.", unchecked((int)0x80070020));
            E.Volumes.Remove(v);
            Log("Drive " + v.DisplayName + " forgotten.");
            if (E.VolumesChanged != null)
                E.VolumesChanged();
        }

        public IAlertPolicy get_AlertPolicy(string volumeID)
        {
            IAlertPolicy policy;
            if (!E.Policies.TryGetValue(volumeID, out policy))
                policy = new AlertPolicyClass { VolumeID = volumeID };
            return policy;
        }

        public void SetAlertPolicy(IAlertPolicy policy)
        {
            E.Policies[policy.VolumeID] = policy;
            Log("Status reporting of " + policy.VolumeID + " changed.");
            if (E.VolumesChanged != null)
                E.VolumesChanged();
        }

        public object get_ffbHistoryEx(eIMAGE_FILTER filter, bool all)
        {
            return E.FileHistory.ToArray();
        }

        public event _IProtectorAutoEvents_ChangedEventHandler JobsChanged
        {
            add { E.JobsChanged += value; }
            remove { E.JobsChanged -= value; }
        }

        public event _IProtectorAutoEvents_ChangedEventHandler VolumesChanged
        {
            add { E.VolumesChanged += value; }
            remove { E.VolumesChanged -= value; }
        }
    }
}
