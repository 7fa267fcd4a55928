/*
 * Holds one requirement as four plain values: a type, an id, a name and optional data. The XmlType
 * and XmlAttribute markings map the type to the element name Requirement and each property to an
 * attribute named Type, Id, Name or Data. The constructors set every field, and each property
 * simply reads or writes its field with no checks.
 */
using System;
using System.Xml.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    [XmlType("Requirement")]
    class DLRequirementObject
    {
        DLRequirementObjectType m_RequirementType;
        string m_Id;
        string m_Name;
        string m_Data;

        /// <summary>
        /// The three-argument form leaves Data null. XML serialization omits a null string
        /// attribute rather than writing an empty one.
        /// </summary>
        public DLRequirementObject(DLRequirementObjectType type, string id, string name) : this(type, id, name, null) { }
        
        public DLRequirementObject(DLRequirementObjectType type, string id, string name, string data) {
            m_RequirementType = type;
            m_Id = id;
            m_Name = name;
            m_Data = data;
        }

        /// <summary>
        /// DataType string keeps the value as plain text with no schema conversion.
        /// </summary>
        [XmlAttribute (AttributeName = "Data", DataType = "string")]
        public string Data
        {
            get {
                return m_Data;
            }
            set {
                m_Data = value;
            }
        }

        [XmlAttribute(AttributeName = "Id", DataType = "string")]
        public string Id
        {
            get {
                return m_Id;
            }
            set {
                m_Id = value;
            }
        }

        [XmlAttribute(AttributeName = "Name", DataType = "string")]
        public string Name
        {
            get {
                return m_Name;
            }
            set {
                m_Name = value;
            }
        }

        /// <summary>
        /// Has no DataType, so the enum is written by its member name rather than a number.
        /// </summary>
        [XmlAttribute(AttributeName = "Type")]
        public DLRequirementObjectType RequirementType
        {
            get {
                return m_RequirementType;
            }
            set {
                m_RequirementType = value;
            }
        }
        
    }
}
