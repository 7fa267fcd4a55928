namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public partial class evteToESXStorage : replicationDestination {
        
        private string dataStorageField;

        private string dataStoragePathField;

        private string eSXHostNameField;

        private string eSXPasswordField;

        private string eSXUserNameField;

        private string hAMonitorHostNameField;

        private string hAMonitorPasswordField;

        private int hAMonitorPortField;

        private string hAMonitorUserNameField;

        private int memorySizeInMBField;

        private string passwordField;

        private int portField;

        private string protocolField;

        private string userNameField;

        private int virtualMachineProcessorNumberField;

        private string vmDatastoreField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataStorage {
            get {
                return this.dataStorageField;
            }
            set {
                this.dataStorageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string dataStoragePath {
            get {
                return this.dataStoragePathField;
            }
            set {
                this.dataStoragePathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ESXHostName {
            get {
                return this.eSXHostNameField;
            }
            set {
                this.eSXHostNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ESXPassword {
            get {
                return this.eSXPasswordField;
            }
            set {
                this.eSXPasswordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ESXUserName {
            get {
                return this.eSXUserNameField;
            }
            set {
                this.eSXUserNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HAMonitorHostName {
            get {
                return this.hAMonitorHostNameField;
            }
            set {
                this.hAMonitorHostNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HAMonitorPassword {
            get {
                return this.hAMonitorPasswordField;
            }
            set {
                this.hAMonitorPasswordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int HAMonitorPort {
            get {
                return this.hAMonitorPortField;
            }
            set {
                this.hAMonitorPortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HAMonitorUserName {
            get {
                return this.hAMonitorUserNameField;
            }
            set {
                this.hAMonitorUserNameField = value;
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
        public string protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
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
        public int virtualMachineProcessorNumber {
            get {
                return this.virtualMachineProcessorNumberField;
            }
            set {
                this.virtualMachineProcessorNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmDatastore {
            get {
                return this.vmDatastoreField;
            }
            set {
                this.vmDatastoreField = value;
            }
        }
    }
}
