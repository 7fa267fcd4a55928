/*
 * Holds a page of Skype users, with the paging fields and total count from PagingDto; Users starts
 * null.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeBulkUsersListDto : BRARENEX.Workflow.Apis.Models.SharePoint.PagingDto
    {
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto> Users { get; set; }
    }
}
