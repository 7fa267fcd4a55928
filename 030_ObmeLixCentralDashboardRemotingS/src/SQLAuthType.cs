/*
 * Two authentication choices for SQL connections: Windows (0) or SQLServer (1).
 */
namespace ObmeLix.CentralDashboard.RemotingService
{
    public enum SQLAuthType { Windows, SQLServer };
}
