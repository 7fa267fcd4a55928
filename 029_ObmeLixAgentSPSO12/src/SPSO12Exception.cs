/*
 * Exception that holds no text of its own, only what is needed to build a message later: a message
 * id, a catalog entry, format parameters and a severity that is always Error. The SPSO12Message
 * constructors turn it into debug and localized text by looking up the catalog entry and
 * formatting it with these parameters.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    public class SPSO12Exception : Exception
    {
        private readonly SPSO12MessageId m_MessageId;
        private readonly SPSO12MessageSeverity m_Severity;
        private readonly SPSO12LocalizedMessageCatalog m_Catalog;
        private readonly Object[] m_Parameters;

        /// <summary>
        /// No message is passed to the base constructor, so Exception.Message holds only the
        /// runtime's default text and callers use the properties instead.
        /// </summary>
        public SPSO12Exception(SPSO12MessageId messageId, SPSO12LocalizedMessageCatalog catalog, params Object[] parameters)
        {
            SPSO12Log.Verbose("SPSO12Exception.SPSO12Exception() Entered");

            m_MessageId = messageId;
            m_Severity = SPSO12MessageSeverity.Error;
            m_Parameters = parameters;
            m_Catalog = catalog;

            SPSO12Log.Verbose("SPSO12Exception.SPSO12Exception() Exited");
        }

        public SPSO12MessageId MessageId
        {
            get
            {
                return m_MessageId;
            }
        }

        public SPSO12MessageSeverity Severity
        {
            get
            {
                return m_Severity;
            }
        }

        public SPSO12LocalizedMessageCatalog Catalog
        {
            get
            {
                return m_Catalog;
            }
        }

        public Object[] Parameters
        {
            get
            {
                return m_Parameters;
            }
        }
    }
}
