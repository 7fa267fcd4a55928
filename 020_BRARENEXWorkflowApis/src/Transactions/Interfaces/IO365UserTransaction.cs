using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IO365UserTransaction
    {
        List<BRARENEX.DAL.Models.O365UserDto> GetUsersFromProvisioning(string clientId, string clientSecret, string tenantId, string domainSuffix);
        void SaveO365User(BRARENEX.DAL.Models.O365UserDto input, int apiUserProfileId, out string message);
        void UpdateO365UserLicense(int userId, BRARENEX.DAL.Models.O365UpdateLicenseDto input, int apiUserProfileId);
        void RemoveO365UserLicense(int userId, BRARENEX.DAL.Models.O365UpdateLicenseDto input, int apiUserProfileId);
        void Delete(int userId);
        object GetO365User(int o365UserId, int apiUserProfileId);
    }
}
