/*
 * Declares organization lookups, capacity checks, validation, saving and deleting, and the sync
 * status updates for Exchange organizations. Two of the members return bare objects,
 * GetOrganization and GetActiveSyncPolicies, so their shape is fixed only by the implementation.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOrganizationTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.OrganizationByIdResult GetOrganizationById(int apiUserId, int arg1);
        bool IsOrganizationExchangeProvisioned(int organizationId);
        bool AreMoreUsersAllowed(int organizationId);
        bool AreMailboxesAllowedForAccountUsage(int organizationId, int exchangePolicyId, int arg2);
        /// <summary>
        /// Returns a list of objects for the payload. The payload has the same O365OrganizationDto
        /// type that Save takes.
        /// </summary>
        List<object> ValidateO365OrgPayload(BRARENEX.Workflow.Apis.Models.Organization.O365OrganizationDto orgDto, int apiUserProfileId);
        void Save(BRARENEX.Workflow.Apis.Models.Organization.O365OrganizationDto orgDto);
        void Delete(int organizationId);
        object GetOrganization(int organizationId, int apiUserProfileId);
        BRARENEX.Workflow.Apis.Results.OrganizationSyncCollectionDto GetAllExchangeOrganizations(BRARENEX.Workflow.Apis.Results.OrganizationSyncSearchDto orgSearch);
        /// <summary>
        /// This member and the two sync status updates below share ExgUpdateOrganizationADSyncDto.
        /// Each reports its outcome as a bool rather than by throwing.
        /// </summary>
        bool SaveOrganizationDatabase(int organizationId, BRARENEX.Workflow.Apis.Results.ExgUpdateOrganizationADSyncDto input);
        bool UpdateResourceSyncStatus(BRARENEX.Workflow.Apis.Results.ExgUpdateOrganizationADSyncDto input);
        bool UpdateADSyncStatus(BRARENEX.Workflow.Apis.Results.ExgUpdateOrganizationADSyncDto input);
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(int organizationId);
        object GetActiveSyncPolicies(int organizationId, int apiUserProfileId);
        /// <summary>Whether the organization subscribes the service of this id.</summary>
        bool IsServiceSubscribed(int organizationId, System.Guid serviceId);
    }
}
