// Stand-in for the control panel's backend (see InMemoryBackend.cs): the drives and shares the
// file storage actions reach. Server 0 is this machine; the drives of other servers are the ones
// their records hold. Share and FTP checks connect for real from this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using BRARENEX.Workflow.Apis.Models.Ftp;
using BRARENEX.Workflow.Apis.Models.IO;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend : IIOTransaction
    {
        /// <summary>Backup drafts and reports (their names) the backup actions keep.</summary>
        public List<string> BackupDrafts { get; } = new List<string>();
        public List<string> BackupReports { get; } = new List<string>();

        public string GetDriveServer(int serverId) => serverId == 0 ? Environment.MachineName : Servers.Find(serverId)?.SystemName ?? $"server {serverId}";

        public List<DriveStatusDto> GetSystemDrivesStatus(string searchByLabel, string driveName, int serverId)
        {
            var drives = serverId == 0
                ? DriveInfo.GetDrives().Select(d => new DriveStatusDto
                {
                    Name = d.Name,
                    IsReady = d.IsReady,
                    Label = d.IsReady ? d.VolumeLabel : null,
                    TotalSizeBytes = d.IsReady ? d.TotalSize : 0,
                    FreeSpaceBytes = d.IsReady ? d.AvailableFreeSpace : 0
                }).ToList()
                : Servers.Find(serverId)?.Drives.ToList() ?? new List<DriveStatusDto>();
            return drives.Where(d => Contains(d.Label, searchByLabel)
                                     && (string.IsNullOrEmpty(driveName) || d.Name == driveName)).ToList();
        }

        public string GetDriveServerForUncTest(int serverId, VirtualizationServerRole roleId) => $"{GetDriveServer(serverId)} ({roleId})";

        /// <summary>Whether the share can be reached from this machine.</summary>
        public bool CheckUncConnectivity(UncConnectivityInputDto input) => !string.IsNullOrEmpty(input.UncPath) && Directory.Exists(input.UncPath);

        /// <summary>Whether the FTP server answers on its port.</summary>
        public bool CheckFtpConnectivity(FtpConnectivityDto input)
        {
            using (var client = new TcpClient())
            {
                try
                {
                    return client.ConnectAsync(input.Host, input.Port).Wait(TimeSpan.FromSeconds(5)) && client.Connected;
                }
                catch (AggregateException)
                {
                    return false;
                }
            }
        }

        public int GetBackupDraftCount() => BackupDrafts.Count;

        public int GetBackupReportCount() => BackupReports.Count;
    }
}
