namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(arcFlashStorage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(sharedFolder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(evteToESXStorage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(evteToVirtualCenterStorage))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public abstract partial class replicationDestination {
        
        private string backupSessionField;

        private protocol1 destProtocolField;

        private bool destProtocolFieldSpecified;

        private diskDestination[] diskDesinationsField;

        private string lastBackupDiskField;

        private networkAdapter[] networkAdaptersField;

        private string oldDestFolderField;

        private bool proxyEnabledField;

        private string repSubRootField;

        private string resourcePoolField;

        private string resourcePoolRefField;

        private string virtualMachineDisplayNameField;

        private string vmNameField;

        private string vmUUIDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string BackupSession {
            get {
                return this.backupSessionField;
            }
            set {
                this.backupSessionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public protocol1 destProtocol {
            get {
                return this.destProtocolField;
            }
            set {
                this.destProtocolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destProtocolSpecified {
            get {
                return this.destProtocolFieldSpecified;
            }
            set {
                this.destProtocolFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("DiskDestination", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public diskDestination[] DiskDesinations {
            get {
                return this.diskDesinationsField;
            }
            set {
                this.diskDesinationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string LastBackupDisk {
            get {
                return this.lastBackupDiskField;
            }
            set {
                this.lastBackupDiskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("NetworkAdapter", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public networkAdapter[] NetworkAdapters {
            get {
                return this.networkAdaptersField;
            }
            set {
                this.networkAdaptersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string oldDestFolder {
            get {
                return this.oldDestFolderField;
            }
            set {
                this.oldDestFolderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool proxyEnabled {
            get {
                return this.proxyEnabledField;
            }
            set {
                this.proxyEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string repSubRoot {
            get {
                return this.repSubRootField;
            }
            set {
                this.repSubRootField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResourcePool {
            get {
                return this.resourcePoolField;
            }
            set {
                this.resourcePoolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResourcePoolRef {
            get {
                return this.resourcePoolRefField;
            }
            set {
                this.resourcePoolRefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string virtualMachineDisplayName {
            get {
                return this.virtualMachineDisplayNameField;
            }
            set {
                this.virtualMachineDisplayNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmName {
            get {
                return this.vmNameField;
            }
            set {
                this.vmNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmUUID {
            get {
                return this.vmUUIDField;
            }
            set {
                this.vmUUIDField = value;
            }
        }
    }
}
