namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface INatIpAddressTransaction
    {
        bool IsIpAddressAllowed(object ip, object internalIp);
    }
}
