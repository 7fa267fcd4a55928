using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class discoveryOption
    {
        private int idField;
        private string targetComputerNameField;
        private string userNameField;
        private string passwordField;
        private discoveryOperatingSystem nodeOperatingSystemField;
        private bool nodeOperatingSystemFieldSpecified;
        private discoveryApplication?[] applicationFilterField;
        private string computerNameFilterField;
        private int udpTimeoutField;
        private int udpPortField;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string targetComputerName
        {
            get
            {
                return this.targetComputerNameField;
            }
            set
            {
                this.targetComputerNameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string userName
        {
            get
            {
                return this.userNameField;
            }
            set
            {
                this.userNameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public discoveryOperatingSystem nodeOperatingSystem
        {
            get
            {
                return this.nodeOperatingSystemField;
            }
            set
            {
                this.nodeOperatingSystemField = value;
            }
        }

        [XmlIgnore]
        public bool nodeOperatingSystemSpecified
        {
            get
            {
                return this.nodeOperatingSystemFieldSpecified;
            }
            set
            {
                this.nodeOperatingSystemFieldSpecified = value;
            }
        }

        [XmlElement("applicationFilter", Form=XmlSchemaForm.Unqualified, IsNullable=true)]
        public discoveryApplication?[] applicationFilter
        {
            get
            {
                return this.applicationFilterField;
            }
            set
            {
                this.applicationFilterField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string computerNameFilter
        {
            get
            {
                return this.computerNameFilterField;
            }
            set
            {
                this.computerNameFilterField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int udpTimeout
        {
            get
            {
                return this.udpTimeoutField;
            }
            set
            {
                this.udpTimeoutField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int udpPort
        {
            get
            {
                return this.udpPortField;
            }
            set
            {
                this.udpPortField = value;
            }
        }
    }
}
