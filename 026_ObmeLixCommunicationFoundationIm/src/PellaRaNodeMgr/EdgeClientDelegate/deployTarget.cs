using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class deployTarget
    {
        private bool allowUpdateDBField;
        private bool autoStartRRServiceField;
        private bool hTTPSField;
        private string installDirectoryField;
        private bool installDriverField;
        private string passwordField;
        private int portField;
        private bool rebootField;
        private string serverNameField;
        private bool updatedDBField;
        private string usernameField;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool allowUpdateDB
        {
            get
            {
                return this.allowUpdateDBField;
            }
            set
            {
                this.allowUpdateDBField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool autoStartRRService
        {
            get
            {
                return this.autoStartRRServiceField;
            }
            set
            {
                this.autoStartRRServiceField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool HTTPS
        {
            get
            {
                return this.hTTPSField;
            }
            set
            {
                this.hTTPSField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string installDirectory
        {
            get
            {
                return this.installDirectoryField;
            }
            set
            {
                this.installDirectoryField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool installDriver
        {
            get
            {
                return this.installDriverField;
            }
            set
            {
                this.installDriverField = value;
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
        public bool reboot
        {
            get
            {
                return this.rebootField;
            }
            set
            {
                this.rebootField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string serverName
        {
            get
            {
                return this.serverNameField;
            }
            set
            {
                this.serverNameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool updatedDB
        {
            get
            {
                return this.updatedDBField;
            }
            set
            {
                this.updatedDBField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }
    }
}
