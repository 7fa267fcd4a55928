using System;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Whether the remoting channels between branch and central are registered with security on,
    /// so that the domain, username and password set on a channel or proxy reach the server.
    /// Mono's TCP channel is not securable and takes no credentials: there it is registered without.
    /// </summary>
    public static class ChannelSecurity
    {
        public static readonly bool Enabled = Type.GetType("Mono.Runtime") == null;
    }
}
