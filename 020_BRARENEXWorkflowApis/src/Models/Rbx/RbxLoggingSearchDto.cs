/*
 * Holds the free-text string used to search Rbx log entries.
 */
namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxLoggingSearchDto
    {
        public string SearchString { get; set; }
    }
}
