using System;
using System.Threading;
using EPO.Framework.Messaging.Clients;

namespace EPO.Framework.Messaging
{
    /// <summary>
    /// Told by <see cref="MessageManager.BeginWatchPostBox"/> about a watched postbox.
    /// </summary>
    public interface IClientPostBoxWatcher
    {
        /// <summary>
        /// The watching ended (the service could not be asked any more).
        /// </summary>
        void Shutdown(Exception reason);

        /// <summary>
        /// The postbox, empty before, holds messages.
        /// </summary>
        void WeHaveMessages(string postboxName);
    }

    /// <summary>
    /// The postboxes and messages of one message service (by default the local one).
    /// </summary>
    public class MessageManager
    {
        public const string DefaultConnectionString = "bin://localhost:7471";

        private readonly IClient client;

        public MessageManager(string connectionString, byte[] encryptionKey)
        {
            client = ClientProviders.ConnectTo(connectionString, encryptionKey);
        }

        private ClientResponse Call(string command, string postBox, string argument, Message[] messages)
        {
            ClientRequest request = new ClientRequest { Command = command, PostBox = postBox, Argument = argument };
            if (messages != null)
            {
                request.Messages = Array.ConvertAll(messages, m => m.ToString());
            }
            return client.Call(request);
        }

        public ServerInfo GetInfo()
        {
            return client.GetInfo();
        }

        public PostBoxListResult[] ListPostBoxes()
        {
            return Call("List", null, null, null).PostBoxes ?? new PostBoxListResult[0];
        }

        /// <summary>
        /// Takes the first message out of the postbox; null when it is empty.
        /// </summary>
        public Message Extract(string postBox)
        {
            string[] messages = Call("Extract", postBox, null, null).Messages;
            return messages == null || messages.Length == 0 ? null : new Message(messages[0]);
        }

        public void Flush(string postBox)
        {
            Call("Flush", postBox, null, null);
        }

        /// <summary>
        /// Puts the message into the postbox, whatever its route.
        /// </summary>
        public void Store(Message message, string postBox)
        {
            Call("Store", postBox, null, new Message[] { message });
        }

        /// <summary>
        /// Sends the message along its route (Message.To).
        /// </summary>
        public void SendMessage(Message message)
        {
            Call("Send", null, null, new Message[] { message });
        }

        /// <summary>
        /// Sends the messages in one request; the service takes all or, failing, none of them.
        /// </summary>
        public void SendMultiple(Message[] messages, out int nrSent, bool[] errors)
        {
            nrSent = 0;
            Call("Send", null, null, messages);
            nrSent = messages.Length;
        }

        public void StoreMultiple(Message[] messages, string postBox, out int nrSent, bool[] errors)
        {
            nrSent = 0;
            Call("Store", postBox, null, messages);
            nrSent = messages.Length;
        }

        /// <summary>
        /// Makes the service deliver what goes to PostBoxName.ResolvePostBox(resolveName) into the
        /// postbox.
        /// </summary>
        public void RegisterResolve(string resolveName, string postBox)
        {
            Call("RegisterResolve", postBox, resolveName, null);
        }

        /// <summary>
        /// The service's last debug lines (all when 0) as HTML.
        /// </summary>
        public string GetDebugOutputAsHtml(int nrLines)
        {
            return Call("Debug", null, nrLines.ToString(System.Globalization.CultureInfo.InvariantCulture), null).Messages[0];
        }

        /// <summary>
        /// Watches the postbox on a background thread (asking the service every second) and tells
        /// the watcher when it goes from empty to holding messages.
        /// </summary>
        public bool BeginWatchPostBox(string postBox, IClientPostBoxWatcher watcher)
        {
            Thread thread = new Thread(() =>
            {
                bool? wasEmpty = null;
                try
                {
                    for (;;)
                    {
                        int count = 0;
                        foreach (PostBoxListResult pb in ListPostBoxes())
                        {
                            if (pb.Name == postBox)
                            {
                                count = pb.Count;
                            }
                        }
                        if (count > 0 && wasEmpty == true)
                        {
                            watcher.WeHaveMessages(postBox);
                        }
                        wasEmpty = count == 0;
                        Thread.Sleep(1000);
                    }
                }
                catch (Exception e) when (!(e is ThreadAbortException))
                {
                    watcher.Shutdown(e);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return true;
        }
    }
}
