/*
 * Sort direction: ASC is 0 and DESC follows as 1.
 */
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Dashboard.TopFastestSlowestNodesReport
{
    public enum Order
    {
        ASC = 0,
        DESC,
    }
}
