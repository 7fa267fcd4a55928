/*
 * Labels each change action; the four members take values 0 through 3.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum ChangeActionType { Insert, Delete, Update, InitInsert };
}
