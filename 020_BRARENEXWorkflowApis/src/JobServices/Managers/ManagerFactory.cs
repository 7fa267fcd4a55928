namespace BRARENEX.Workflow.Apis.JobServices.Managers
{
    public partial class ManagerFactory
    {
        public BRARENEX.Workflow.Apis.Models.Results.BuildRbxRestoreManagerResult BuildRbxRestoreManager(int serverId, object roleId, object apiUserId, object arg3, object backupPath) { throw new System.NotImplementedException(); }
    }
}
