/*
 * Cloud OS template reference that carries only its id.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CloudOsTemplate
    {
        public int Id { get; set; }
    }
}
