namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://backup.data.webservice.agent.example/xsd")]
    public partial class BackupEmail {
        
        private bool enableEmailOnMissedJobField;
        
        private bool enableEmailField;
        
        private bool enableEmailOnSuccessField;
        
        private bool enableEmailOnHostNotFoundField;
        
        private bool enableEmailOnDataStoreNotEnoughField;
        
        private bool enableEmailOnLicensefailureField;
        
        private bool enableProxyField;
        
        private bool enableHTMLFormatField;
        
        private string proxyAddressField;
        
        private int proxyPortField;
        
        private string proxyUsernameField;
        
        private string proxyPasswordField;
        
        private string subjectField;
        
        private string contentField;
        
        private string fromAddressField;
        
        private string[] recipientsField;
        
        private string smtpField;
        
        private string mailServiceNameField;
        
        private string mailPasswordField;
        
        private string urlField;
        
        private int smtpPortField;
        
        private bool enableSslField;
        
        private bool enableTlsField;
        
        private string mailUserField;
        
        private bool mailAuthField;
        
        private bool proxyAuthField;
        
        private bool enableSettingsField;
        
        private bool enableSpaceNotificationField;
        
        private double spaceMeasureNumField;
        
        private string spaceMeasureUnitField;
        
        private bool notifyOnNewUpdatesField;
        
        private bool enableSrmPkiAlertField;
        
        private int cpuThresholdField;
        
        private int memoryThresholdField;
        
        private int diskThresholdField;
        
        private int networkThresholdField;
        
        public bool enableEmailOnMissedJob {
            get {
                return this.enableEmailOnMissedJobField;
            }
            set {
                this.enableEmailOnMissedJobField = value;
            }
        }
        
        public bool enableEmail {
            get {
                return this.enableEmailField;
            }
            set {
                this.enableEmailField = value;
            }
        }
        
        public bool enableEmailOnSuccess {
            get {
                return this.enableEmailOnSuccessField;
            }
            set {
                this.enableEmailOnSuccessField = value;
            }
        }
        
        public bool enableEmailOnHostNotFound {
            get {
                return this.enableEmailOnHostNotFoundField;
            }
            set {
                this.enableEmailOnHostNotFoundField = value;
            }
        }
        
        public bool enableEmailOnDataStoreNotEnough {
            get {
                return this.enableEmailOnDataStoreNotEnoughField;
            }
            set {
                this.enableEmailOnDataStoreNotEnoughField = value;
            }
        }
        
        public bool enableEmailOnLicensefailure {
            get {
                return this.enableEmailOnLicensefailureField;
            }
            set {
                this.enableEmailOnLicensefailureField = value;
            }
        }
        
        public bool enableProxy {
            get {
                return this.enableProxyField;
            }
            set {
                this.enableProxyField = value;
            }
        }
        
        public bool enableHTMLFormat {
            get {
                return this.enableHTMLFormatField;
            }
            set {
                this.enableHTMLFormatField = value;
            }
        }
        
        public string proxyAddress {
            get {
                return this.proxyAddressField;
            }
            set {
                this.proxyAddressField = value;
            }
        }
        
        public int proxyPort {
            get {
                return this.proxyPortField;
            }
            set {
                this.proxyPortField = value;
            }
        }
        
        public string proxyUsername {
            get {
                return this.proxyUsernameField;
            }
            set {
                this.proxyUsernameField = value;
            }
        }
        
        public string proxyPassword {
            get {
                return this.proxyPasswordField;
            }
            set {
                this.proxyPasswordField = value;
            }
        }
        
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public string content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        public string fromAddress {
            get {
                return this.fromAddressField;
            }
            set {
                this.fromAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("recipients")]
        public string[] recipients {
            get {
                return this.recipientsField;
            }
            set {
                this.recipientsField = value;
            }
        }
        
        public string smtp {
            get {
                return this.smtpField;
            }
            set {
                this.smtpField = value;
            }
        }
        
        public string mailServiceName {
            get {
                return this.mailServiceNameField;
            }
            set {
                this.mailServiceNameField = value;
            }
        }
        
        public string mailPassword {
            get {
                return this.mailPasswordField;
            }
            set {
                this.mailPasswordField = value;
            }
        }
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        public int smtpPort {
            get {
                return this.smtpPortField;
            }
            set {
                this.smtpPortField = value;
            }
        }
        
        public bool enableSsl {
            get {
                return this.enableSslField;
            }
            set {
                this.enableSslField = value;
            }
        }
        
        public bool enableTls {
            get {
                return this.enableTlsField;
            }
            set {
                this.enableTlsField = value;
            }
        }
        
        public string mailUser {
            get {
                return this.mailUserField;
            }
            set {
                this.mailUserField = value;
            }
        }
        
        public bool mailAuth {
            get {
                return this.mailAuthField;
            }
            set {
                this.mailAuthField = value;
            }
        }
        
        public bool proxyAuth {
            get {
                return this.proxyAuthField;
            }
            set {
                this.proxyAuthField = value;
            }
        }
        
        public bool enableSettings {
            get {
                return this.enableSettingsField;
            }
            set {
                this.enableSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool enableSpaceNotification {
            get {
                return this.enableSpaceNotificationField;
            }
            set {
                this.enableSpaceNotificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double spaceMeasureNum {
            get {
                return this.spaceMeasureNumField;
            }
            set {
                this.spaceMeasureNumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string SpaceMeasureUnit {
            get {
                return this.spaceMeasureUnitField;
            }
            set {
                this.spaceMeasureUnitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool notifyOnNewUpdates {
            get {
                return this.notifyOnNewUpdatesField;
            }
            set {
                this.notifyOnNewUpdatesField = value;
            }
        }
        
        public bool enableSrmPkiAlert {
            get {
                return this.enableSrmPkiAlertField;
            }
            set {
                this.enableSrmPkiAlertField = value;
            }
        }
        
        public int cpuThreshold {
            get {
                return this.cpuThresholdField;
            }
            set {
                this.cpuThresholdField = value;
            }
        }
        
        public int memoryThreshold {
            get {
                return this.memoryThresholdField;
            }
            set {
                this.memoryThresholdField = value;
            }
        }
        
        public int diskThreshold {
            get {
                return this.diskThresholdField;
            }
            set {
                this.diskThresholdField = value;
            }
        }
        
        public int networkThreshold {
            get {
                return this.networkThresholdField;
            }
            set {
                this.networkThresholdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://backup.data.webservice.agent.example/xsd")]
    public partial class BackupSchedule {
        
        private bool enabledField;
        
        private int intervalField;
        
        private int intervalUnitField;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        public int interval {
            get {
                return this.intervalField;
            }
            set {
                this.intervalField = value;
            }
        }
        
        public int intervalUnit {
            get {
                return this.intervalUnitField;
            }
            set {
                this.intervalUnitField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://backup.data.webservice.agent.example/xsd")]
    public partial class SRMPkiAlertSetting {
        
        private int cpuintervalField;
        
        private int cputhresholdField;
        
        private int cpusampleamountField;
        
        private int cpumaxalertnumField;
        
        private int memoryintervalField;
        
        private int memorythresholdField;
        
        private int memorysampleamountField;
        
        private int memorymaxalertnumField;
        
        private int diskintervalField;
        
        private int diskthresholdField;
        
        private int disksampleamountField;
        
        private int diskmaxalertnumField;
        
        private int networkintervalField;
        
        private int networkthresholdField;
        
        private int networksampleamountField;
        
        private int networkmaxalertnumField;
        
        private bool useglobalpolicyField;
        
        private int appliedstatusField;
        
        private int appliedcodeField;
        
        private bool validsrmField;
        
        private bool validalertField;
        
        private bool validpkiutlField;
        
        private long updatetimeField;
        
        public int cpuinterval {
            get {
                return this.cpuintervalField;
            }
            set {
                this.cpuintervalField = value;
            }
        }
        
        public int cputhreshold {
            get {
                return this.cputhresholdField;
            }
            set {
                this.cputhresholdField = value;
            }
        }
        
        public int cpusampleamount {
            get {
                return this.cpusampleamountField;
            }
            set {
                this.cpusampleamountField = value;
            }
        }
        
        public int cpumaxalertnum {
            get {
                return this.cpumaxalertnumField;
            }
            set {
                this.cpumaxalertnumField = value;
            }
        }
        
        public int memoryinterval {
            get {
                return this.memoryintervalField;
            }
            set {
                this.memoryintervalField = value;
            }
        }
        
        public int memorythreshold {
            get {
                return this.memorythresholdField;
            }
            set {
                this.memorythresholdField = value;
            }
        }
        
        public int memorysampleamount {
            get {
                return this.memorysampleamountField;
            }
            set {
                this.memorysampleamountField = value;
            }
        }
        
        public int memorymaxalertnum {
            get {
                return this.memorymaxalertnumField;
            }
            set {
                this.memorymaxalertnumField = value;
            }
        }
        
        public int diskinterval {
            get {
                return this.diskintervalField;
            }
            set {
                this.diskintervalField = value;
            }
        }
        
        public int diskthreshold {
            get {
                return this.diskthresholdField;
            }
            set {
                this.diskthresholdField = value;
            }
        }
        
        public int disksampleamount {
            get {
                return this.disksampleamountField;
            }
            set {
                this.disksampleamountField = value;
            }
        }
        
        public int diskmaxalertnum {
            get {
                return this.diskmaxalertnumField;
            }
            set {
                this.diskmaxalertnumField = value;
            }
        }
        
        public int networkinterval {
            get {
                return this.networkintervalField;
            }
            set {
                this.networkintervalField = value;
            }
        }
        
        public int networkthreshold {
            get {
                return this.networkthresholdField;
            }
            set {
                this.networkthresholdField = value;
            }
        }
        
        public int networksampleamount {
            get {
                return this.networksampleamountField;
            }
            set {
                this.networksampleamountField = value;
            }
        }
        
        public int networkmaxalertnum {
            get {
                return this.networkmaxalertnumField;
            }
            set {
                this.networkmaxalertnumField = value;
            }
        }
        
        public bool useglobalpolicy {
            get {
                return this.useglobalpolicyField;
            }
            set {
                this.useglobalpolicyField = value;
            }
        }
        
        public int appliedstatus {
            get {
                return this.appliedstatusField;
            }
            set {
                this.appliedstatusField = value;
            }
        }
        
        public int appliedcode {
            get {
                return this.appliedcodeField;
            }
            set {
                this.appliedcodeField = value;
            }
        }
        
        public bool validsrm {
            get {
                return this.validsrmField;
            }
            set {
                this.validsrmField = value;
            }
        }
        
        public bool validalert {
            get {
                return this.validalertField;
            }
            set {
                this.validalertField = value;
            }
        }
        
        public bool validpkiutl {
            get {
                return this.validpkiutlField;
            }
            set {
                this.validpkiutlField = value;
            }
        }
        
        public long updatetime {
            get {
                return this.updatetimeField;
            }
            set {
                this.updatetimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.console.example/")]
    public partial class preferencesConfiguration {
        
        private DestinationCapacity destCapacityField;
        
        private ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate.BackupEmail emailAlertsField;
        
        private GeneralSettings generalSettingsField;
        
        private autoUpdateSettings updateSettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DestinationCapacity destCapacity {
            get {
                return this.destCapacityField;
            }
            set {
                this.destCapacityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate.BackupEmail emailAlerts {
            get {
                return this.emailAlertsField;
            }
            set {
                this.emailAlertsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GeneralSettings generalSettings {
            get {
                return this.generalSettingsField;
            }
            set {
                this.generalSettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public autoUpdateSettings updateSettings {
            get {
                return this.updateSettingsField;
            }
            set {
                this.updateSettingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://data.webservice.agent.example/xsd")]
    public partial class DestinationCapacity {
        
        private long fullBackupSizeField;
        
        private long incrementalBackupSizeField;
        
        private long resyncBackupSizeField;
        
        private long totalVolumeSizeField;
        
        private long totalFreeSizeField;
        
        private long catalogSizeField;
        
        public long fullBackupSize {
            get {
                return this.fullBackupSizeField;
            }
            set {
                this.fullBackupSizeField = value;
            }
        }
        
        public long incrementalBackupSize {
            get {
                return this.incrementalBackupSizeField;
            }
            set {
                this.incrementalBackupSizeField = value;
            }
        }
        
        public long resyncBackupSize {
            get {
                return this.resyncBackupSizeField;
            }
            set {
                this.resyncBackupSizeField = value;
            }
        }
        
        public long totalVolumeSize {
            get {
                return this.totalVolumeSizeField;
            }
            set {
                this.totalVolumeSizeField = value;
            }
        }
        
        public long totalFreeSize {
            get {
                return this.totalFreeSizeField;
            }
            set {
                this.totalFreeSizeField = value;
            }
        }
        
        public long catalogSize {
            get {
                return this.catalogSizeField;
            }
            set {
                this.catalogSizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://backup.data.webservice.agent.example/xsd")]
    public partial class GeneralSettings {
        
        private bool newsFeedEnabledField;
        
        private bool socialNetworkingEnabledField;
        
        private int trayIconOptionField;
        
        private int useVideosField;
        
        public bool newsFeedEnabled {
            get {
                return this.newsFeedEnabledField;
            }
            set {
                this.newsFeedEnabledField = value;
            }
        }
        
        public bool socialNetworkingEnabled {
            get {
                return this.socialNetworkingEnabledField;
            }
            set {
                this.socialNetworkingEnabledField = value;
            }
        }
        
        public int trayIconOption {
            get {
                return this.trayIconOptionField;
            }
            set {
                this.trayIconOptionField = value;
            }
        }
        
        public int useVideos {
            get {
                return this.useVideosField;
            }
            set {
                this.useVideosField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.console.example/")]
    public partial class autoUpdateSettings {
        
        private bool backupsConfiguredField;
        
        private bool scheduleTypeField;
        
        private int scheduledHourField;
        
        private int scheduledWeekDayField;
        
        private int serverTypeField;
        
        private stagingServerSettings[] stagingServersField;
        
        private int iCAServerStatusField;
        
        private ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate.proxySettings proxySettingsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool backupsConfigured {
            get {
                return this.backupsConfiguredField;
            }
            set {
                this.backupsConfiguredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool scheduleType {
            get {
                return this.scheduleTypeField;
            }
            set {
                this.scheduleTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int scheduledHour {
            get {
                return this.scheduledHourField;
            }
            set {
                this.scheduledHourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int scheduledWeekDay {
            get {
                return this.scheduledWeekDayField;
            }
            set {
                this.scheduledWeekDayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int serverType {
            get {
                return this.serverTypeField;
            }
            set {
                this.serverTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stagingServers", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public stagingServerSettings[] stagingServers {
            get {
                return this.stagingServersField;
            }
            set {
                this.stagingServersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int iCAServerStatus {
            get {
                return this.iCAServerStatusField;
            }
            set {
                this.iCAServerStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate.proxySettings proxySettings {
            get {
                return this.proxySettingsField;
            }
            set {
                this.proxySettingsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.console.example/")]
    public partial class stagingServerSettings {
        
        private int serverIdField;
        
        private string stagingServerField;
        
        private int stagingServerPortField;
        
        private int stagingServerStatusField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int serverId {
            get {
                return this.serverIdField;
            }
            set {
                this.serverIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string stagingServer {
            get {
                return this.stagingServerField;
            }
            set {
                this.stagingServerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int stagingServerPort {
            get {
                return this.stagingServerPortField;
            }
            set {
                this.stagingServerPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int stagingServerStatus {
            get {
                return this.stagingServerStatusField;
            }
            set {
                this.stagingServerStatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://webservice.console.example/")]
    public partial class proxySettings {
        
        private string proxyPasswordField;
        
        private bool proxyRequiresAuthField;
        
        private string proxyServerNameField;
        
        private int proxyServerPortField;
        
        private string proxyUserNameField;
        
        private bool useProxyField;
        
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
        public bool proxyRequiresAuth {
            get {
                return this.proxyRequiresAuthField;
            }
            set {
                this.proxyRequiresAuthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string proxyServerName {
            get {
                return this.proxyServerNameField;
            }
            set {
                this.proxyServerNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int proxyServerPort {
            get {
                return this.proxyServerPortField;
            }
            set {
                this.proxyServerPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string proxyUserName {
            get {
                return this.proxyUserNameField;
            }
            set {
                this.proxyUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool useProxy {
            get {
                return this.useProxyField;
            }
            set {
                this.useProxyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://export.data.webservice.agent.example/xsd")]
    public partial class ScheduledExportConfiguration {
        
        private string destinationField;
        
        private string destUserNameField;
        
        private string destPasswordField;
        
        private bool enableScheduledExportField;
        
        private int encryptionAlgorithmField;
        
        private string encryptionKeyField;
        
        private int exportIntervalField;
        
        private int keepRecoveryPointsField;
        
        private int compressionLevelField;
        
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://backup.data.webservice.agent.example/xsd")]
        public string DestUserName {
            get {
                return this.destUserNameField;
            }
            set {
                this.destUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://backup.data.webservice.agent.example/xsd")]
        public string DestPassword {
            get {
                return this.destPasswordField;
            }
            set {
                this.destPasswordField = value;
            }
        }
        
        public bool enableScheduledExport {
            get {
                return this.enableScheduledExportField;
            }
            set {
                this.enableScheduledExportField = value;
            }
        }
        
        public int encryptionAlgorithm {
            get {
                return this.encryptionAlgorithmField;
            }
            set {
                this.encryptionAlgorithmField = value;
            }
        }
        
        public string encryptionKey {
            get {
                return this.encryptionKeyField;
            }
            set {
                this.encryptionKeyField = value;
            }
        }
        
        public int exportInterval {
            get {
                return this.exportIntervalField;
            }
            set {
                this.exportIntervalField = value;
            }
        }
        
        public int keepRecoveryPoints {
            get {
                return this.keepRecoveryPointsField;
            }
            set {
                this.keepRecoveryPointsField = value;
            }
        }
        
        public int compressionLevel {
            get {
                return this.compressionLevelField;
            }
            set {
                this.compressionLevelField = value;
            }
        }
    }
}
