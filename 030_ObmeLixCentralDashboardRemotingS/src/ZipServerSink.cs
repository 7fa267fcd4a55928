/*
 * Server channel sink that wraps the rest of the chain. The request stream is decompressed before
 * it is handed on, and the reply stream is compressed on the way back, on both the synchronous and
 * the asynchronous path.
 */
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace ObmeLix.CentralDashboard.RemotingService
{
    /// <summary>
    /// Server side of ZipClientSink: unzips each request before the formatter and zips the reply.
    /// </summary>
    public class ZipServerSink : BaseChannelSinkWithProperties, IServerChannelSink
    {
        private IServerChannelSink nextSink;

        public ZipServerSink(IServerChannelSink next)
        {
            this.nextSink = next;
        }

        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg,
                            ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg,
                            out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            Stream unzippedRequestStream = ZipUtil.DecompressStream(requestStream);

            // Pushing this sink lets an asynchronously finished call come back through
            // AsyncProcessResponse, where its reply is compressed as well.
            sinkStack.Push(this, null);
            ServerProcessing processing = this.nextSink.ProcessMessage(sinkStack, requestMsg, requestHeaders, unzippedRequestStream,
                                                                      out responseMsg, out responseHeaders, out responseStream);
            // Only a Complete call has a reply stream at this point. For Async and OneWay, the
            // stream is left as the next sink returned it.
            if (processing == ServerProcessing.Complete)
            {
                responseStream = ZipUtil.CompressStream(responseStream);
            }
            return processing;
        }

        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg,
                            ITransportHeaders headers, Stream stream)
        {
            sinkStack.AsyncProcessResponse(msg, headers, ZipUtil.CompressStream(stream));
        }

        public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
        {
            // Returning null makes the asking sink create its own response stream, which is then
            // compressed as a whole.
            return null;
        }

        public IServerChannelSink NextChannelSink
        {
            get { return this.nextSink; }
        }
    }
}
