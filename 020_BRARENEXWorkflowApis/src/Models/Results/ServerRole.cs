/*
 * Server role that holds only its display name.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ServerRole
    {
        public string DisplayName { get; set; }
    }
}
