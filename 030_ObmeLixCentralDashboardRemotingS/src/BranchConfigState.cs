/*
 * Three numbered states a branch configuration can be in.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum BranchConfigState
    {
        Updated = 0,
        Applied = 1,
        Disabled = 2
    }
}
