/*
 * Selects the gateways of one user, given by that user's id.
 */
namespace BRARENEX.Workflow.Apis.Models.Users
{
    public partial class UserGatewaySearchDto
    {
        public int UserId { get; set; }
    }
}
