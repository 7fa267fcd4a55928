/*
 * Client channel sink provider and sink that compress each outgoing remoting request stream with
 * ZipUtil and decompress each response stream, for both synchronous and asynchronous calls.
 * InitRemoting places the provider after the binary formatter provider, so the sink receives
 * serialized message bytes and hands compressed bytes to the next sink toward the transport.
 */
using System;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Remoting.Proxies;

using System.IO;

using ObmeLix.CentralDashboard.RemotingService;


namespace ObmeLix.CentralDashboard.CentralInstallConfig.Utilities
{
    public class ZipClientSinkProvider : IClientChannelSinkProvider
    {
        /// <summary>
        /// Must be set through Next before the channel requests a sink, because CreateSink calls it
        /// directly.
        /// </summary>
        private IClientChannelSinkProvider nextSinkProvider;
        public IClientChannelSink CreateSink(IChannelSender channel,
                                string url,
                                Object remoteChannelData)
        {
            // The downstream sink is built first, and the zip sink then wraps it.
            IClientChannelSink nextSink = nextSinkProvider.CreateSink(channel, url, remoteChannelData);

            return new ZipClientSink(nextSink);
        }
        public IClientChannelSinkProvider Next
        {
            get { return nextSinkProvider; }
            set { nextSinkProvider = value; }
        }
    }

    /// <summary>
    /// Define our custom sink.
    /// </summary>
    public class ZipClientSink : BaseChannelSinkWithProperties, IClientChannelSink
    {
        private IClientChannelSink nextSink;

        public ZipClientSink(IClientChannelSink next)
        {
            this.nextSink = next;
        }

        public void ProcessMessage(System.Runtime.Remoting.Messaging.IMessage msg,
                            ITransportHeaders requestHeaders, Stream requestStream,
                            out ITransportHeaders responseHeaders, out Stream responseStream)
        {

            // The compressed stream, not the original one, travels down the chain.
            Stream zippedRequestStream = ZipUtil.CompressStream(requestStream);

            // go synchronous
            Stream returnResponseStream;
            // A blocking call; the response is only available after the next sink returns.
            this.nextSink.ProcessMessage(msg, requestHeaders, zippedRequestStream, out responseHeaders, out returnResponseStream);

            responseStream = ZipUtil.DecompressStream(returnResponseStream);

        }

        public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, System.Runtime.Remoting.Messaging.IMessage msg, ITransportHeaders headers, Stream stream)
        {
            // The sink pushes itself onto the stack with null state, so the framework routes the
            // reply back through AsyncProcessResponse for decompression.
            Stream zippedRequestStream = ZipUtil.CompressStream(stream);

            //Our asynchronous jump start... but we don't do a thing since it is up to the remoting framework
            //to eventually call AsyncProcessResponse.
            sinkStack.Push(this, null);

            // Forward on the transport stream
            this.nextSink.AsyncProcessRequest(sinkStack, msg, headers, zippedRequestStream);
        }

        public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
        {
            // Decompresses the reply before passing it up to the earlier sinks in the chain.
            Stream txStream = ZipUtil.DecompressStream(stream);

            sinkStack.AsyncProcessResponse(headers, txStream);
        }

        public Stream GetRequestStream(System.Runtime.Remoting.Messaging.IMessage msg, ITransportHeaders headers)
        {
            // Delegates unchanged to the next sink.
            return this.nextSink.GetRequestStream(msg, headers);
        }

        public IClientChannelSink NextChannelSink
        {
            get { return this.nextSink; }
        }
    }
}
