using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICustomerSettingTransaction
    {
        List<object> GetCustomersSettingByAccountId(object individualId);
        object GetOffice365Offers(object apiUserProfileId);
        object AddUpdateOffice365Offers(BRARENEX.Workflow.Apis.Models.Office365.Office365OffersDto input, object apiUserProfileId);
        void DeleteOffice365Offers(string offerId, object apiUserProfileId);
        object GetOffice365Customer(BRARENEX.DAL.Models.GetO365CustomerDto customerDto, object apiUserProfileId);
        object O365OrganizationCustomerSetup(BRARENEX.Workflow.Apis.Models.Office365.Office365CustomerCredentialDto arg0, object serverRoleId, object apiUserProfileId);
    }
}
