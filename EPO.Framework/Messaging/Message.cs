using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using EPO.Framework.Objects;

namespace EPO.Framework.Messaging
{
    /// <summary>
    /// The payload of a message; its [Field] members travel in the message's Data element.
    /// </summary>
    public abstract class MessageData
    {
        /// <summary>
        /// A message carrying this data to a postbox on a device.
        /// </summary>
        public Message CreateMessage(string postBox, string deviceName, TimeSpan expireTimeout)
        {
            Message message = new Message();
            message.SetData(this);
            message.ExpireTimeout = expireTimeout;
            message.To.PostBox = postBox;
            message.To.Add(new ResolveTransit(deviceName));
            return message;
        }
    }

    /// <summary>
    /// A hop of a route: the device (resolved by name) the message passes.
    /// </summary>
    public class ResolveTransit
    {
        private ResolveTransit()
        {
        }

        public ResolveTransit(string deviceName)
        {
            DeviceName = deviceName;
        }

        [Field]
        public string DeviceName { get; set; }
    }

    /// <summary>
    /// Where a message goes: through the transits in order, ending in the postbox.
    /// </summary>
    public class MessageRoute
    {
        [Field]
        public string PostBox { get; set; }

        [Field]
        public ResolveTransit[] Transits { get; set; } = new ResolveTransit[0];

        public void Add(ResolveTransit transit)
        {
            ResolveTransit[] transits = new ResolveTransit[Transits.Length + 1];
            Transits.CopyTo(transits, 0);
            transits[Transits.Length] = transit;
            Transits = transits;
        }

        public void Clear()
        {
            PostBox = null;
            Transits = new ResolveTransit[0];
        }
    }

    /// <summary>
    /// A message as the message services pass it: XML with its header fields and a Data element
    /// (the <see cref="MessageData"/>, with its type attribute).
    /// </summary>
    public class Message
    {
        public enum PriorityLevel
        {
            Alarm,
            High,
            Normal,
            Low
        }

        private XmlElement data;

        public Message()
        {
            Id = Guid.NewGuid().ToString();
            Priority = PriorityLevel.Normal;
            LocalTimeCreatedUtc = DateTime.UtcNow;
            ExpireTimeout = TimeSpan.FromDays(1);
            To = new MessageRoute();
        }

        /// <summary>
        /// The message the XML (as given by <see cref="ToString"/>) describes.
        /// </summary>
        public Message(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            Message read = (Message)XmlBuilder.BuildFromXml(typeof(Message), document.DocumentElement);
            Id = read.Id;
            Priority = read.Priority;
            LocalTimeCreatedUtc = read.LocalTimeCreatedUtc;
            ExpireTimeout = read.ExpireTimeout;
            To = read.To;
            data = document.DocumentElement["Data"];
        }

        [Field]
        public string Id { get; set; }

        [Field]
        public PriorityLevel Priority { get; set; }

        [Field]
        public DateTime LocalTimeCreatedUtc { get; set; }

        [Field]
        public TimeSpan ExpireTimeout { get; set; }

        [Field]
        public MessageRoute To { get; set; }

        public void SetData(MessageData value)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(XmlExporter.ExportToXmlString("Data", value));
            data = document.DocumentElement;
        }

        public MessageData GetData()
        {
            return data == null ? null : (MessageData)XmlBuilder.BuildFromXml(typeof(MessageData), data);
        }

        public override string ToString()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(XmlExporter.ExportToXmlString("message", this));
            if (data != null)
            {
                document.DocumentElement.AppendChild(document.ImportNode(data, true));
            }
            using (StringWriter writer = new StringWriter())
            {
                using (XmlTextWriter xml = new XmlTextWriter(writer))
                {
                    xml.Formatting = Formatting.Indented;
                    document.WriteTo(xml);
                }
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// A postbox and the number of messages it holds.
    /// </summary>
    public class PostBoxListResult
    {
        [Field]
        public string Name { get; set; }

        [Field]
        public int Count { get; set; }
    }

    /// <summary>
    /// Postbox names: parts of letters, digits and "_-.!$@" joined by "/".
    /// </summary>
    public static class PostBoxName
    {
        private static readonly Regex valid = new Regex(@"^[\w\-.!$@]+(/[\w\-.!$@]+)*$", RegexOptions.CultureInvariant);

        /// <summary>
        /// The postbox through which the server delivers to the postbox registered for the resolve
        /// name (see MessageManager.RegisterResolve).
        /// </summary>
        public static string ResolvePostBox(string resolveName)
        {
            return "Resolve/" + resolveName;
        }

        public static void ThrowIfNotValid(string name)
        {
            if (name == null || !valid.IsMatch(name))
            {
                throw new ApplicationException(string.Format("Invalid postbox name '{0}'", name));
            }
        }
    }
}
