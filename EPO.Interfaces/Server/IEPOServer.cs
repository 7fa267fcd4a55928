using System.Security.Principal;
using EPO.Interfaces.Security;

namespace EPO.Interfaces.Server
{
    /// <summary>
    /// The EPO server, published as "EPOServerSvc" in its remoting environment.
    /// </summary>
    public interface IEPOServer
    {
        /// <summary>
        /// Logs a client in; throws when the credentials are refused.
        /// </summary>
        IEPOServerClientSession Login(UserPasswordHolder credentials, int clientRevision);
    }

    /// <summary>
    /// A logged-in client's session: the principal it runs as and the server plugins it may use.
    /// </summary>
    public interface IEPOServerClientSession
    {
        IPrincipal Principal { get; }
        object[] GlobalServerPlugins { get; }
        object[] UserServerPlugins { get; }
    }
}
