/*
 * Region reference that holds only its display name.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Region
    {
        public string DisplayName { get; set; }
    }
}
