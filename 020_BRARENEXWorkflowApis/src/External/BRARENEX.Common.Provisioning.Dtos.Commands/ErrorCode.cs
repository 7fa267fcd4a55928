namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// Why a provisioning request was refused.
    /// </summary>
    public enum ErrorCode
    {
        RecourdNotFound = 1,
        RoleNotInCluster,
        ResourceLimitExceeded,
        MaximumIpAddressExceeded,
        NoActiveCluster,
        TransferNotAllowed
    }
}
