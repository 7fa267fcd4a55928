using System;
using System.Threading;

namespace EPO.Framework.Messaging
{
    /// <summary>
    /// Handles the messages a <see cref="PostBoxMonitor"/> takes out of its postbox.
    /// </summary>
    public interface IPostBoxMonitorMessageHandler
    {
        void ReceivedMessage(PostBoxMonitor monitor, string sourcePostBox, Message message);

        /// <summary>
        /// ReceivedMessage threw: true puts message (as changed) back into the postbox;
        /// storedErrorMessage, when set, goes to "&lt;postbox&gt;/Errors"; waitWhileFurtherReading
        /// makes the monitor pause before it reads on.
        /// </summary>
        bool ShouldRetryMessageOnError(PostBoxMonitor monitor, string sourcePostBox, ref Message message, out Message storedErrorMessage, ref bool waitWhileFurtherReading, Exception ex);
    }

    /// <summary>
    /// Takes the messages out of a postbox as they come, on a background thread, and hands them to
    /// a handler.
    /// </summary>
    public sealed class PostBoxMonitor : IDisposable
    {
        private readonly ManualResetEvent stop = new ManualResetEvent(false);
        private string postBox;
        private MessageManager manager;
        private IPostBoxMonitorMessageHandler handler;
        private Thread thread;

        /// <summary>
        /// Sets the postbox and handler; manager null means the local service with this machine's key.
        /// </summary>
        public void Setup(string postBox, MessageManager manager, IPostBoxMonitorMessageHandler handler)
        {
            this.postBox = postBox;
            this.manager = manager ?? new MessageManager(MessageManager.DefaultConnectionString, Encryption.Configuration.DefaultEncryptionKey);
            this.handler = handler;
        }

        public void Start()
        {
            thread = new Thread(Read);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Read()
        {
            while (!stop.WaitOne(0, false))
            {
                Message message = null;
                bool wait = false;
                try
                {
                    message = manager.Extract(postBox);
                    if (message == null)
                    {
                        wait = true;
                    }
                    else
                    {
                        handler.ReceivedMessage(this, postBox, message);
                    }
                }
                catch (Exception e)
                {
                    EPOApp.LogD("Postbox {0}: {1}", postBox, e.Message);
                    if (message == null)
                    {
                        wait = true;
                    }
                    else
                    {
                        Message errorMessage;
                        if (handler.ShouldRetryMessageOnError(this, postBox, ref message, out errorMessage, ref wait, e) && message != null)
                        {
                            manager.Store(message, postBox);
                        }
                        if (errorMessage != null)
                        {
                            manager.Store(errorMessage, postBox + "/Errors");
                        }
                    }
                }
                if (wait)
                {
                    stop.WaitOne(250, false);
                }
            }
        }

        public void Dispose()
        {
            stop.Set();
            if (thread != null)
            {
                thread.Join(2000);
            }
        }
    }
}
