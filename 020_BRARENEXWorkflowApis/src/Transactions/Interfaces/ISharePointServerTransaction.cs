using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.SharePointServer;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// A SharePoint farm: reached with connection settings, or as the servers of a server role.
    /// </summary>
    public partial interface ISharePointServerTransaction
    {
        void CheckConnection(SharePointSettingsDto settings);
        List<SPWebApplicationDto> GetWebApplications(SharePointSettingsDto settings);
        List<SPWebApplicationDto> GetWebApplications(int serverRoleId);
        List<string> GetLocales(int serverRoleId);
        List<SharePointWebTemplateDto> GetWebTemplates(int serverRoleId, string localeId);
    }
}
