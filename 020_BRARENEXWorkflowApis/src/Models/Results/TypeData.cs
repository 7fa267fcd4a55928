/*
 * Type data with an id, a display name and a system name.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class TypeData
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string SystemName { get; set; }
    }
}
