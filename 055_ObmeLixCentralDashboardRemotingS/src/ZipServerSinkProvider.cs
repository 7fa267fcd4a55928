/*
 * Builds the server channel sink that sits in front of the next provider in the chain. CreateSink
 * first asks Next for its sink and then wraps it in a ZipServerSink. Because of that, Next must be
 * set before the channel creates sinks, or CreateSink throws on the null provider.
 */
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters.Binary;

namespace ObmeLix.CentralDashboard.RemotingService
{
    public class ZipServerSinkProvider : IServerChannelSinkProvider
    {
        IServerChannelSinkProvider nextSinkProvider;

        public IServerChannelSink CreateSink(
            IChannelReceiver channel
        )
        {
            IServerChannelSink nextSink =
                nextSinkProvider.CreateSink(channel);

            return new ZipServerSink(nextSink);
        }

        public void GetChannelData(
            IChannelDataStore channelData
        )
        {
            // We don't add any data to the channel data store.
            return;
        }

        public IServerChannelSinkProvider Next
        {
            get { return nextSinkProvider; }
            set { nextSinkProvider = value; }
        }
    }
}
