/*
 * Server record reduced to its owner's id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ApiServer
    {
        public int OwnerId { get; set; }
    }
}
