using BRARENEX.Workflow.Apis.Models.ExchangeServer;

namespace BRARENEX.Common
{
    /// <summary>
    /// Role ids that may act on data of other owners (see BaseController.ConditionalGetUserIdForDataSet).
    /// </summary>
    public static class WP
    {
        public const int Administrator = DefaultRoleNames.Administrator;
        public const int TenantAdmin = DefaultRoleNames.TenantAdmin;
        public const int GroupAdmin = DefaultRoleNames.GroupAdmin;
    }
}
