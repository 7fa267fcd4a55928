/*
 * Declares Office 365 users: fetching them from provisioning with tenant credentials, saving,
 * license changes, deletion, and reads by organization or id.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IO365UserTransaction
    {
        /// <summary>
        /// Takes the client id, client secret, tenant id and a domain suffix directly as strings
        /// and returns a list of O365UserDto.
        /// </summary>
        List<BRARENEX.DAL.Models.O365UserDto> GetUsersFromProvisioning(string clientId, string clientSecret, string tenantId, string domainSuffix);
        /// <summary>
        /// Returns nothing and passes a message back through the out parameter.
        /// </summary>
        void SaveO365User(BRARENEX.DAL.Models.O365UserDto input, int apiUserProfileId, out string message);
        /// <summary>
        /// Updating and removing a license both take the user id, an O365UpdateLicenseDto and the
        /// profile id.
        /// </summary>
        void UpdateO365UserLicense(int userId, BRARENEX.DAL.Models.O365UpdateLicenseDto input, int apiUserProfileId);
        void RemoveO365UserLicense(int userId, BRARENEX.DAL.Models.O365UpdateLicenseDto input, int apiUserProfileId);
        /// <summary>
        /// Delete takes only the user id, with no profile id.
        /// </summary>
        void Delete(int userId);
        /// <summary>The users of an organization, those matching the search when it names one.</summary>
        List<BRARENEX.DAL.Models.O365UserDto> GetO365Users(int organizationId, BRARENEX.DAL.Models.O365UserSearchDto searchDto, int apiUserProfileId);
        BRARENEX.DAL.Models.O365UserDto GetO365User(int o365UserId, int apiUserProfileId);
    }
}
