/*
 * Declares server-side Exchange configuration by server role id: mailbox databases, public folder
 * mailboxes, ActiveSync policies and Outlook Anywhere, plus one organization sync lookup. The
 * ExecCmd members return a bool, while reads return lists or result objects.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExgConfTransaction
    {
        /// <summary>
        /// Reads databases by search DTO, server role id and a further int id. Assignment goes
        /// through the next member, which takes a user id instead of a role and returns an int.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.AllExchangeMailboxDatabasesResult GetAllExchangeMailboxDatabases(BRARENEX.Workflow.Apis.Results.ExgMailboxDatabaseSearchDto searchDto, int serverRoleId, int id);
        int UpdateExchangeMailboxDatabaseDetail(int userId, BRARENEX.Workflow.Apis.Results.AssignExgMailboxDatabasesDto input);
        bool ExecuteCmdExgAddMailboxDatabase(int serverRoleId, BRARENEX.Workflow.Apis.Results.ExgAddMailboxDatabaseDto mailboxDto);
        bool ExecCmdUpdateMailboxDatabase(int serverRoleId, BRARENEX.Workflow.Apis.Results.ExgUpdateMailboxDatabaseDto pfMailboxDto);
        bool ExecCmdDeleteMailboxDatabase(int serverRoleId, string mailboxDatabaseName);
        List<BRARENEX.Workflow.Apis.Models.Exchange.ExchangePfMailboxDto> GetExgPfMailBoxes(int serverRoleId, int id);
        bool ExecCmdAddPfMailbox(int serverRoleId, BRARENEX.Workflow.Apis.Models.Exchange.ExchangePfMailboxDto pfMailboxDto);
        /// <summary>
        /// The permission level goes in the parameter named editor. This member returns nothing,
        /// unlike the ExecCmd members around it.
        /// </summary>
        void ExecCmdForPermissionOnFolder(int serverRoleId, string pfMailboxName, string pfParentFolder, BRARENEX.Workflow.Apis.Results.PermissionLevelType editor);
        /// <summary>
        /// DeletePfMailbox is void, while ExecCmdDeletePfMailbox takes the same arguments and
        /// returns a bool.
        /// </summary>
        void DeletePfMailbox(int serverRoleId, string pfMailboxName);
        bool ExecCmdUpdatePfMailbox(int serverRoleId, BRARENEX.Workflow.Apis.Models.Exchange.UpdateExchangePfMailboxDto pfMailboxDto);
        bool ExecCmdDeletePfMailbox(int serverRoleId, string pfMailboxName);
        bool ExecCmdAssignPfMailbox(int serverRoleId, BRARENEX.Workflow.Apis.Models.Exchange.AssignExchangePfMailboxDto pfMailboxDto);
        List<BRARENEX.Workflow.Apis.Results.ActiveSyncPolicyDto> GetActiveSyncPolicies(int serverRoleId);
        /// <summary>
        /// Adding and updating a policy take the same ActiveSyncPolicyDto; default, delete and
        /// detail name the policy by a string.
        /// </summary>
        bool ExecCmdAddActiveSyncPolicy(int serverRoleId, BRARENEX.Workflow.Apis.Results.ActiveSyncPolicyDto policyDto);
        bool ExecCmdUpdateActiveSyncPolicy(int serverRoleId, BRARENEX.Workflow.Apis.Results.ActiveSyncPolicyDto policyDto);
        bool ExecCmdDefaultActiveSyncPolicy(int serverRoleId, string name);
        bool ExecCmdDeleteActiveSyncPolicy(int serverRoleId, string policyName);
        BRARENEX.Workflow.Apis.Models.Results.ActiveSyncPolicyDetailResult GetActiveSyncPolicyDetail(int serverRoleId, string policyName);
        BRARENEX.Workflow.Apis.Models.Results.ExgOutlookAnywhereServersResult GetExgOutlookAnywhereServers(int serverRoleId, string casServer);
        bool ExecCmdConfigureOutlookAnywhere(int serverRoleId, BRARENEX.Workflow.Apis.Results.OutlookAnywhrDto outlookAnywhr);
        /// <summary>
        /// The only member keyed by organization id rather than server role.
        /// </summary>
        BRARENEX.Workflow.Apis.Results.OrganizationSyncDetailDto GetOrganizationSyncDetails(int organizationId);
    }
}
