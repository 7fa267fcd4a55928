// Stand-in for ShimLibrary, the Exchange store engine (not in the code base). A store file (the
// .edb of a storage group) is an XML document:
//   <Store><Mailbox UserName="" AccountName="" LastLogonTime="" LastLogoffTime="">
//     <Folder Name=""><Message Subject="" From="" To="" Received="" Deleted="" Severity="" Format="HTML|RichText|ASCIIText">
//       <Body>text</Body><Attachment Name="" Hidden="false">base64</Attachment>
//       <Attachment><Message .../></Attachment></Message><Folder .../></Folder></Mailbox></Store>
// Logon reads it into memory; mailboxes, folders, messages and attachments are handed out by
// value from there. A restore writes the same XML: to a ".pst" file it adds folders and messages
// under <Pst>, to any other file it writes the one message.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32.SafeHandles;
using RestoreEventsLibrary;

namespace ShimLibrary
{
    [Serializable]
    public class ShimError
    {
        /// <summary>0 while an enumeration has more items; 1 at its end; 2 when nothing is open.</summary>
        public int m_errorCode;
    }

    public class EdbEngine : MarshalByRefObject
    {
        private XElement store;
        private List<XElement> mailboxes;
        private int nextMailbox;
        private string subject = string.Empty;

        /// <summary>The subject of the message being restored.</summary>
        public string Subject
        {
            get { lock (this) return subject; }
        }

        public void SetSubject(string value)
        {
            lock (this) subject = value;
        }

        /// <summary>0 when the store can be read; -1 when it is missing or unreadable; -2 when the
        /// .stm path names a folder.</summary>
        public int RepairStorageGroup(string edbFilePath, string stmFilename, string vssWriterPath, string logFilePath, string logFilePrefix, bool isNewEngine)
        {
            if (!string.IsNullOrEmpty(stmFilename) && Directory.Exists(stmFilename)) return -2;
            return Load(edbFilePath) == null ? -1 : 0;
        }

        public int Logon(string edbFilePath, string stmFilename, string vssWriterPath, string logFilePath, string logFilePrefix, string helperPath, bool isNewEngine)
        {
            store = Load(edbFilePath);
            mailboxes = store == null ? null : store.Elements("Mailbox").ToList();
            nextMailbox = 0;
            return store == null ? -1 : 0;
        }

        public void Logoff()
        {
            store = null;
            mailboxes = null;
        }

        public ManagedMailbox GetMailBox(bool bFirst, ref ShimError errorHandler)
        {
            if (bFirst) nextMailbox = 0;
            if (mailboxes == null)
            {
                errorHandler.m_errorCode = 2;
                return new ManagedMailbox(this, null);
            }
            if (nextMailbox >= mailboxes.Count)
            {
                errorHandler.m_errorCode = 1;
                return new ManagedMailbox(this, null);
            }
            errorHandler.m_errorCode = 0;
            return new ManagedMailbox(this, mailboxes[nextMailbox++]);
        }

