/*
 * Decides which remoting connections the server channel admits. The channel calls this module on
 * each connection. The endpoint check returns true for every address, so admission rests on the
 * identity check: only an authenticated caller whose name matches the configured domain and user
 * is accepted.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;

namespace ObmeLix.CentralDashboard.RemotingService
{
    class AuthorizationModule : IAuthorizeRemotingConnection
    {
        private readonly LogWriter logWriter;
        public AuthorizationModule()
        {
            logWriter = new LogWriter();
        }

        public bool IsConnectingEndPointAuthorized(EndPoint endPoint)
        {
            return true;
        }

        public bool IsConnectingIdentityAuthorized(IIdentity identity)
        {
            logWriter.Write("Enter IsConnectingIdentityAuthorized()", LogLevel.Debug);

            logWriter.Write(string.Format("identity.Name = {0}, IsAuthenticated = {1}, AuthenticationType = {2}",
                                              identity.Name,
                                              identity.IsAuthenticated,
                                              identity.AuthenticationType),
                                              LogLevel.Trace);

            bool bResult = false;
            // The expected name is built as Domain\Name from the configuration that
            // RemotingWrapperImpl loads, so InitializeService must run first; for example domain
            // CORP and user svc give CORP\svc, which also matches a caller named corp\SVC because
            // both sides are lowercased.
            var expectedActiveUser = RemotingWrapperImpl.serverConfig.User.Domain + "\\" + RemotingWrapperImpl.serverConfig.User.Name;
            if (identity.IsAuthenticated &&
                (identity.Name.ToLower() == expectedActiveUser.ToLower()))
            {
                bResult = true;
            }

            logWriter.Write("Leave IsConnectingIdentityAuthorized(), bResult = " + bResult.ToString(), LogLevel.Debug);

            return bResult;
        }
    }
}
