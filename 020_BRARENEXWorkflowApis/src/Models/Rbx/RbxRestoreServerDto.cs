/*
 * Requests a restore by giving a role id and the backup path to restore from.
 */
namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxRestoreServerDto
    {
        public int RoleId { get; set; }
        public string BackupPath { get; set; }
    }
}
