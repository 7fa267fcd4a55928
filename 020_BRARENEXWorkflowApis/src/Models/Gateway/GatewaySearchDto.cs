namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    public partial class GatewaySearchDto
    {
        public object UserId { get; set; }
    }
}
