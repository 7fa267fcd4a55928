/*
 * Models one web navigation node read from a data row and writes the node tree as nested XML.
 * Callers attach children through ChildNodes. Serialize writes a node's Element with its
 * attributes and MetaInfo, recurses into each child, and only then closes the element, so the XML
 * nesting mirrors the tree. A node with id 0, the root, writes no element of its own and only
 * writes its children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class WebNavNode
    {
        #region WebNavigationType
        /// <summary>
        /// Cast from row column 2; Link has the value 1.
        /// </summary>
        internal enum WebNavigationType
        {
            Page = 0,
            Link
        }
        #endregion

        /// <summary>
        /// Id of the root node
        /// </summary>
        public const int RootNodeId = 0; 

        #region Members
        private int m_id = 0;
        private int m_parentId = 0;
        private DateTime m_dateTimeParented;
        private WebNavigationType m_navType;
        private string m_name = null;
        private string m_url = null;

        private bool m_nonNavPage;
        private bool m_navSequence;
        private bool m_childOfSequence;
        private byte[] m_metaInfo = null;

        private List<WebNavNode> m_childNavNodeList;
        #endregion

        #region Constructors
        /// <summary>
        /// Reads columns by position: 0 id, 1 parent id, 2 type, 3 url, 4 name, 5 meta info, 6 to 8
        /// flags, and 9 the parenting time, which is converted to local time. A DBNull url becomes
        /// empty, and a url is made web-relative only for Page nodes that are not nav sequences.
        /// </summary>
        public WebNavNode(DataRow row, string webUrl)
        {
            this.m_id = (int)row[0];
            this.m_parentId = (int)row[1];
            this.m_dateTimeParented = ((DateTime)row[9]).ToLocalTime();
            this.m_navType = (WebNavigationType)Convert.ToInt32(row[2]);
            this.m_name = (string)row[4];

            if (row[5] != DBNull.Value)
            {
                this.m_metaInfo = (byte[])row[5];
            }

            this.m_nonNavPage = (bool)row[6];
            this.m_navSequence = (bool)row[7];
            this.m_childOfSequence = (bool)row[8];

            this.m_url = string.Empty;
            if (row[3] != DBNull.Value)
            {
                this.m_url = (string)row[3];
                if (m_navType == WebNavigationType.Page && !m_navSequence)
                {
                    this.m_url = Util.GetRelativeUrl(m_url, webUrl);
                }
            }

            this.m_childNavNodeList = new List<WebNavNode>();
        }
        #endregion

        #region Public Methods
        public int Id
        {
            get { return m_id; }
        }

        public int ParentId
        {
            get { return m_parentId; }
        }

        public ICollection<WebNavNode> ChildNodes
        {
            get { return this.m_childNavNodeList; }
        }
        #endregion

        #region Helper Functions
        /// <summary>
        /// Splits an XML date-time string into date, time, fraction and offset tokens; the '-' of a
        /// negative offset splits as well.
        /// </summary>
        static readonly char[] Separator = new char[] { '-', '.', 'T', ':', '+' };
        static readonly string[] Mon = new string[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };

        /// <summary>
        /// Formats as "day Mon year hh:mm:ss" followed by the offset sign and its hour and minute
        /// digits with no colon between them. Tokens 0 to 5 hold year, month, day, hour, minute and
        /// second. The offset comes from the last two tokens, so a fractional-second token does not
        /// shift it. The sign is '+' only when the string contains '+', otherwise it is '-'.
        /// </summary>
        string ConvertTime(DateTime tm)
        {
            string[] tokens; string tzFormat = "+"; string time;

            string sVal = XmlConvert.ToString(tm, XmlDateTimeSerializationMode.Local);
            tokens = sVal.Split(Separator);

            if (-1 == sVal.IndexOf('+')) tzFormat = "-";

            time = String.Format("{0} {1} {2} {3}:{4}:{5} {6}{7}{8}", tokens[2], Mon[Convert.ToInt32(tokens[1]) - 1], tokens[0],
                                    tokens[3], tokens[4], tokens[5], tzFormat, tokens[tokens.Length - 2], tokens[tokens.Length - 1]);

            return time;
        }

        /// <summary>
        /// Writes a flag key with the fixed value "BW|true".
        /// </summary>
        void WriteMetaKey(XmlTextWriter xtw, String name)
        {
            xtw.WriteStartElement("MetaKey");
            xtw.WriteAttributeString("Name", name);
            xtw.WriteAttributeString("Value", "BW|true");
            xtw.WriteEndElement();
        }


        void WriteMetaKey(XmlTextWriter xtw, String name, String value)
        {
            xtw.WriteStartElement("MetaKey");
            xtw.WriteAttributeString("Name", name);
            xtw.WriteAttributeString("Value", value);
            xtw.WriteEndElement();
        }
        /// <summary>
        /// Always writes a MetaInfo element, which may be empty. Stored meta pairs other than
        /// vti_encoding come first, then a flag key for a top-level node (parent 0) and one for
        /// each set boolean.
        /// </summary>
        void WriteMetaInfo(XmlTextWriter xtw)
        {
            xtw.WriteStartElement("MetaInfo");

            if (m_metaInfo != null)
            {
                Dictionary<string, string> metaDict = Util.ParseMetaInfo(m_metaInfo, ":");
                foreach (KeyValuePair<string, string> dictEntry in metaDict)
                {
                    if (dictEntry.Key != "vti_encoding")
                    {
                        WriteMetaKey(xtw, dictEntry.Key, dictEntry.Value);
                    }
                }
            }

            if (0 == m_parentId)
            {
                WriteMetaKey(xtw, "vti_globalpage");
            }
            if (m_nonNavPage)
            {
                WriteMetaKey(xtw, "vti_nonnavpage");
            }
            if (m_navSequence)
            {
                WriteMetaKey(xtw, "vti_navsequence");
            }
            if (m_childOfSequence)
            {
                WriteMetaKey(xtw, "vti_navsequencechild");
            }

            xtw.WriteEndElement();
        }

        /// <summary>
        /// The start and end writes share the same id test, so elements stay balanced while the
        /// id-0 root only contributes its children.
        /// </summary>
        public void Serialize(XmlTextWriter xtw)
        {
            if (0 != m_id)
            {
                xtw.WriteStartElement("Element");
                xtw.WriteAttributeString("Id", m_id.ToString());
                xtw.WriteAttributeString("DateTimeParented", ConvertTime(m_dateTimeParented));
                xtw.WriteAttributeString("Type", m_navType.ToString());
                xtw.WriteAttributeString("Name", m_name);
                xtw.WriteAttributeString("Url", m_url);
                WriteMetaInfo(xtw);
            }

            foreach (WebNavNode childNode in m_childNavNodeList)
            {
                childNode.Serialize(xtw);
            }

            if (0 != m_id)
            {
                xtw.WriteEndElement();
            }

        }
        #endregion
    }
}
