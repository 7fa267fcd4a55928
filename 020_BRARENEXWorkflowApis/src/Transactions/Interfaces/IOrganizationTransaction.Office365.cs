using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// The Office 365 organizations of a user (all of them for an administrator, whose profile id is
    /// 0), and the public folder mailboxes an organization's Exchange Online has.
    /// </summary>
    public partial interface IOrganizationTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.Organization.O365OrganizationDto> GetAllO365Organizations(BRARENEX.Workflow.Apis.Models.Organization.O365OrganizationSearchDto orgSearch, int apiUserProfileId);
        List<BRARENEX.Workflow.Apis.Models.Exchange.ExchangePfMailboxDto> GetPfMailboxes(int organizationId, int apiUserProfileId);
    }
}
