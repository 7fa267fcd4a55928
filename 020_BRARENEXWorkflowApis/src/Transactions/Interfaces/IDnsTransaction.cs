/*
 * Declares one call that lists DNS zones for a conditional API user.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDnsTransaction
    {
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.MailDomain.DnsZoneDto> ListAllZones(int conditionalApiUserId);
    }
}
