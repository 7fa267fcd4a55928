namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(alertJobScript))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(heartBeatJobScript))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(replicationJobScript))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(failoverJobScript))]
    public abstract class jobScript {
        
        private string aFGuidField;

        private jobType jobTypeField;

        private virtualizationType virtualTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AFGuid {
            get {
                return this.aFGuidField;
            }
            set {
                this.aFGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public jobType JobType {
            get {
                return this.jobTypeField;
            }
            set {
                this.jobTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public virtualizationType VirtualType {
            get {
                return this.virtualTypeField;
            }
            set {
                this.virtualTypeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class heartBeatJobScript : jobScript {
        
        private long heartBeatFrequencyInSecondsField;

        private string heartBeatMonitorHostNameField;

        private string heartBeatMonitorPasswordField;

        private int heartBeatMonitorPortField;

        private string heartBeatMonitorProtocolField;

        private string heartBeatMonitorUserNameField;

        private int heatBeatTimeoutInSecondsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long HeartBeatFrequencyInSeconds {
            get {
                return this.heartBeatFrequencyInSecondsField;
            }
            set {
                this.heartBeatFrequencyInSecondsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HeartBeatMonitorHostName {
            get {
                return this.heartBeatMonitorHostNameField;
            }
            set {
                this.heartBeatMonitorHostNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HeartBeatMonitorPassword {
            get {
                return this.heartBeatMonitorPasswordField;
            }
            set {
                this.heartBeatMonitorPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int HeartBeatMonitorPort {
            get {
                return this.heartBeatMonitorPortField;
            }
            set {
                this.heartBeatMonitorPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HeartBeatMonitorProtocol {
            get {
                return this.heartBeatMonitorProtocolField;
            }
            set {
                this.heartBeatMonitorProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HeartBeatMonitorUserName {
            get {
                return this.heartBeatMonitorUserNameField;
            }
            set {
                this.heartBeatMonitorUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int HeatBeatTimeoutInSeconds {
            get {
                return this.heatBeatTimeoutInSecondsField;
            }
            set {
                this.heatBeatTimeoutInSecondsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class failoverJobScript : jobScript {
        
        private bool autoFailoverField;

        private bool configuredSameDatastoreField;

        private bool configuredSameNetworkField;

        private failoverJobScriptFailoverMechanism failoverMechanismField;

        private int heartBeatFailoverTimeoutInSecondField;

        private bool heartBeatFailoverTimeoutInSecondFieldSpecified;

        private long heartBeatFrequencyInSecondsField;

        private string productionServerNameField;

        private string productionServerPortField;

        private string productionServerProtocolField;

        private int retentionCountField;

        private int stateField;

        private bool vMJobScriptField;

        private bool vSphereBackupField;

        private vSphereProxyServer vSphereproxyServerField;

        private string vmBackupDestNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool autoFailover {
            get {
                return this.autoFailoverField;
            }
            set {
                this.autoFailoverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool configuredSameDatastore {
            get {
                return this.configuredSameDatastoreField;
            }
            set {
                this.configuredSameDatastoreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool configuredSameNetwork {
            get {
                return this.configuredSameNetworkField;
            }
            set {
                this.configuredSameNetworkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public failoverJobScriptFailoverMechanism FailoverMechanism {
            get {
                return this.failoverMechanismField;
            }
            set {
                this.failoverMechanismField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int heartBeatFailoverTimeoutInSecond {
            get {
                return this.heartBeatFailoverTimeoutInSecondField;
            }
            set {
                this.heartBeatFailoverTimeoutInSecondField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heartBeatFailoverTimeoutInSecondSpecified {
            get {
                return this.heartBeatFailoverTimeoutInSecondFieldSpecified;
            }
            set {
                this.heartBeatFailoverTimeoutInSecondFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long heartBeatFrequencyInSeconds {
            get {
                return this.heartBeatFrequencyInSecondsField;
            }
            set {
                this.heartBeatFrequencyInSecondsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string productionServerName {
            get {
                return this.productionServerNameField;
            }
            set {
                this.productionServerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string productionServerPort {
            get {
                return this.productionServerPortField;
            }
            set {
                this.productionServerPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string productionServerProtocol {
            get {
                return this.productionServerProtocolField;
            }
            set {
                this.productionServerProtocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int retentionCount {
            get {
                return this.retentionCountField;
            }
            set {
                this.retentionCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool VMJobScript {
            get {
                return this.vMJobScriptField;
            }
            set {
                this.vMJobScriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool VSphereBackup {
            get {
                return this.vSphereBackupField;
            }
            set {
                this.vSphereBackupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public vSphereProxyServer VSphereproxyServer
        {
            get
            {
                return this.vSphereproxyServerField;
            }
            set
            {
                this.vSphereproxyServerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vmBackupDestName {
            get {
                return this.vmBackupDestNameField;
            }
            set {
                this.vmBackupDestNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class failoverJobScriptFailoverMechanism {
        
        private virtualization[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("EvteToVirtualCenter", typeof(evteToVirtualCenter), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("HyperV", typeof(hyperV), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("EvteToESX", typeof(evteToESX), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public virtualization[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class replicationJobScript : jobScript {
        
        private bool autoReplicateField;

        private bool autoReplicateFieldSpecified;

        private long replicateTimeField;
        
        private replicationDestination[] itemsField;
        
        private string sessionField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AutoReplicate {
            get {
                return this.autoReplicateField;
            }
            set {
                this.autoReplicateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoReplicateSpecified {
            get {
                return this.autoReplicateFieldSpecified;
            }
            set {
                this.autoReplicateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long replicateTime
        {
            get
            {
                return this.replicateTimeField;
            }
            set
            {
                this.replicateTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EvteToESXStorage", typeof(evteToESXStorage), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("ARCFlashStorage", typeof(arcFlashStorage), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("SharedFolder", typeof(sharedFolder), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("EvteToVirtualCenterStorage", typeof(evteToVirtualCenterStorage), Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public replicationDestination[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Session {
            get {
                return this.sessionField;
            }
            set {
                this.sessionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class alertJobScript : jobScript {
        
        private bool autoFaioverField;

        private bool conversionSuccessField;

        private emailModel emailModelField;

        private bool failoverFailureField;

        private bool licenseField;

        private bool manualFailoverField;

        private bool missHeatbeatField;

        private bool notreachableField;

        private bool replicationErrorField;

        private bool replicationSpaceWarningField;

        private float spaceMeasureNumberField;

        private string spaceMeasureUnitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool autoFaiover {
            get {
                return this.autoFaioverField;
            }
            set {
                this.autoFaioverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool conversionSuccess {
            get {
                return this.conversionSuccessField;
            }
            set {
                this.conversionSuccessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public emailModel emailModel {
            get {
                return this.emailModelField;
            }
            set {
                this.emailModelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool failoverFailure {
            get {
                return this.failoverFailureField;
            }
            set {
                this.failoverFailureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool license {
            get {
                return this.licenseField;
            }
            set {
                this.licenseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool manualFailover {
            get {
                return this.manualFailoverField;
            }
            set {
                this.manualFailoverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool missHeatbeat {
            get {
                return this.missHeatbeatField;
            }
            set {
                this.missHeatbeatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool notreachable {
            get {
                return this.notreachableField;
            }
            set {
                this.notreachableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool replicationError {
            get {
                return this.replicationErrorField;
            }
            set {
                this.replicationErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool replicationSpaceWarning {
            get {
                return this.replicationSpaceWarningField;
            }
            set {
                this.replicationSpaceWarningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public float spaceMeasureNumber {
            get {
                return this.spaceMeasureNumberField;
            }
            set {
                this.spaceMeasureNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string spaceMeasureUnit {
            get {
                return this.spaceMeasureUnitField;
            }
            set {
                this.spaceMeasureUnitField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class jobScriptCombo {
        
        private alertJobScript alertJobScriptField;
        
        private failoverJobScript failoverJobScriptField;
        
        private heartBeatJobScript hbJobScriptField;
        
        private replicationJobScript repJobScriptField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public alertJobScript alertJobScript {
            get {
                return this.alertJobScriptField;
            }
            set {
                this.alertJobScriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public failoverJobScript failoverJobScript {
            get {
                return this.failoverJobScriptField;
            }
            set {
                this.failoverJobScriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public heartBeatJobScript hbJobScript {
            get {
                return this.hbJobScriptField;
            }
            set {
                this.hbJobScriptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public replicationJobScript repJobScript {
            get {
                return this.repJobScriptField;
            }
            set {
                this.repJobScriptField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class emailModel {
        
        private string contentField;

        private bool enableProxyField;
        
        private string fromAddressField;

        private bool htmlFormatField;

        private bool mailAuthField;
        
        private string mailPasswordField;
        
        private string mailUserField;
        
        private string proxyAddressField;

        private bool proxyAuthField;
        
        private string proxyPasswordField;

        private int proxyPortField;
        
        private string proxyUsernameField;
        
        private string[] recipientsField;
        
        private string sMTPField;

        private int smptPortField;
        
        private string subjectField;
        
        private string uRLField;

        private bool useSslField;

        private bool useTlsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool enableProxy {
            get {
                return this.enableProxyField;
            }
            set {
                this.enableProxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fromAddress {
            get {
                return this.fromAddressField;
            }
            set {
                this.fromAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool htmlFormat {
            get {
                return this.htmlFormatField;
            }
            set {
                this.htmlFormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool mailAuth {
            get {
                return this.mailAuthField;
            }
            set {
                this.mailAuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mailPassword {
            get {
                return this.mailPasswordField;
            }
            set {
                this.mailPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mailUser {
            get {
                return this.mailUserField;
            }
            set {
                this.mailUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string proxyAddress {
            get {
                return this.proxyAddressField;
            }
            set {
                this.proxyAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool proxyAuth {
            get {
                return this.proxyAuthField;
            }
            set {
                this.proxyAuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string proxyPassword {
            get {
                return this.proxyPasswordField;
            }
            set {
                this.proxyPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int proxyPort {
            get {
                return this.proxyPortField;
            }
            set {
                this.proxyPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string proxyUsername {
            get {
                return this.proxyUsernameField;
            }
            set {
                this.proxyUsernameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("recipients", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string[] recipients {
            get {
                return this.recipientsField;
            }
            set {
                this.recipientsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SMTP {
            get {
                return this.sMTPField;
            }
            set {
                this.sMTPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int smptPort {
            get {
                return this.smptPortField;
            }
            set {
                this.smptPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool useSsl {
            get {
                return this.useSslField;
            }
            set {
                this.useSslField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool useTls {
            get {
                return this.useTlsField;
            }
            set {
                this.useTlsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://webservice.edge.pellara.ca.com/")]
    public class policyContentForSave {
        
        private archiveConfiguration archiveConfigurationField;
        
        private BackupConfiguration backupSettingsField;

        private int contentFlagField;
        
        private string policyNameField;

        private int policyTypeField;
        
        private preferencesConfiguration preferencesSettingsField;
        
        private ScheduledExportConfiguration scheduledExportConfigurationField;
        
        private jobScriptCombo vcmConfigurationField;
        
        private VSphereBackupConfiguration vmBackupSettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public archiveConfiguration archiveConfiguration {
            get {
                return this.archiveConfigurationField;
            }
            set {
                this.archiveConfigurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public BackupConfiguration backupSettings {
            get {
                return this.backupSettingsField;
            }
            set {
                this.backupSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int contentFlag {
            get {
                return this.contentFlagField;
            }
            set {
                this.contentFlagField = value;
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
        public int policyType {
            get {
                return this.policyTypeField;
            }
            set {
                this.policyTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public preferencesConfiguration preferencesSettings {
            get {
                return this.preferencesSettingsField;
            }
            set {
                this.preferencesSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ScheduledExportConfiguration scheduledExportConfiguration {
            get {
                return this.scheduledExportConfigurationField;
            }
            set {
                this.scheduledExportConfigurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public jobScriptCombo vcmConfiguration {
            get {
                return this.vcmConfigurationField;
            }
            set {
                this.vcmConfigurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VSphereBackupConfiguration vmBackupSettings {
            get {
                return this.vmBackupSettingsField;
            }
            set {
                this.vmBackupSettingsField = value;
            }
        }
    }
}
