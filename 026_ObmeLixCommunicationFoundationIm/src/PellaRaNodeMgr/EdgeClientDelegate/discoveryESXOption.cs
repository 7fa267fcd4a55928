using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class discoveryESXOption
    {
        private string esxHostField;
        private string esxPasswordField;
        private string esxServerNameField;
        private string esxUserNameField;
        private int idField;
        private bool ignoreCertificateField;
        private int portField;
        private protocol protocolField;
        private bool protocolFieldSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string esxHost
        {
            get
            {
                return this.esxHostField;
            }
            set
            {
                this.esxHostField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string esxPassword
        {
            get
            {
                return this.esxPasswordField;
            }
            set
            {
                this.esxPasswordField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string esxServerName
        {
            get
            {
                return this.esxServerNameField;
            }
            set
            {
                this.esxServerNameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string esxUserName
        {
            get
            {
                return this.esxUserNameField;
            }
            set
            {
                this.esxUserNameField = value;
            }
        }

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
        public bool ignoreCertificate
        {
            get
            {
                return this.ignoreCertificateField;
            }
            set
            {
                this.ignoreCertificateField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int port
        {
            get
            {
                return this.portField;
            }
            set
            {
                this.portField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public protocol protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        [XmlIgnore]
        public bool protocolSpecified
        {
            get
            {
                return this.protocolFieldSpecified;
            }
            set
            {
                this.protocolFieldSpecified = value;
            }
        }
    }
}
