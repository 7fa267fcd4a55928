using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class nodeRegistrationInfo
    {
        private int abAuthModeField;
        private int pellaraPortField;
        private protocol pellaraProtocolField;
        private bool pellaraProtocolFieldSpecified;
        private string carootPasswordField;
        private string carootUsernameField;
        private int d2dPortField;
        private protocol d2dProtocolField;
        private bool d2dProtocolFieldSpecified;
        private int idField;
        private string nodeDescriptionField;
        private remoteNodeInfo nodeInfoField;
        private string nodeNameField;
        private string passwordField;
        private bool physicsMachineField;
        private bool registerPellaRaBackupField;
        private bool registerD2DField;
        private string usernameField;
        private bool vCMMoniteeField;
        private bool vCMMonitorField;
        private bool evteToVMField;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int abAuthMode
        {
            get
            {
                return this.abAuthModeField;
            }
            set
            {
                this.abAuthModeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int pellaraPort
        {
            get
            {
                return this.pellaraPortField;
            }
            set
            {
                this.pellaraPortField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public protocol pellaraProtocol
        {
            get
            {
                return this.pellaraProtocolField;
            }
            set
            {
                this.pellaraProtocolField = value;
            }
        }

        [XmlIgnore]
        public bool pellaraProtocolSpecified
        {
            get
            {
                return this.pellaraProtocolFieldSpecified;
            }
            set
            {
                this.pellaraProtocolFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string carootPassword
        {
            get
            {
                return this.carootPasswordField;
            }
            set
            {
                this.carootPasswordField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string carootUsername
        {
            get
            {
                return this.carootUsernameField;
            }
            set
            {
                this.carootUsernameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int d2dPort
        {
            get
            {
                return this.d2dPortField;
            }
            set
            {
                this.d2dPortField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public protocol d2dProtocol
        {
            get
            {
                return this.d2dProtocolField;
            }
            set
            {
                this.d2dProtocolField = value;
            }
        }

        [XmlIgnore]
        public bool d2dProtocolSpecified
        {
            get
            {
                return this.d2dProtocolFieldSpecified;
            }
            set
            {
                this.d2dProtocolFieldSpecified = value;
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
        public string nodeDescription
        {
            get
            {
                return this.nodeDescriptionField;
            }
            set
            {
                this.nodeDescriptionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public remoteNodeInfo nodeInfo
        {
            get
            {
                return this.nodeInfoField;
            }
            set
            {
                this.nodeInfoField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string nodeName
        {
            get
            {
                return this.nodeNameField;
            }
            set
            {
                this.nodeNameField = value;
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
        public bool physicsMachine
        {
            get
            {
                return this.physicsMachineField;
            }
            set
            {
                this.physicsMachineField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool registerPellaRaBackup
        {
            get
            {
                return this.registerPellaRaBackupField;
            }
            set
            {
                this.registerPellaRaBackupField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool registerD2D
        {
            get
            {
                return this.registerD2DField;
            }
            set
            {
                this.registerD2DField = value;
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
        public bool VCMMonitee
        {
            get
            {
                return this.vCMMoniteeField;
            }
            set
            {
                this.vCMMoniteeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool VCMMonitor
        {
            get
            {
                return this.vCMMonitorField;
            }
            set
            {
                this.vCMMonitorField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool EvteToVM
        {
            get
            {
                return this.evteToVMField;
            }
            set
            {
                this.evteToVMField = value;
            }
        }
    }
}
