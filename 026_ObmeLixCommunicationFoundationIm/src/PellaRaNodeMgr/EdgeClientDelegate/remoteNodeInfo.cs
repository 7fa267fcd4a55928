using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    [GeneratedCode("wsdl", "2.0.50727.42"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class remoteNodeInfo
    {
        private bool pellaRaBackInstalledField;
        private int pellaRaPortNumberField;
        private protocol pellaRaProtocolField;
        private bool pellaRaProtocolFieldSpecified;
        private ABFunc_ServerType pellaRaTypeField;
        private bool pellaRaTypeFieldSpecified;
        private string pellaRaVersionField;
        private string d2DBuildNumberField;
        private bool d2DInstalledField;
        private string d2DMajorVersionField;
        private string d2DMinorVersionField;
        private int d2DPortNumberField;
        private protocol d2DProtocolField;
        private bool d2DProtocolFieldSpecified;
        private string d2DUUIDField;
        private bool exchangeInstalledField;
        private ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate.gdbServerType gdbTypeField;
        private bool gdbTypeFieldSpecified;
        private string hostEdgeServerField;
        private string osDescriptionField;
        private string osVersionField;
        private bool sQLServerInstalledField;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool PellaRaBackInstalled
        {
            get
            {
                return this.pellaRaBackInstalledField;
            }
            set
            {
                this.pellaRaBackInstalledField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int PellaRaPortNumber
        {
            get
            {
                return this.pellaRaPortNumberField;
            }
            set
            {
                this.pellaRaPortNumberField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public protocol PellaRaProtocol
        {
            get
            {
                return this.pellaRaProtocolField;
            }
            set
            {
                this.pellaRaProtocolField = value;
            }
        }

        [XmlIgnore]
        public bool PellaRaProtocolSpecified
        {
            get
            {
                return this.pellaRaProtocolFieldSpecified;
            }
            set
            {
                this.pellaRaProtocolFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public ABFunc_ServerType PellaRaType
        {
            get
            {
                return this.pellaRaTypeField;
            }
            set
            {
                this.pellaRaTypeField = value;
            }
        }

        [XmlIgnore]
        public bool PellaRaTypeSpecified
        {
            get
            {
                return this.pellaRaTypeFieldSpecified;
            }
            set
            {
                this.pellaRaTypeFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string PellaRaVersion
        {
            get
            {
                return this.pellaRaVersionField;
            }
            set
            {
                this.pellaRaVersionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string d2DBuildNumber
        {
            get
            {
                return this.d2DBuildNumberField;
            }
            set
            {
                this.d2DBuildNumberField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool d2DInstalled
        {
            get
            {
                return this.d2DInstalledField;
            }
            set
            {
                this.d2DInstalledField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string d2DMajorVersion
        {
            get
            {
                return this.d2DMajorVersionField;
            }
            set
            {
                this.d2DMajorVersionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string d2DMinorVersion
        {
            get
            {
                return this.d2DMinorVersionField;
            }
            set
            {
                this.d2DMinorVersionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int d2DPortNumber
        {
            get
            {
                return this.d2DPortNumberField;
            }
            set
            {
                this.d2DPortNumberField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public protocol d2DProtocol
        {
            get
            {
                return this.d2DProtocolField;
            }
            set
            {
                this.d2DProtocolField = value;
            }
        }

        [XmlIgnore]
        public bool d2DProtocolSpecified
        {
            get
            {
                return this.d2DProtocolFieldSpecified;
            }
            set
            {
                this.d2DProtocolFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string d2DUUID
        {
            get
            {
                return this.d2DUUIDField;
            }
            set
            {
                this.d2DUUIDField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool exchangeInstalled
        {
            get
            {
                return this.exchangeInstalledField;
            }
            set
            {
                this.exchangeInstalledField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate.gdbServerType gdbType
        {
            get
            {
                return this.gdbTypeField;
            }
            set
            {
                this.gdbTypeField = value;
            }
        }

        [XmlIgnore]
        public bool gdbTypeSpecified
        {
            get
            {
                return this.gdbTypeFieldSpecified;
            }
            set
            {
                this.gdbTypeFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string hostEdgeServer
        {
            get
            {
                return this.hostEdgeServerField;
            }
            set
            {
                this.hostEdgeServerField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string osDescription
        {
            get
            {
                return this.osDescriptionField;
            }
            set
            {
                this.osDescriptionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string osVersion
        {
            get
            {
                return this.osVersionField;
            }
            set
            {
                this.osVersionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool SQLServerInstalled
        {
            get
            {
                return this.sQLServerInstalledField;
            }
            set
            {
                this.sQLServerInstalledField = value;
            }
        }
    }
}
