/*
 * A Skype user search: text to match, plus the paging fields of PagingDto.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserSearchDto : BRARENEX.Workflow.Apis.Models.SharePoint.PagingDto
    {
        public string Search { get; set; }
    }
}
