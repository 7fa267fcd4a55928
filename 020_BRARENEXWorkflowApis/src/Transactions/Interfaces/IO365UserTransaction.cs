using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IO365UserTransaction
    {
        List<BRARENEX.DAL.Models.O365UserDto> GetUsersFromProvisioning(object clientId, object clientSecret, object tenantId, object domainSuffix);
        void SaveO365User(BRARENEX.DAL.Models.O365UserDto input, object apiUserProfileId, out string message);
        void UpdateO365UserLicense(int userId, BRARENEX.DAL.Models.O365UpdateLicenseDto input, object apiUserProfileId);
        void RemoveO365UserLicense(int userId, BRARENEX.DAL.Models.O365UpdateLicenseDto input, object apiUserProfileId);
        void Delete(int userId);
        object GetO365User(int o365UserId, object apiUserProfileId);
    }
}
