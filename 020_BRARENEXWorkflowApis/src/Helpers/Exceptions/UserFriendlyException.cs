namespace BRARENEX.Workflow.Apis.Helpers.Exceptions
{
    public partial class UserFriendlyException
    {
        public UserFriendlyException(object roleNotInCluster, object arg1) { }
        public UserFriendlyException(object maximumIpAddressExceeded) { }
    }
}
