/*
 * Holds the total item count that PagedResult carries as its Meta footer.
 */
namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public partial class PagedResultFooter
    {
        public int Total { get; set; }
    }
}
