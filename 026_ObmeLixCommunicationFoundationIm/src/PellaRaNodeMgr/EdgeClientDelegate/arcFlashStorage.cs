namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public partial class arcFlashStorage : replicationDestination {
        
        private int desCompressTypeField;

        private string hostNameField;

        private int memorySizeInMBField;

        private bool memorySizeInMBFieldSpecified;

        private string moniteeHostNameField;

        private int monitorPortField;

        private string monitorProtocolField;

        private int networkThrottlingInKBField;

        private bool networkThrottlingInKBFieldSpecified;

        private string passwordField;

        private string pathField;

        private int portField;

        private string userNameField;

        private string vMLocationPathField;

        private string virtualMachineGuidField;

        private int virtualMachineProcessorNumberField;

        private bool virtualMachineProcessorNumberFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int desCompressType {
            get {
                return this.desCompressTypeField;
            }
            set {
                this.desCompressTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int memorySizeInMB {
            get {
                return this.memorySizeInMBField;
            }
            set {
                this.memorySizeInMBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memorySizeInMBSpecified {
            get {
                return this.memorySizeInMBFieldSpecified;
            }
            set {
                this.memorySizeInMBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string moniteeHostName {
            get {
                return this.moniteeHostNameField;
            }
            set {
                this.moniteeHostNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int monitorPort {
            get {
                return this.monitorPortField;
            }
            set {
                this.monitorPortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string monitorProtocol {
            get {
                return this.monitorProtocolField;
            }
            set {
                this.monitorProtocolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int NetworkThrottlingInKB {
            get {
                return this.networkThrottlingInKBField;
            }
            set {
                this.networkThrottlingInKBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NetworkThrottlingInKBSpecified {
            get {
                return this.networkThrottlingInKBFieldSpecified;
            }
            set {
                this.networkThrottlingInKBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string VMLocationPath {
            get {
                return this.vMLocationPathField;
            }
            set {
                this.vMLocationPathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string virtualMachineGuid {
            get {
                return this.virtualMachineGuidField;
            }
            set {
                this.virtualMachineGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int virtualMachineProcessorNumber {
            get {
                return this.virtualMachineProcessorNumberField;
            }
            set {
                this.virtualMachineProcessorNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualMachineProcessorNumberSpecified {
            get {
                return this.virtualMachineProcessorNumberFieldSpecified;
            }
            set {
                this.virtualMachineProcessorNumberFieldSpecified = value;
            }
        }
    }
}
