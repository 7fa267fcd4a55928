namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class DefaultExchangeServerRoleConfigResult
    {
        public object ServerRoleName { get; set; }
        public object ServerId { get; set; }
    }
}
