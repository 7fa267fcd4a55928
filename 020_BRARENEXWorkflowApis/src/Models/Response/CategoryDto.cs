/*
 * Describes a category by its id, a required display name and an optional description.
 */
namespace BRARENEX.Workflow.Apis.Models.Response
{
    public partial class CategoryDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
        public string Description { get; set; }
    }
}
