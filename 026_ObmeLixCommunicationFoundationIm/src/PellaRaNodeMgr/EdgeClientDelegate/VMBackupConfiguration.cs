using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://backup.data.webservice.agent.vendor.example/xsd")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VSphereBackupConfiguration))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VMBackupConfiguration))]
    public class BaseVSpherePolicy {
        
        private string destinationField;
        
        private string userNameField;
        
        private string passwordField;
        
        private int retentionCountField;
        
        private int compressionLevelField;
        
        private bool enableEncryptionField;
        
        private int encryptionAlgorithmField;
        
        private string encryptionKeyField;
        
        private long throttlingField;
        
        private string commandBeforeBackupField;
        
        private string commandAfterBackupField;
        
        private string commandAfterSnapshotField;
        
        private bool enablePreExitCodeField;
        
        private int preExitCodeField;
        
        private bool skipJobField;
        
        private string prePostUserNameField;
        
        private string prePostPasswordField;
        
        private bool changedBackupDestField;
        
        private int changedBackupDestTypeField;
        
        private long backupStartTimeField;
        
        private long purgeSQLLogDaysField;
        
        private long purgeExchangeLogDaysField;
        
        private bool enableSpaceNotificationField;
        
        private double spaceMeasureNumField;
        
        private string spaceMeasureUnitField;
        
        private bool allowSendEmailField;
        
        private bool hasSendEmailField;
        
        private int spaceSavedAfterCompressionField;
        
        private int growthRateField;
        
        private string adminUserNameField;
        
        private string adminPasswordField;
        
        private BackupEmail emailField;
        
        private BackupSchedule fullBackupScheduleField;
        
        private BackupSchedule incrementalBackupScheduleField;
        
        private BackupSchedule resyncBackupScheduleField;
        
        private VSphereProxy vSphereProxyField;
        
        /// <remarks/>
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int retentionCount {
            get {
                return this.retentionCountField;
            }
            set {
                this.retentionCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int compressionLevel {
            get {
                return this.compressionLevelField;
            }
            set {
                this.compressionLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool enableEncryption {
            get {
                return this.enableEncryptionField;
            }
            set {
                this.enableEncryptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int encryptionAlgorithm {
            get {
                return this.encryptionAlgorithmField;
            }
            set {
                this.encryptionAlgorithmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string encryptionKey {
            get {
                return this.encryptionKeyField;
            }
            set {
                this.encryptionKeyField = value;
            }
        }
        
        /// <remarks/>
        public long throttling {
            get {
                return this.throttlingField;
            }
            set {
                this.throttlingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string commandBeforeBackup {
            get {
                return this.commandBeforeBackupField;
            }
            set {
                this.commandBeforeBackupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string commandAfterBackup {
            get {
                return this.commandAfterBackupField;
            }
            set {
                this.commandAfterBackupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string commandAfterSnapshot {
            get {
                return this.commandAfterSnapshotField;
            }
            set {
                this.commandAfterSnapshotField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool enablePreExitCode {
            get {
                return this.enablePreExitCodeField;
            }
            set {
                this.enablePreExitCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int preExitCode {
            get {
                return this.preExitCodeField;
            }
            set {
                this.preExitCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool skipJob {
            get {
                return this.skipJobField;
            }
            set {
                this.skipJobField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string prePostUserName {
            get {
                return this.prePostUserNameField;
            }
            set {
                this.prePostUserNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string prePostPassword {
            get {
                return this.prePostPasswordField;
            }
            set {
                this.prePostPasswordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool changedBackupDest {
            get {
                return this.changedBackupDestField;
            }
            set {
                this.changedBackupDestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int changedBackupDestType {
            get {
                return this.changedBackupDestTypeField;
            }
            set {
                this.changedBackupDestTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public long backupStartTime {
            get {
                return this.backupStartTimeField;
            }
            set {
                this.backupStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public long purgeSQLLogDays {
            get {
                return this.purgeSQLLogDaysField;
            }
            set {
                this.purgeSQLLogDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public long purgeExchangeLogDays {
            get {
                return this.purgeExchangeLogDaysField;
            }
            set {
                this.purgeExchangeLogDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool enableSpaceNotification {
            get {
                return this.enableSpaceNotificationField;
            }
            set {
                this.enableSpaceNotificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public double spaceMeasureNum {
            get {
                return this.spaceMeasureNumField;
            }
            set {
                this.spaceMeasureNumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string SpaceMeasureUnit {
            get {
                return this.spaceMeasureUnitField;
            }
            set {
                this.spaceMeasureUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool allowSendEmail {
            get {
                return this.allowSendEmailField;
            }
            set {
                this.allowSendEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public bool hasSendEmail {
            get {
                return this.hasSendEmailField;
            }
            set {
                this.hasSendEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int spaceSavedAfterCompression {
            get {
                return this.spaceSavedAfterCompressionField;
            }
            set {
                this.spaceSavedAfterCompressionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public int growthRate {
            get {
                return this.growthRateField;
            }
            set {
                this.growthRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string adminUserName {
            get {
                return this.adminUserNameField;
            }
            set {
                this.adminUserNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public string adminPassword {
            get {
                return this.adminPasswordField;
            }
            set {
                this.adminPasswordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public BackupEmail email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public BackupSchedule fullBackupSchedule {
            get {
                return this.fullBackupScheduleField;
            }
            set {
                this.fullBackupScheduleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public BackupSchedule incrementalBackupSchedule {
            get {
                return this.incrementalBackupScheduleField;
            }
            set {
                this.incrementalBackupScheduleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public BackupSchedule resyncBackupSchedule {
            get {
                return this.resyncBackupScheduleField;
            }
            set {
                this.resyncBackupScheduleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
        public VSphereProxy vSphereProxy {
            get {
                return this.vSphereProxyField;
            }
            set {
                this.vSphereProxyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
    public class VSphereBackupConfiguration : BaseVSpherePolicy {
        
        private BackupVM[] backupVMListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("backupVMList")]
        public BackupVM[] backupVMList {
            get {
                return this.backupVMListField;
            }
            set {
                this.backupVMListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
    public class VMBackupConfiguration : BaseVSpherePolicy {
        
        private BackupVM backupVMField;
        
        /// <remarks/>
        public BackupVM backupVM {
            get {
                return this.backupVMField;
            }
            set {
                this.backupVMField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
    public class BackupVM {
        
        private string vmNameField;
        
        private string usernameField;
        
        private string passwordField;
        
        private string uuidField;
        
        private string instanceUUIDField;
        
        private string esxServerNameField;
        
        private string esxUsernameField;
        
        private string esxPasswordField;
        
        private string protocolField;
        
        private int portField;
        
        private string destinationField;
        
        private string browseDestinationField;
        
        private string vmVMXField;
        
        private string vmHostNameField;
        
        private string desUsernameField;
        
        private string desPasswordField;
        
        private Disk[] disksField;
        
        /// <remarks/>
        public string vmName {
            get {
                return this.vmNameField;
            }
            set {
                this.vmNameField = value;
            }
        }
        
        /// <remarks/>
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
        
        /// <remarks/>
        public string instanceUUID {
            get {
                return this.instanceUUIDField;
            }
            set {
                this.instanceUUIDField = value;
            }
        }
        
        /// <remarks/>
        public string esxServerName {
            get {
                return this.esxServerNameField;
            }
            set {
                this.esxServerNameField = value;
            }
        }
        
        /// <remarks/>
        public string esxUsername {
            get {
                return this.esxUsernameField;
            }
            set {
                this.esxUsernameField = value;
            }
        }
        
        /// <remarks/>
        public string esxPassword {
            get {
                return this.esxPasswordField;
            }
            set {
                this.esxPasswordField = value;
            }
        }
        
        /// <remarks/>
        public string protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        /// <remarks/>
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        /// <remarks/>
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        /// <remarks/>
        public string browseDestination {
            get {
                return this.browseDestinationField;
            }
            set {
                this.browseDestinationField = value;
            }
        }
        
        /// <remarks/>
        public string vmVMX {
            get {
                return this.vmVMXField;
            }
            set {
                this.vmVMXField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://data.webservice.agent.vendor.example/xsd")]
        public string vmHostName {
            get {
                return this.vmHostNameField;
            }
            set {
                this.vmHostNameField = value;
            }
        }
        
        /// <remarks/>
        public string desUsername {
            get {
                return this.desUsernameField;
            }
            set {
                this.desUsernameField = value;
            }
        }
        
        /// <remarks/>
        public string desPassword {
            get {
                return this.desPasswordField;
            }
            set {
                this.desPasswordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("disks")]
        public Disk[] disks {
            get {
                return this.disksField;
            }
            set {
                this.disksField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
    public class Disk {
        
        private int diskNumberField;
        
        private long sizeField;
        
        private int signatureField;
        
        private int diskTypeField;
        
        private string controllerTypeField;
        
        private string partitionTypeField;
        
        private string diskUrlField;
        
        private string diskDataStoreField;
        
        private Volume[] volumesField;
        
        /// <remarks/>
        public int diskNumber {
            get {
                return this.diskNumberField;
            }
            set {
                this.diskNumberField = value;
            }
        }
        
        /// <remarks/>
        public long size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public int signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
        
        /// <remarks/>
        public int diskType {
            get {
                return this.diskTypeField;
            }
            set {
                this.diskTypeField = value;
            }
        }
        
        /// <remarks/>
        public string controllerType {
            get {
                return this.controllerTypeField;
            }
            set {
                this.controllerTypeField = value;
            }
        }
        
        /// <remarks/>
        public string partitionType {
            get {
                return this.partitionTypeField;
            }
            set {
                this.partitionTypeField = value;
            }
        }
        
        /// <remarks/>
        public string diskUrl {
            get {
                return this.diskUrlField;
            }
            set {
                this.diskUrlField = value;
            }
        }
        
        /// <remarks/>
        public string diskDataStore {
            get {
                return this.diskDataStoreField;
            }
            set {
                this.diskDataStoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volumes")]
        public Volume[] volumes {
            get {
                return this.volumesField;
            }
            set {
                this.volumesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
    public class Volume {
        
        private string volumeIDField;
        
        private string driverLetterField;
        
        /// <remarks/>
        public string volumeID {
            get {
                return this.volumeIDField;
            }
            set {
                this.volumeIDField = value;
            }
        }
        
        /// <remarks/>
        public string driverLetter {
            get {
                return this.driverLetterField;
            }
            set {
                this.driverLetterField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://vsphere.data.webservice.agent.vendor.example/xsd")]
    public class VSphereProxy {
        
        private string vSphereProxyNameField;
        
        private string vSphereProxyUsernameField;
        
        private string vSphereProxyPasswordField;
        
        private string vSphereProxyProtocolField;
        
        private int vSphereProxyPortField;
        
        /// <remarks/>
        public string vSphereProxyName {
            get {
                return this.vSphereProxyNameField;
            }
            set {
                this.vSphereProxyNameField = value;
            }
        }
        
        /// <remarks/>
        public string vSphereProxyUsername {
            get {
                return this.vSphereProxyUsernameField;
            }
            set {
                this.vSphereProxyUsernameField = value;
            }
        }
        
        /// <remarks/>
        public string vSphereProxyPassword {
            get {
                return this.vSphereProxyPasswordField;
            }
            set {
                this.vSphereProxyPasswordField = value;
            }
        }
        
        /// <remarks/>
        public string vSphereProxyProtocol {
            get {
                return this.vSphereProxyProtocolField;
            }
            set {
                this.vSphereProxyProtocolField = value;
            }
        }
        
        /// <remarks/>
        public int vSphereProxyPort {
            get {
                return this.vSphereProxyPortField;
            }
            set {
                this.vSphereProxyPortField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.console.vendor.example/")]
    public class nodeInfoList4VM {
        
        private edgeEsxHostMapInfo[] esxHostListField;
        
        private nodeGroup[] groupListField;
        
        private nodeInfo[] nodeListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("esxHostList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public edgeEsxHostMapInfo[] esxHostList {
            get {
                return this.esxHostListField;
            }
            set {
                this.esxHostListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("groupList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public nodeGroup[] groupList {
            get {
                return this.groupListField;
            }
            set {
                this.groupListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("nodeList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public nodeInfo[] nodeList {
            get {
                return this.nodeListField;
            }
            set {
                this.nodeListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.console.vendor.example/")]
    public class nodeGroup {
        
        private string commentsField;
        
        private int idField;
        
        private string nameField;
        
        private int typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.console.vendor.example/")]
    public class edgeEsxHostMapInfo {
        
        private string esxHostField;
        
        private int esxIdField;
        
        private int hostIdField;
        
        private string passwordField;
        
        private int statusField;
        
        private string userNameField;
        
        private string vmInstanceUuidField;
        
        private string vmNameField;
        
        private string vmUuidField;
        
        private string vmXPathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string esxHost {
            get {
                return this.esxHostField;
            }
            set {
                this.esxHostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int esxId {
            get {
                return this.esxIdField;
            }
            set {
                this.esxIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int hostId {
            get {
                return this.hostIdField;
            }
            set {
                this.hostIdField = value;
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
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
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
        public string vmInstanceUuid {
            get {
                return this.vmInstanceUuidField;
            }
            set {
                this.vmInstanceUuidField = value;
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
        public string vmUuid {
            get {
                return this.vmUuidField;
            }
            set {
                this.vmUuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmXPath {
            get {
                return this.vmXPathField;
            }
            set {
                this.vmXPathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.console.vendor.example/")]
    public class nodeInfo {
        
        private int deployFlagsField;
        
        private int deployReasonField;
        
        private int deployStatusField;
        
        private node detailedNodeInfoField;
        
        private string errorField;
        
        private System.Nullable<int>[] esxGroupIdListField;
        
        private System.Nullable<int>[] groupIdListField;
        
        private int nodeIdField;
        
        private string nodeNameField;
        
        private int policyIdField;
        
        private string policyNameField;
        
        private string proxyNameField;
        
        private int tryCountField;
        
        private string warningField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int deployFlags {
            get {
                return this.deployFlagsField;
            }
            set {
                this.deployFlagsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int deployReason {
            get {
                return this.deployReasonField;
            }
            set {
                this.deployReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int deployStatus {
            get {
                return this.deployStatusField;
            }
            set {
                this.deployStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public node detailedNodeInfo {
            get {
                return this.detailedNodeInfoField;
            }
            set {
                this.detailedNodeInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("esxGroupIdList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int>[] esxGroupIdList {
            get {
                return this.esxGroupIdListField;
            }
            set {
                this.esxGroupIdListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("groupIdList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int>[] groupIdList {
            get {
                return this.groupIdListField;
            }
            set {
                this.groupIdListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int nodeId {
            get {
                return this.nodeIdField;
            }
            set {
                this.nodeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nodeName {
            get {
                return this.nodeNameField;
            }
            set {
                this.nodeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int policyId {
            get {
                return this.policyIdField;
            }
            set {
                this.policyIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string policyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string proxyName {
            get {
                return this.proxyNameField;
            }
            set {
                this.proxyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int tryCount {
            get {
                return this.tryCountField;
            }
            set {
                this.tryCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
    }
}
