/*
 * Pairs a string with an XmlStringType tag; WebPartSerializer wraps a row's schema XML in it,
 * marked Element. Both values are set by the constructor and only read afterwards.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    internal class XmlString
    {
        private string m_innerString;
        private XmlStringType m_type;

        private XmlString() { }

        public XmlString(string innerString, XmlStringType type)
        {
            m_innerString = innerString;
            m_type = type;
        }

        public string InnerString
        {
            get { return m_innerString; }
        }

        public XmlStringType Type
        {
            get { return m_type; }
        }
    }
}
