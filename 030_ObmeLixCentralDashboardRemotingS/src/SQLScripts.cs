/*
 * Declares a partial class with an empty public parameterless constructor.
 */
using System.Runtime.Remoting;
using ObmeLix.CentralDashboard.RemotingService;


namespace ObmeLix.CentralDashboard.RemotingService
{
public partial class SQLScripts
{
    public SQLScripts()
    {
    }
}
}
