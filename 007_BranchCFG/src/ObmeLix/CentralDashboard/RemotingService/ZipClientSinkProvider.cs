using System.Runtime.Remoting.Channels;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Summary: The base implementations of many remoting interfaces assume this chain of responsibility: sink data flow -> formatter -> transport sink -> Channel.
    /// </summary>
    public class ZipClientSinkProvider : IClientChannelSinkProvider
    {
        /// <summary>
        /// Provider that comes after this one in the chain. It must be set before CreateSink is
        /// called.
        /// </summary>
        IClientChannelSinkProvider nextSinkProvider;

        /// <summary>
        /// Summary: Creates a client channel sink for a particular channel, url and remote channel data provider combination. Sets the next sink in the sink chain. 
        /// </summary>
        /// <param name="channel">The channel for which the client sink chain needs to be created. </param>
        /// <param name="url">The url to which the message is targeted .</param>
        /// <param name="remoteChannelData">Additional channel specific information.</param>
        /// <returns>A client channel sink.</returns>
        public IClientChannelSink CreateSink(IChannelSender channel,
            string url, object remoteChannelData)
        {
            // The rest of the chain is built first. This sink then wraps it, so it sees each
            // message before the sinks that follow.
            IClientChannelSink nextSink = nextSinkProvider.CreateSink(channel, url, remoteChannelData);
            return new ZipClientSink(nextSink);
        }

        /// <summary>
        /// Summary: The provider used in the sink chain.
        /// </summary>
        public IClientChannelSinkProvider Next
        {
            get
            {
                return nextSinkProvider;
            }
            set
            {
                nextSinkProvider = value;
            }
        }
    }
}
