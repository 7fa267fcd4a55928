namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeBulkUsersListDto : BRARENEX.Workflow.Apis.Models.SharePoint.PagingDto
    {
    }
}