        private static XElement Load(string path)
        {
            try
            {
                XElement root = XElement.Load(path);
                return root.Name == "Store" ? root : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        // Restores run in the caller's process on the handed-out copies; the engine only hears of
        // the subject.
        internal static void Progress(EdbEngine engine, string subject, SafeWaitHandle progress)
        {
            if (engine != null) engine.SetSubject(subject);
            if (progress != null)
            {
                using (EventWaitHandle signal = new EventWaitHandle(false, EventResetMode.AutoReset))
                {
                    signal.SafeWaitHandle = new SafeWaitHandle(progress.DangerousGetHandle(), false);
                    signal.Set();
                }
            }
            else
            {
                new RestoreEventHandler().RestoreCallbackFcn();
            }
        }

        internal static int Write(string fileName, Func<XElement> content)
        {
            try
            {
                if (string.Equals(Path.GetExtension(fileName), ".pst", StringComparison.OrdinalIgnoreCase))
                {
                    XElement pst = File.Exists(fileName) ? XElement.Load(fileName) : new XElement("Pst");
                    XElement item = content();
                    if (item == null) return 1;
                    pst.Add(item);
                    pst.Save(fileName);
                }
                else
                {
                    XElement item = content();
                    if (item == null) return 1;
                    item.Save(fileName);
                }
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }

    /// <summary>The 64-bit engine, served by the Shim service over IPC.</summary>
    public class Remote_EdbEngine : EdbEngine
    {
    }

    [Serializable]
    public abstract class ShimItem : IDisposable
    {
        protected EdbEngine engine;
        protected string xml;
        [NonSerialized] private XElement element;
        protected volatile bool cancelled;

        protected ShimItem(EdbEngine engine, XElement element)
        {
            this.engine = engine;
            this.xml = element == null ? null : element.ToString(SaveOptions.DisableFormatting);
        }

        protected XElement Element
        {
            get
            {
                if (element == null && xml != null) element = XElement.Parse(xml);
                return element;
            }
        }

        protected string Attr(string name)
        {
            XAttribute a = Element == null ? null : Element.Attribute(name);
            return a == null ? string.Empty : a.Value;
        }

        protected DateTime DateAttr(string name)
        {
            string value = Attr(name);
            return value.Length == 0 ? DateTime.MinValue
                : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }

        protected IEnumerable<XElement> Messages(XElement folder, bool showDeleted)
        {
            return folder.Elements("Message").Where(m => showDeleted || m.Attribute("Deleted") == null);
        }

        public void CancelRestore()
        {
            cancelled = true;
        }

        /// <summary>Copies the folder with the messages kept, reporting each message.</summary>
        protected XElement CopyFolder(XElement folder, string name, bool showDeleted, SafeWaitHandle progress)
        {
            XElement copy = new XElement("Folder", new XAttribute("Name", name));
            foreach (XElement message in Messages(folder, showDeleted))
            {
                if (cancelled) return null;
                copy.Add(new XElement(message));
                EdbEngine.Progress(engine, (string)message.Attribute("Subject") ?? string.Empty, progress);
            }
            foreach (XElement sub in folder.Elements("Folder"))
            {
                XElement subCopy = CopyFolder(sub, (string)sub.Attribute("Name") ?? string.Empty, showDeleted, progress);
                if (subCopy == null) return null;
                copy.Add(subCopy);
            }
            return copy;
        }

        protected static T Next<T>(List<XElement> items, ref int next, bool first, ref ShimError error, Func<XElement, T> make)
        {
            if (first) next = 0;
            if (next >= items.Count)
            {
                error.m_errorCode = 1;
                return make(null);
            }
            error.m_errorCode = 0;
            return make(items[next++]);
        }

        public void Dispose()
        {
            xml = null;
            element = null;
        }
    }

    [Serializable]
    public class ManagedMailbox : ShimItem
    {
        private int nextFolder;

        internal ManagedMailbox(EdbEngine engine, XElement mailbox) : base(engine, mailbox) { }

        public string UserName { get { return Attr("UserName"); } }
        public string AccountName { get { return Attr("AccountName"); } }
        public DateTime LastLogonTime { get { return DateAttr("LastLogonTime"); } }
        public DateTime LastLogoffTime { get { return DateAttr("LastLogoffTime"); } }
        public ulong Size { get { return Element == null ? 0 : (ulong)Element.Descendants("Message").Sum(m => ManagedMailMessage.SizeOf(m)); } }
        public int TotalItems { get { return Element == null ? 0 : Element.Descendants("Message").Count(); } }

        public ManagedFolder GetFolder(bool bFirst, ref ShimError errorHandler)
        {
            return Next(Element == null ? new List<XElement>() : Element.Elements("Folder").ToList(), ref nextFolder, bFirst, ref errorHandler,
                f => new ManagedFolder(engine, f));
        }

        public int RestoreMailbox(string pstFileName, SafeWaitHandle progress, bool showDeletedMessages)
        {
            cancelled = false;
            return EdbEngine.Write(pstFileName, () => Element == null ? null : CopyFolder(Element, UserName, showDeletedMessages, progress));
        }

        public int RestoreMailbox(string pstFileName, bool showDeletedMessages)
        {
            return RestoreMailbox(pstFileName, null, showDeletedMessages);
        }
    }

    [Serializable]
    public class ManagedFolder : ShimItem
    {
        private int nextFolder;
        private int nextMessage;

        internal ManagedFolder(EdbEngine engine, XElement folder) : base(engine, folder) { }

        public string Name { get { return Attr("Name"); } }

        public ManagedFolder GetSubFolder(bool bFirst, ref ShimError errorHandler)
        {
            return Next(Element == null ? new List<XElement>() : Element.Elements("Folder").ToList(), ref nextFolder, bFirst, ref errorHandler,
                f => new ManagedFolder(engine, f));
        }

        public ManagedMailMessage GetMailMessage(bool bFirst, ref ShimError errorHandler)
        {
            return Next(Element == null ? new List<XElement>() : Element.Elements("Message").ToList(), ref nextMessage, bFirst, ref errorHandler,
                m => new ManagedMailMessage(engine, m));
        }

        public int RestoreFolder(string pstFileName, SafeWaitHandle progress, bool showDeletedMessages)
        {
            cancelled = false;
            return EdbEngine.Write(pstFileName, () => Element == null ? null : CopyFolder(Element, Name, showDeletedMessages, progress));
        }

        public int RestoreFolder(string pstFileName, bool showDeletedMessages)
        {
            return RestoreFolder(pstFileName, null, showDeletedMessages);
        }
    }

    [Serializable]
    public class ManagedMailMessage : ShimItem
    {
        private int nextAttachment;

        internal ManagedMailMessage(EdbEngine engine, XElement message) : base(engine, message) { }

        internal static int SizeOf(XElement message)
        {
            return Encoding.UTF8.GetByteCount(message.ToString(SaveOptions.DisableFormatting));
        }

        public string Subject { get { return Attr("Subject"); } }
        public string From { get { return Attr("From"); } }
        public string To { get { return Attr("To"); } }
        public DateTime ReceivedTime { get { return DateAttr("Received"); } }
        public DateTime DeletedTime { get { return DateAttr("Deleted"); } }
        public bool HasAttach { get { return Element != null && Element.Elements("Attachment").Any(); } }
        public int Severity { get { int s; return int.TryParse(Attr("Severity"), out s) ? s : 0; } }
        public int Size { get { return Element == null ? 0 : SizeOf(Element); } }
        public bool IsSupported { get { return Element != null; } }

        public MessageContent Content
        {
            get
            {
                MessageContent.ContentType type;
                if (!Enum.TryParse(Attr("Format"), out type)) type = MessageContent.ContentType.ASCIIText;
                return new MessageContent(type, Element == null ? string.Empty : (string)Element.Element("Body") ?? string.Empty);
            }
        }

        public ManagedAttachment GetAttachment(bool bFirst, ref ShimError errorHandler)
        {
            return Next(Element == null ? new List<XElement>() : Element.Elements("Attachment").ToList(), ref nextAttachment, bFirst, ref errorHandler,
                a => new ManagedAttachment(engine, a));
        }

        public int RestoreMessage(string fileName)
        {
            return EdbEngine.Write(fileName, () =>
            {
                if (Element == null) return null;
                EdbEngine.Progress(engine, Subject, null);
                return new XElement(Element);
            });
        }
    }

    [Serializable]
    public class ManagedAttachment : ShimItem
    {
        internal ManagedAttachment(EdbEngine engine, XElement attachment) : base(engine, attachment) { }

        public string Name { get { return Attr("Name"); } }
        public bool IsHidden { get { return Attr("Hidden") == "true"; } }
        public bool IsSupported { get { return Element != null; } }
        public bool IsEmailMessage { get { return Element != null && Element.Element("Message") != null; } }
        public ulong Size { get { return (ulong)Content.ByteArray.Length; } }

        public AttachmentContent Content
        {
            get
            {
                return new AttachmentContent(IsEmailMessage || Element == null ? new byte[0] : Convert.FromBase64String(Element.Value.Trim()));
            }
        }

        public ManagedMailMessage GetAttachedMessage(ref ShimError errorHandler)
        {
            errorHandler.m_errorCode = IsEmailMessage ? 0 : 1;
            return new ManagedMailMessage(engine, IsEmailMessage ? Element.Element("Message") : null);
        }
    }

    [Serializable]
    public class MessageContent
    {
        public enum ContentType
        {
            HTML,
            RichText,
            ASCIIText
        }

        private readonly string text;

        internal MessageContent(ContentType type, string text)
        {
            Type = type;
            this.text = text;
        }

        public ContentType Type { get; private set; }
        public string MessageString { get { return text; } }
        public byte[] ByteArray { get { return Encoding.UTF8.GetBytes(text); } }
    }

    [Serializable]
    public class AttachmentContent
    {
        internal AttachmentContent(byte[] bytes)
        {
            ByteArray = bytes;
        }

        public byte[] ByteArray { get; private set; }
    }
}
