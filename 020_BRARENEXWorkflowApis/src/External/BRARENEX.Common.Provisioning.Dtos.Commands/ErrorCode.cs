namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class ErrorCode
    {
        public static object RoleNotInCluster { get; set; }
        public static object ResourceLimitExceeded { get; set; }
        public static object RecourdNotFound { get; set; }
        public static object MaximumIpAddressExceeded { get; set; }
        public static object NoActiveCluster { get; set; }
        public static object TransferNotAllowed { get; set; }
    }
}
