/*
 * Carries only the numeric id of a server type.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class server_types
    {
        public int Id { get; set; }
    }
}
