/*
 * Filters a file and folder search by server id and label.
 */
namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    public partial class FileFolderSearchDto
    {
        public int ServerId { get; set; }
        public string SearchByLabel { get; set; }
    }
}
