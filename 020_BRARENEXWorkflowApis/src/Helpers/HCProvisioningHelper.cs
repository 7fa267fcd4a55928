namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class HCProvisioningHelper
    {
        public static object GetProvisionedCountByapiUserId(object server, object ownerId, object arg2) { throw new System.NotImplementedException(); }
        public static object GetUserProvisioningPackageId(object ownerId) { throw new System.NotImplementedException(); }
        public static object GetUserProvisioningQuotas(object ownerId, object userProvisioningPackageId, object server) { throw new System.NotImplementedException(); }
    }
}
