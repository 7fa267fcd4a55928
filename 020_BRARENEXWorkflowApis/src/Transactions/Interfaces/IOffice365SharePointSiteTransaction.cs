namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOffice365SharePointSiteTransaction
    {
        /// <summary>The SharePoint Online site templates of the organization in the locale asked for.</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SharePointServer.SharePointWebTemplateDto> GetOffice365WebTemplates(BRARENEX.DAL.Models.SharePointGetWebTemplateDto webTemplateDto, int apiUserProfileId);
    }
}
