/*
 * Packs the ids, credentials and subscription numbers of one call into a dictionary from fixed
 * names to text; the integers are turned into strings with ToString.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// For example, organizationId 42 is stored as "42". The apiKey, userName and userPassword
    /// strings go in as given, so a null one is kept as a null value and its key is still present.
    /// </summary>
    public static class EndPointInputHelper
    {
        /// <summary>The values a provisioning endpoint call for an organization's object carries, by name.</summary>
        public static Dictionary<string, string> CreateEndPointInput(int apiUserId, int organizationId, int objectId, string apiKey,
            string userName, string userPassword, int subscriptionId, int billingSubscriptionId) => new Dictionary<string, string>
        {
            { "ApiUserId", apiUserId.ToString() },
            { "OrganizationId", organizationId.ToString() },
            { "ObjectId", objectId.ToString() },
            { "ApiKey", apiKey },
            { "UserName", userName },
            { "UserPassword", userPassword },
            { "SubscriptionId", subscriptionId.ToString() },
            { "BillingSubscriptionId", billingSubscriptionId.ToString() }
        };
    }
}
