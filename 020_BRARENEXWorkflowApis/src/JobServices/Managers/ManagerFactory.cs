using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Workflow.Apis.JobServices.Managers
{
    /// <summary>
    /// Builds the managers of the long-running jobs.
    /// </summary>
    public class ManagerFactory
    {
        public RbxRestoreManager BuildRbxRestoreManager(int serverId, int roleId, int apiUserId, int tenantId, string backupPath) =>
            new RbxRestoreManager(serverId, roleId, apiUserId, tenantId, backupPath);
    }

    /// <summary>
    /// Rebuilds a server from its backup: Resume hands the restore to the backup (Rbx) transaction
    /// of the site's container, with the values the job was given (KeyValues).
    /// </summary>
    public class RbxRestoreManager
    {
        public RbxRestoreManager(int serverId, int roleId, int apiUserId, int tenantId, string backupPath)
        {
            ServerId = serverId;
            RoleId = roleId;
            ApiUserId = apiUserId;
            TenantId = tenantId;
            BackupPath = backupPath;
        }

        public int ServerId { get; }
        public int RoleId { get; }
        public int ApiUserId { get; }
        public int TenantId { get; }
        public string BackupPath { get; }
        public Dictionary<string, dynamic> KeyValues { get; set; } = new Dictionary<string, dynamic>();

        public void Resume()
        {
            var restore = (IRbxRestoreTransaction)WebApiConfig.Resolver.GetService(typeof(IRbxRestoreTransaction));
            restore.RestoreServer(ServerId, RoleId, TenantId, BackupPath, KeyValues);
        }
    }
}
