/*
 * Gives an Exchange server role's name together with its server id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class DefaultExchangeServerRoleConfigResult
    {
        public string ServerRoleName { get; set; }
        public int ServerId { get; set; }
    }
}
