// Stand-in for the EPO event service's message manager (the host's, not in the code base): it
// keeps the message data it is handed, in order.
using System.Collections.Generic;
using EPO.Framework.Messaging;

namespace EPOEventService.Common.EPOMessaging
{
    public class EPOMessageManager
    {
        private readonly List<MessageData> sent = new List<MessageData>();

        /// <summary>
        /// Whether someone is listening (live forwarding only sends then).
        /// </summary>
        public bool Active { get; set; }

        public MessageData[] Sent
        {
            get
            {
                lock (sent)
                {
                    return sent.ToArray();
                }
            }
        }

        public void Send(MessageData data)
        {
            lock (sent)
            {
                sent.Add(data);
            }
        }
    }
}
