namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxRestoreServerDto
    {
        public object RoleId { get; set; }
        public object BackupPath { get; set; }
    }
}
