/*
 * A custom menu entry with a required display name, a Uri, a sort order and a nullable ParentId.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomMenu
{
    public partial class CustomMenuDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
        public string Uri { get; set; }
        public int? ParentId { get; set; }
        public int SortOrder { get; set; }
    }
}
