using System.Collections;
using System.Runtime.Remoting.Channels;
using ObmeLix.CentralDashboard.RemotingService;

namespace BranchCFG
{
    /// <summary>
    /// Where the credentials for the central server are set on a proxy: the sink properties of its
    /// channel. Mono's are read-only, and its TCP channel is not secured and takes no credentials,
    /// so there they go to a dictionary of their own.
    /// </summary>
    internal static class ChannelProperties
    {
        public static IDictionary Of(object proxy)
        {
            if (!ChannelSecurity.Enabled)
                return new Hashtable();
            return ChannelServices.GetChannelSinkProperties(proxy);
        }
    }
}
