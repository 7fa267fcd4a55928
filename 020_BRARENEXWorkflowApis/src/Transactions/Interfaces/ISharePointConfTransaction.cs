namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The caller's SharePoint web applications and sites, and its assignment to them.
    /// </summary>
    public partial interface ISharePointConfTransaction
    {
        BRARENEX.Workflow.Apis.Models.SharePointServer.SharePointUserWebApplicationListDto GetUserSPWebApplications(BRARENEX.Workflow.Apis.Models.SharePointServer.SharePointUserWebApplicationSearchDto webAppSearch);
        BRARENEX.Workflow.Apis.Models.Shared.StatusDto AssignSPWebApp2User(BRARENEX.Workflow.Apis.Models.SharePointServer.AssignSharePointWebApplicationDto assignWebAppDto);
    }
}
