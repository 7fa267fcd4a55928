/*
 * Two SQL server kinds: SQLServer has value 0 and SQLE value 1.
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum SQLServerType { SQLServer, SQLE };
}
