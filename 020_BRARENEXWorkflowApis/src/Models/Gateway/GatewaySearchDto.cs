/*
 * Filters the gateway list by the id of one user.
 */
namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    public partial class GatewaySearchDto
    {
        public int UserId { get; set; }
    }
}
