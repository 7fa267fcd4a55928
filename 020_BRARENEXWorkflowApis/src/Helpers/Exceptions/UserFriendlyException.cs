namespace BRARENEX.Workflow.Apis.Helpers.Exceptions
{
    public partial class UserFriendlyException : System.Exception
    {
        public UserFriendlyException(object roleNotInCluster, object arg1) { }
        public UserFriendlyException(object maximumIpAddressExceeded) { }
    }
}
