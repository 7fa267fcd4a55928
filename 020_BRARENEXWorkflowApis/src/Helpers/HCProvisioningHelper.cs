using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using BRARENEX.Provisioning.DataAccessLayer;

namespace BRARENEX.Workflow.Apis.Helpers
{
    /// <summary>
    /// Provisioning quotas: how many entities of a kind a user has, and how many the user's
    /// package allows (setting "ProvisioningQuota.{kind}", unlimited when not set).
    /// </summary>
    public static class HCProvisioningHelper
    {
        public static int GetProvisionedCountByapiUserId(ProvisioningEntitiesTypes type, int ownerId, List<int> entityIds) =>
            entityIds?.Distinct().Count() ?? 0;

        /// <summary>The provisioning package of a user (setting "ProvisioningPackageId").</summary>
        public static int GetUserProvisioningPackageId(int ownerId) =>
            int.TryParse(ConfigurationManager.AppSettings["ProvisioningPackageId"], out var packageId) ? packageId : 0;

        public static int GetUserProvisioningQuotas(int ownerId, int packageId, ProvisioningEntitiesTypes type) =>
            int.TryParse(ConfigurationManager.AppSettings["ProvisioningQuota." + type], out var quota) ? quota : int.MaxValue;
    }
}
