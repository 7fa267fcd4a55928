/*
 * Role lookup result that holds a server_types object under the same name.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class RoleByIdResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.server_types server_types { get; set; }
    }
}
