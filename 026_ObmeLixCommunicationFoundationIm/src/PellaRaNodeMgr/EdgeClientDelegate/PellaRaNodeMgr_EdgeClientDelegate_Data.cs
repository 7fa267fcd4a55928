namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(nodeDetail))]
    public class node {
        
        private int appStatusField;
        
        private string pellaraBackupVersionField;
        
        private bool pellaraInstalledField;
        
        private nodeManagedStatus pellaraManagedField;
        
        private bool pellaraManagedFieldSpecified;
        
        private string pellaraPortField;
        
        private int pellaraProtocolField;
        
        private ABFunc_ServerType pellaraTypeField;
        
        private bool pellaraTypeFieldSpecified;
        
        private System.DateTime asbuLastUpdateTimeField;
        
        private bool asbuLastUpdateTimeFieldSpecified;
        
        private bool asbuLastUpdateWarningField;
        
        private int asbuSyncFrequencyField;
        
        private nodeBkpStatus bkpStatusField;
        
        private string d2DMajorversionField;
        
        private string d2dBuildnumberField;
        
        private bool d2dInstalledField;
        
        private System.DateTime d2dLastUpdateTimeField;
        
        private bool d2dLastUpdateTimeFieldSpecified;
        
        private bool d2dLastUpdateWarningField;
        
        private nodeManagedStatus d2dManagedField;
        
        private bool d2dManagedFieldSpecified;
        
        private string d2dMinorversionField;
        
        private string d2dPortField;
        
        private int d2dProtocolField;
        
        private int d2dSyncFrequencyField;
        
        private string domainNameField;
        
        private bool exchangeInstalledField;
        
        private int gDBIdField;
        
        private string hostnameField;
        
        private bool hyperVMachineField;
        
        private string hyperVisorField;
        
        private int idField;
        
        private string ipaddressField;
        
        private int isVisibleField;
        
        private System.DateTime lastSuccessfulPolicyDeployField;
        
        private bool lastSuccessfulPolicyDeployFieldSpecified;
        
        private System.DateTime lastupdatedField;
        
        private bool lastupdatedFieldSpecified;
        
        private string nodeDescriptionField;
        
        private string osDescriptionField;
        
        private string osVersionField;
        
        private string passwordField;
        
        private bool physicalMachineField;
        
        private int policyDeployStatusField;
        
        private long policyIDForEsxField;
        
        private string policyNameField;
        
        private string serverPrincipalNameField;
        
        private bool sqlServerInstalledField;
        
        private nodeSyncStatus syncStatusField;
        
        private string usernameField;
        
        private bool vCMMoniteeField;
        
        private bool vCMMonitorField;
        
        private bool vMImportFromVSphereField;
        
        private bool evteToMachineField;
        
        private vcmMonitor vcmMonitorField;
        
        private string vcmSettingsField;
        
        private string vmInstanceUUIDField;
        
        private string vmNameField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int appStatus {
            get {
                return this.appStatusField;
            }
            set {
                this.appStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pellaraBackupVersion {
            get {
                return this.pellaraBackupVersionField;
            }
            set {
                this.pellaraBackupVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool pellaraInstalled {
            get {
                return this.pellaraInstalledField;
            }
            set {
                this.pellaraInstalledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nodeManagedStatus pellaraManaged {
            get {
                return this.pellaraManagedField;
            }
            set {
                this.pellaraManagedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pellaraManagedSpecified {
            get {
                return this.pellaraManagedFieldSpecified;
            }
            set {
                this.pellaraManagedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string pellaraPort {
            get {
                return this.pellaraPortField;
            }
            set {
                this.pellaraPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int pellaraProtocol {
            get {
                return this.pellaraProtocolField;
            }
            set {
                this.pellaraProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ABFunc_ServerType pellaraType {
            get {
                return this.pellaraTypeField;
            }
            set {
                this.pellaraTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pellaraTypeSpecified {
            get {
                return this.pellaraTypeFieldSpecified;
            }
            set {
                this.pellaraTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime asbuLastUpdateTime {
            get {
                return this.asbuLastUpdateTimeField;
            }
            set {
                this.asbuLastUpdateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool asbuLastUpdateTimeSpecified {
            get {
                return this.asbuLastUpdateTimeFieldSpecified;
            }
            set {
                this.asbuLastUpdateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool asbuLastUpdateWarning {
            get {
                return this.asbuLastUpdateWarningField;
            }
            set {
                this.asbuLastUpdateWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int asbuSyncFrequency {
            get {
                return this.asbuSyncFrequencyField;
            }
            set {
                this.asbuSyncFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nodeBkpStatus bkpStatus {
            get {
                return this.bkpStatusField;
            }
            set {
                this.bkpStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string d2DMajorversion {
            get {
                return this.d2DMajorversionField;
            }
            set {
                this.d2DMajorversionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string d2dBuildnumber {
            get {
                return this.d2dBuildnumberField;
            }
            set {
                this.d2dBuildnumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool d2dInstalled {
            get {
                return this.d2dInstalledField;
            }
            set {
                this.d2dInstalledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime d2dLastUpdateTime {
            get {
                return this.d2dLastUpdateTimeField;
            }
            set {
                this.d2dLastUpdateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool d2dLastUpdateTimeSpecified {
            get {
                return this.d2dLastUpdateTimeFieldSpecified;
            }
            set {
                this.d2dLastUpdateTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool d2dLastUpdateWarning {
            get {
                return this.d2dLastUpdateWarningField;
            }
            set {
                this.d2dLastUpdateWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nodeManagedStatus d2dManaged {
            get {
                return this.d2dManagedField;
            }
            set {
                this.d2dManagedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool d2dManagedSpecified {
            get {
                return this.d2dManagedFieldSpecified;
            }
            set {
                this.d2dManagedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string d2dMinorversion {
            get {
                return this.d2dMinorversionField;
            }
            set {
                this.d2dMinorversionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string d2dPort {
            get {
                return this.d2dPortField;
            }
            set {
                this.d2dPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int d2dProtocol {
            get {
                return this.d2dProtocolField;
            }
            set {
                this.d2dProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int d2dSyncFrequency {
            get {
                return this.d2dSyncFrequencyField;
            }
            set {
                this.d2dSyncFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string domainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool exchangeInstalled {
            get {
                return this.exchangeInstalledField;
            }
            set {
                this.exchangeInstalledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int GDBId {
            get {
                return this.gDBIdField;
            }
            set {
                this.gDBIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hostname {
            get {
                return this.hostnameField;
            }
            set {
                this.hostnameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool hyperVMachine {
            get {
                return this.hyperVMachineField;
            }
            set {
                this.hyperVMachineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hyperVisor {
            get {
                return this.hyperVisorField;
            }
            set {
                this.hyperVisorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipaddress {
            get {
                return this.ipaddressField;
            }
            set {
                this.ipaddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int isVisible {
            get {
                return this.isVisibleField;
            }
            set {
                this.isVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastSuccessfulPolicyDeploy {
            get {
                return this.lastSuccessfulPolicyDeployField;
            }
            set {
                this.lastSuccessfulPolicyDeployField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastSuccessfulPolicyDeploySpecified {
            get {
                return this.lastSuccessfulPolicyDeployFieldSpecified;
            }
            set {
                this.lastSuccessfulPolicyDeployFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.DateTime lastupdated {
            get {
                return this.lastupdatedField;
            }
            set {
                this.lastupdatedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastupdatedSpecified {
            get {
                return this.lastupdatedFieldSpecified;
            }
            set {
                this.lastupdatedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string nodeDescription {
            get {
                return this.nodeDescriptionField;
            }
            set {
                this.nodeDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string osDescription {
            get {
                return this.osDescriptionField;
            }
            set {
                this.osDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string osVersion {
            get {
                return this.osVersionField;
            }
            set {
                this.osVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool physicalMachine {
            get {
                return this.physicalMachineField;
            }
            set {
                this.physicalMachineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int policyDeployStatus {
            get {
                return this.policyDeployStatusField;
            }
            set {
                this.policyDeployStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long policyIDForEsx {
            get {
                return this.policyIDForEsxField;
            }
            set {
                this.policyIDForEsxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string policyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string serverPrincipalName {
            get {
                return this.serverPrincipalNameField;
            }
            set {
                this.serverPrincipalNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool sqlServerInstalled {
            get {
                return this.sqlServerInstalledField;
            }
            set {
                this.sqlServerInstalledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nodeSyncStatus syncStatus {
            get {
                return this.syncStatusField;
            }
            set {
                this.syncStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool VCMMonitee {
            get {
                return this.vCMMoniteeField;
            }
            set {
                this.vCMMoniteeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool VCMMonitor {
            get {
                return this.vCMMonitorField;
            }
            set {
                this.vCMMonitorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool VMImportFromVSphere {
            get {
                return this.vMImportFromVSphereField;
            }
            set {
                this.vMImportFromVSphereField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool EvteToMachine {
            get {
                return this.evteToMachineField;
            }
            set {
                this.evteToMachineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vcmMonitor vcmMonitor {
            get {
                return this.vcmMonitorField;
            }
            set {
                this.vcmMonitorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vcmSettings {
            get {
                return this.vcmSettingsField;
            }
            set {
                this.vcmSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmInstanceUUID {
            get {
                return this.vmInstanceUUIDField;
            }
            set {
                this.vmInstanceUUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmName {
            get {
                return this.vmNameField;
            }
            set {
                this.vmNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class nodeBkpStatus {
        
        private int d2dStatusField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int d2dStatus {
            get {
                return this.d2dStatusField;
            }
            set {
                this.d2dStatusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class nodeSyncStatus {
        
        private int changeStatusField;
        
        private int statusField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int changeStatus {
            get {
                return this.changeStatusField;
            }
            set {
                this.changeStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class vcmMonitor {
        
        private string hostNameField;
        
        private string passwordField;
        
        private int portField;
        
        private protocol protocolField;
        
        private bool protocolFieldSpecified;
        
        private string userNameField;
        
        private string uuidField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hostName {
            get {
                return this.hostNameField;
            }
            set {
                this.hostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public protocol protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocolSpecified {
            get {
                return this.protocolFieldSpecified;
            }
            set {
                this.protocolFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class nodeDetail : node {
        
        private pellaraConnectInfo pellaraConnectInfoField;
        
        private d2DConnectInfo d2dConnectInfoField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public pellaraConnectInfo pellaraConnectInfo {
            get {
                return this.pellaraConnectInfoField;
            }
            set {
                this.pellaraConnectInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public d2DConnectInfo d2dConnectInfo {
            get {
                return this.d2dConnectInfoField;
            }
            set {
                this.d2dConnectInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class pellaraConnectInfo {
        
        private ABFunc_AuthMode authmodeField;
        
        private bool authmodeFieldSpecified;
        
        private string capasswdField;
        
        private string causerField;
        
        private int gdb_branchidField;
        
        private nodeManagedStatus managedField;
        
        private bool managedFieldSpecified;
        
        private int portField;
        
        private protocol protocolField;
        
        private bool protocolFieldSpecified;
        
        private ABFunc_ServerType typeField;
        
        private bool typeFieldSpecified;
        
        private string versionField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ABFunc_AuthMode authmode {
            get {
                return this.authmodeField;
            }
            set {
                this.authmodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authmodeSpecified {
            get {
                return this.authmodeFieldSpecified;
            }
            set {
                this.authmodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string capasswd {
            get {
                return this.capasswdField;
            }
            set {
                this.capasswdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string causer {
            get {
                return this.causerField;
            }
            set {
                this.causerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int gdb_branchid {
            get {
                return this.gdb_branchidField;
            }
            set {
                this.gdb_branchidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nodeManagedStatus managed {
            get {
                return this.managedField;
            }
            set {
                this.managedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool managedSpecified {
            get {
                return this.managedFieldSpecified;
            }
            set {
                this.managedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public protocol protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocolSpecified {
            get {
                return this.protocolFieldSpecified;
            }
            set {
                this.protocolFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ABFunc_ServerType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.edge.pellara.ca.com/")]
    public class d2DConnectInfo {
        
        private string buildnumberField;
        
        private string majorversionField;
        
        private nodeManagedStatus managedField;
        
        private bool managedFieldSpecified;
        
        private string minorversionField;
        
        private string passwordField;
        
        private int portField;
        
        private protocol protocolField;
        
        private bool protocolFieldSpecified;
        
        private int typeField;
        
        private string usernameField;
        
        private string uuidField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string buildnumber {
            get {
                return this.buildnumberField;
            }
            set {
                this.buildnumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string majorversion {
            get {
                return this.majorversionField;
            }
            set {
                this.majorversionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public nodeManagedStatus managed {
            get {
                return this.managedField;
            }
            set {
                this.managedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool managedSpecified {
            get {
                return this.managedFieldSpecified;
            }
            set {
                this.managedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string minorversion {
            get {
                return this.minorversionField;
            }
            set {
                this.minorversionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public protocol protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocolSpecified {
            get {
                return this.protocolFieldSpecified;
            }
            set {
                this.protocolFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }
    }
}
