using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using VProAuto;
using VProObj;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// The console's connection to the backup engine of one computer: the automation object, the
    /// drives and backup jobs it reports, and the change notifications it raises.
    /// </summary>
    public class VProConnection
    {
        private readonly IProtectorAuto m_Protector;
        private readonly string m_ComputerName;
        private bool m_bConnected;

        public event EventHandler JobsChanged;
        public event EventHandler VolumesChanged;

        public VProConnection(IProtectorAuto protector, string computerName)
        {
            m_Protector = protector;
            m_ComputerName = computerName;
            m_bConnected = protector != null;
            if (protector != null)
            {
                protector.JobsChanged += delegate { if (JobsChanged != null) JobsChanged(this, EventArgs.Empty); };
                protector.VolumesChanged += delegate { if (VolumesChanged != null) VolumesChanged(this, EventArgs.Empty); };
            }
        }

        /// <summary>Connects to the engine of a computer; throws when its service cannot be reached.</summary>
        public static VProConnection Connect(string computerName)
        {
            IProtectorAuto protector = new ProtectorAutoClass();
            protector.Connect(computerName);
            return new VProConnection(protector, computerName);
        }

        public IProtectorAuto Protector { get { return m_Protector; } }
        public string ComputerName { get { return m_ComputerName; } }
        public bool IsConnected { get { return m_bConnected; } }

        public bool IsLocalComputer
        {
            get { return string.Equals(m_ComputerName, SystemInformation.ComputerName, StringComparison.OrdinalIgnoreCase); }
        }

        public string AgentVersion { get { return m_Protector.Version; } }

        public Volume[] Volumes
        {
            get { return (Volume[])m_Protector.Volumes; }
        }

        public ImageJob[] Jobs
        {
            get { return Array.ConvertAll((object[])m_Protector.ImageJobs, o => (ImageJob)o); }
        }

        public Volume GetVolume(string volumeID)
        {
            foreach (Volume v in Volumes)
                if (v.ID == volumeID)
                    return v;
            return null;
        }

        /// <summary>Asks the engine for its drives; a failure marks the connection as lost.</summary>
        public void ValidateConnection()
        {
            try
            {
                object volumes = m_Protector.Volumes;
                m_bConnected = true;
            }
            catch (Exception ex)
            {
                ProtectorUtils.OutputDebugInfo(ex, "VProConnection.ValidateConnection");
                m_bConnected = false;
            }
        }

        /// <summary>The recovery points of all drives, newest first.</summary>
        public List<ImageRestorePoint> RecoveryPoints
        {
            get
            {
                List<ImageRestorePoint> points = new List<ImageRestorePoint>();
                foreach (Volume v in Volumes)
                    foreach (Image image in (object[])v.get_ImagesEx(VProObj.eIMAGE_FILTER.eIMAGE_FILTER_ALL))
                        points.Add(new ImageRestorePoint(image, v));
                points.Sort((a, b) => b.Image.Timestamp.CompareTo(a.Image.Timestamp));
                return points;
            }
        }

        /// <summary>The drives that hold recovery points of some job, each once.</summary>
        public ArrayList BackupLocationItems
        {
            get
            {
                ArrayList items = new ArrayList();
                Hashtable seen = new Hashtable(StringComparer.OrdinalIgnoreCase);
                foreach (ImageJob job in Jobs)
                {
                    string drive = BackupLocationItem.GetDrive(job.Destination);
                    if (drive == null || seen.Contains(drive))
                        continue;
                    IImageLocation location = (IImageLocation)job.get_Location(null);
                    BackupLocationItem item = new BackupLocationItem(this, location, null, false);
                    seen.Add(drive, item);
                    items.Add(item);
                }
                return items;
            }
        }
    }
}

namespace Alvovio.Win32
{
    // The console's Win32 helpers live in a library outside the code base; PaneReconnect names the
    // namespace and takes nothing from it.
    internal static class NamespaceMarker
    {
    }
}
