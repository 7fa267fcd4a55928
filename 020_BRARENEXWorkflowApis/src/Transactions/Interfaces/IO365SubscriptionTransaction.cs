/*
 * Declares listing, adding, updating and reading subscriptions, and setting a subscription's
 * active flag. The list and each write take an API user profile id, while the read by subscription
 * id does not.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IO365SubscriptionTransaction
    {
        List<BRARENEX.DAL.Models.SubscriptionDto> GetAll(int apiUserProfileId);
        void Update(BRARENEX.DAL.Models.SubscriptionDto input, int apiUserProfileId);
        BRARENEX.DAL.Models.SubscriptionDto GetSubscriptionById(int subscriptionId);
        void Add(BRARENEX.DAL.Models.SubscriptionDto input, int apiUserProfileId);
        /// <summary>
        /// Sets only the isActive flag of one subscription.
        /// </summary>
        void UpdateFlag(int subscriptionId, bool isActive, int apiUserProfileId);
    }
}
