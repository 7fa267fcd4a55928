/*
 * Message objects that pair a message id and severity with two texts, debug content and localized
 * content. Each non-default constructor looks up a catalog entry in LocalizedMessageRepository and
 * formats both of its templates with the same parameters, so the two texts always describe the
 * same event. The sources are an explicit id, severity, catalog and parameters; an
 * SPSO12Exception; or any other exception, which is mapped to UnexpectedError. All values are
 * fixed at construction and exposed through read-only properties.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Text names for the severity levels, one per level.
    /// </summary>
    internal static class SPSO12MessageSeverityString
    {
        internal static readonly string Verbose = "Verbose";
        internal static readonly string Debug = "Debug";
        internal static readonly string Information = "Information";
        internal static readonly string Warning = "Warning";
        internal static readonly string Error = "Error";
        internal static readonly string None = "None";
    }
    ///
    /// The message class is a help object to store message content, severity and message id.
    ///
    [Serializable]
    public class SPSO12Message : ISPSO12Message
    {
        /// <summary>
        /// Protected so that derived message types can set these values in their own constructors.
        /// </summary>
        protected SPSO12MessageId m_Id;
        protected string m_Content;
        protected string m_LocalizedContent;
        protected SPSO12MessageSeverity m_Severity;

        /// <summary>
        /// A blank message means success: the Success id, severity None and empty texts.
        /// </summary>
        public SPSO12Message()
        {
            SPSO12Log.Verbose("SPSO12Message.SPSO12Message() Entered");

            m_Id = SPSO12MessageId.Success;
            m_Content = String.Empty;
            m_LocalizedContent = String.Empty;
            m_Severity = SPSO12MessageSeverity.None;

            SPSO12Log.Verbose("SPSO12Message.SPSO12Message() Exited");
        }

        public SPSO12Message(SPSO12MessageId id, SPSO12MessageSeverity severity, SPSO12LocalizedMessageCatalog catalog, params object[] parameters)
        {
            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12MessageId id, SPSO12MessageSeverity severity, SPSO12LocalizedMessageCatalog catalog, params Object [] parameters) Entered");

            m_Id = id;
            m_Severity = severity;

            SPSO12LocalizedMessage locMessage = LocalizedMessageRepository.GetLocalizedMessage(catalog) as SPSO12LocalizedMessage;
            // Both templates get the same parameters, so their placeholders must agree: a "{1}" in
            // either template with only one parameter makes String.Format throw FormatException.
            m_Content = String.Format(locMessage.DebugMessage, parameters);
            m_LocalizedContent = String.Format(locMessage.LocalizedMessage, parameters);

            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12MessageId id, SPSO12MessageSeverity severity, SPSO12LocalizedMessageCatalog catalog, params Object [] parameters) Exited");
        }

        public SPSO12Message(SPSO12Exception ex)
        {
            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12Exception ex) Entered");

            // The id and parameters carried by the exception are used, along with its severity,
            // which SPSO12Exception always sets to Error.
            m_Id = ex.MessageId;
            m_Severity = ex.Severity;

            SPSO12LocalizedMessage locMessage = LocalizedMessageRepository.GetLocalizedMessage(ex.Catalog) as SPSO12LocalizedMessage;
            m_Content = String.Format(locMessage.DebugMessage, ex.Parameters);
            m_LocalizedContent = String.Format(locMessage.LocalizedMessage, ex.Parameters);

            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12Exception ex) Exited");
        }

        public SPSO12Message(SPSO12Exception ex, SPSO12MessageSeverity severity)
        {
            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12Exception ex, SPSO12MessageSeverity severity) Entered");

            m_Id = ex.MessageId;
            // Same as the previous constructor, except that the caller's severity replaces the
            // exception's Error.
            m_Severity = severity;

            SPSO12LocalizedMessage locMessage = LocalizedMessageRepository.GetLocalizedMessage(ex.Catalog) as SPSO12LocalizedMessage;
            m_Content = String.Format(locMessage.DebugMessage, ex.Parameters);
            m_LocalizedContent = String.Format(locMessage.LocalizedMessage, ex.Parameters);

            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12Exception ex, SPSO12MessageSeverity severity) Exited");
        }

        public SPSO12Message(Exception ex, SPSO12MessageSeverity severity)
        {
            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12Message message, String exceptionType, String exceptionMessage) Entered");

            // Any other exception is reported as UnexpectedError, with the exception's type name
            // filling "{0}" and its message filling "{1}", for example "System.FormatException"
            // and the text it was thrown with.
            m_Id = SPSO12MessageId.UnexpectedError;
            m_Severity = severity;

            SPSO12LocalizedMessage locMessage = LocalizedMessageRepository.GetLocalizedMessage(SPSO12LocalizedMessageCatalog.UnexpectedError) as SPSO12LocalizedMessage;
            m_Content = String.Format(locMessage.DebugMessage, ex.GetType().ToString(), ex.Message);
            m_LocalizedContent = String.Format(locMessage.LocalizedMessage, ex.GetType().ToString(), ex.Message);

            SPSO12Log.Verbose("SPSO12Message.SPSO12Message(SPSO12Message message, String exceptionType, String exceptionMessage) Exited");
        }

        /// <summary>
        /// Message Id of the message object
        /// </summary>
        public SPSO12MessageId Id
        {
            get
            {
                return m_Id;
            }
        }

        /// <summary>
        /// Content(English) of the message object
        /// </summary>
        public string Content
        {
            get
            {
                return m_Content;
            }
        }

        /// <summary>
        /// Severity of the message object
        /// </summary>
        public SPSO12MessageSeverity Severity
        {
            get
            {
                return m_Severity;
            }
        }

        /// <summary>
        /// Localized Content of the message object
        /// </summary>
        public string LocalizedContent
        {
            get
            {
                return m_LocalizedContent;
            }
        }
    }
}
