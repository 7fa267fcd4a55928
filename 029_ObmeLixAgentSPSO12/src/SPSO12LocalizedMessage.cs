/*
 * Holds one catalog message in two forms, a fixed debug text and a localized text. The localized
 * text is resolved once, in the constructor, through SPSO12Resource. When the resource id is not
 * found, or no resource table was loaded, the localized text is simply the debug text.
 * SPSO12Message reads both forms as format templates.
 */
namespace ObmeLix.Agent.SPSO12
{
    public class SPSO12LocalizedMessage : ISPSO12LocalizedMessage
    {
        private readonly string m_LocalizedMessageId;
        private readonly string m_DebugMessage;
        private readonly string m_LocalizedMessage;

        public SPSO12LocalizedMessage(string localizedMessageId, string debugMessage)
        {
            SPSO12Log.Verbose("SPSO12LocalizedMessage.SPSO12LocalizedMessage() Entered");

            m_LocalizedMessageId = localizedMessageId;
            m_DebugMessage = debugMessage;
            m_LocalizedMessage = SPSO12Resource.GetResourceString(m_LocalizedMessageId, m_DebugMessage);

            SPSO12Log.Verbose("SPSO12LocalizedMessage.SPSO12LocalizedMessage() Exited");
        }

        public string LocalizedMessageId
        {
            get
            {
                return m_LocalizedMessageId;
            }
        }

        public string DebugMessage
        {
            get
            {
                return m_DebugMessage;
            }
        }

        public string LocalizedMessage
        {
            get
            {
                return m_LocalizedMessage;
            }
        }
    }
}
