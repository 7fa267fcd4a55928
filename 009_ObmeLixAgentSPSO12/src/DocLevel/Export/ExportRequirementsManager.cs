/*
 * Gathers deployment requirements in memory, keyed by id string, then writes them as Requirement
 * elements to Requirements.xml in the data folder. Every Add method goes through one private Add
 * that keeps the first entry per key, so all requirement types share one key space. Serialize
 * writes all entries and ends with Close, and the Writer property opens the file and the root
 * element on first use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    class ExportRequirementsManager
    {
        string m_dataFilePath;
        FileStream m_FileStream = null;
        XmlTextWriter m_XmlWriter = null;
        Dictionary<string, DLRequirementObject> m_RequirementList;
        DLEnvironmentInfo m_environmentInfo;

        public ExportRequirementsManager(string dataFilePath, DLEnvironmentInfo envInfo)
        {
            m_dataFilePath = dataFilePath;
            m_RequirementList = new Dictionary<string, DLRequirementObject>();
            m_environmentInfo = envInfo;
        }

        private bool Add(DLRequirementObjectType type, string id, string name)
        {
            return Add(type, id, name, null);
        }
        /// <summary>
        /// Returns false for an id already recorded and leaves the existing entry unchanged.
        /// </summary>
        private bool Add(DLRequirementObjectType type, string id, string name, string data)
        {
            if (m_RequirementList.ContainsKey(id))
            {
                return false;
            }

            m_RequirementList[id] = new DLRequirementObject(type, id, name, data);

            return true;
        }

        public bool AddFeatureDefinition(Guid featureId, string definitionName)
        {
            return Add(DLRequirementObjectType.FeatureDefinition, featureId.ToString(), definitionName);
        }

        /// <summary>
        /// The key is the invariant-culture lcid, e.g. 1033 gives "1033"; the display-name lookup
        /// runs only for an lcid not yet recorded.
        /// </summary>
        public bool AddLanguage(int lcid)
        {
            string lcidStr = lcid.ToString(CultureInfo.InvariantCulture);
            string lcidName = lcidStr;

            if (!m_RequirementList.ContainsKey(lcidStr))
            {
                lcidName = m_environmentInfo.GetLanguageDisplayName(lcid);
                return Add(DLRequirementObjectType.Language, lcidStr, lcidName);
            }

            return false;
        }

        /// <summary>
        /// Keyed by name, with the type id placed in the Name attribute, so a second web part with
        /// the same name is dropped.
        /// </summary>
        public bool AddWebPart(Guid typeId, string name)
        {
            return Add(DLRequirementObjectType.WebPart, name, typeId.ToString());
        }

        /// <summary>
        /// The key joins name and id with '#', e.g. "X" and 2 give "X#2"; Name holds the lcid and
        /// Data its language display name.
        /// </summary>
        public bool AddWebTemplate(int id, string name, int lcid)
        {
            string localizedName = null;
            localizedName = m_environmentInfo.GetLanguageDisplayName(lcid);
            return Add(DLRequirementObjectType.WebTemplate, name + "#" + id.ToString(CultureInfo.InvariantCulture), lcid.ToString(CultureInfo.InvariantCulture), localizedName);
        }

        /// <summary>
        /// Goes through Writer, so it creates the file with an empty root if nothing was written
        /// before.
        /// </summary>
        public void Close()
        {
            Writer.WriteEndElement();
            Writer.WriteEndDocument();

            if (null != m_XmlWriter)
            {
                m_XmlWriter.Close();
            }

            if (null != m_FileStream)
            {
                m_FileStream.Close();
            }
        }

        /// <summary>
        /// Data is omitted when null or empty; the finally block closes the file even when writing
        /// fails part-way.
        /// </summary>
        public void Serialize()
        {
            try
            {
                System.Collections.IDictionaryEnumerator iter = m_RequirementList.GetEnumerator();
                while (iter.MoveNext())
                {
                    DLRequirementObject requirement = (DLRequirementObject)iter.Value;
                    Writer.WriteStartElement("Requirement");
                    Writer.WriteAttributeString("Type", requirement.RequirementType.ToString());
                    Writer.WriteAttributeString("Id", requirement.Id);
                    Writer.WriteAttributeString("Name", requirement.Name);

                    if (!string.IsNullOrEmpty(requirement.Data))
                    {
                        Writer.WriteAttributeString("Data", requirement.Data);
                    }

                    Writer.WriteEndElement();
                }
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// First access creates or replaces Requirements.xml under m_dataFilePath as UTF-8 with
        /// four-space indentation and opens the namespaced Requirements root; later calls reuse
        /// that writer.
        /// </summary>
        internal XmlWriter Writer
        {
            get
            {
                if (m_XmlWriter == null)
                {
                    FileInfo fi = new FileInfo(Path.Combine(m_dataFilePath,
                        "Requirements.xml"));
                    m_FileStream = fi.Create();
                    m_XmlWriter = new XmlTextWriter(m_FileStream, System.Text.Encoding.UTF8);
                    m_XmlWriter.Formatting = Formatting.Indented;
                    m_XmlWriter.Indentation = 4;
                    m_XmlWriter.WriteStartDocument();
                    m_XmlWriter.WriteStartElement("Requirements", "urn:deployment-requirements-schema");
                }
                return m_XmlWriter;
            }
        }
    }
}
