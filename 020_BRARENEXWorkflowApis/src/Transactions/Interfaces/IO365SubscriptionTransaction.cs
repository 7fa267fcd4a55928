using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IO365SubscriptionTransaction
    {
        List<object> GetAll(object apiUserProfileId);
        void Update(BRARENEX.DAL.Models.SubscriptionDto input, object apiUserProfileId);
        object GetSubscriptionById(int subscriptionId);
        void UpdateFlag(int subscriptionId, bool arg1, object apiUserProfileId);
    }
}
