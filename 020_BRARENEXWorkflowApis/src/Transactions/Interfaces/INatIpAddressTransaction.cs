/*
 * Declares a single check of an IP and an internal IP, answered as a bool.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface INatIpAddressTransaction
    {
        bool IsIpAddressAllowed(string ip, string internalIp);
    }
}
