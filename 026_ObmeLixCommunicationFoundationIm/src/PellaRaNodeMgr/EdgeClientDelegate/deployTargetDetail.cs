using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class deployTargetDetail
    {
        private bool allowUpdateDBField;
        private bool autoStartRRServiceField;
        private bool hTTPSField;
        private string installDirectoryField;
        private bool installDriverField;
        private long msgCodeField;
        private int nodeIDField;
        private string passwordField;
        private int percentageField;
        private int portField;
        private string progressMessageField;
        private bool rebootField;
        private bool selectedField;
        private string serverNameField;
        private int statusField;
        private bool updatedDBField;
        private string usernameField;
        private string uuidField;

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
        public long msgCode
        {
            get
            {
                return this.msgCodeField;
            }
            set
            {
                this.msgCodeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int nodeID
        {
            get
            {
                return this.nodeIDField;
            }
            set
            {
                this.nodeIDField = value;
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
        public int percentage
        {
            get
            {
                return this.percentageField;
            }
            set
            {
                this.percentageField = value;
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
        public string progressMessage
        {
            get
            {
                return this.progressMessageField;
            }
            set
            {
                this.progressMessageField = value;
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
        public bool selected
        {
            get
            {
                return this.selectedField;
            }
            set
            {
                this.selectedField = value;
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
        public int status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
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

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string uuid
        {
            get
            {
                return this.uuidField;
            }
            set
            {
                this.uuidField = value;
            }
        }
    }
}
