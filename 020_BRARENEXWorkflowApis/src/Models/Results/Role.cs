/*
 * Role reference that carries only its id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Role
    {
        public int Id { get; set; }
    }
}
