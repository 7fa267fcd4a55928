/*
 * Customer reference that carries only its parent id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Customer
    {
        public int ParentId { get; set; }
    }
}
