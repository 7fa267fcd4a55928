using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Ftp;
using BRARENEX.Workflow.Apis.Models.IO;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IIOTransaction
    {
        /// <summary>Names the server whose drives are read (for the log).</summary>
        string GetDriveServer(int serverId);
        /// <summary>The drives of the server (0: this machine), those whose label contains the text when one is given.</summary>
        List<DriveStatusDto> GetSystemDrivesStatus(string searchByLabel, string driveName, int serverId);
        /// <summary>Names the server (in the role given) a share connection is tested from (for the log).</summary>
        string GetDriveServerForUncTest(int serverId, VirtualizationServerRole roleId);
        bool CheckUncConnectivity(UncConnectivityInputDto input);
        bool CheckFtpConnectivity(FtpConnectivityDto input);
        int GetBackupDraftCount();
        int GetBackupReportCount();
    }
}
