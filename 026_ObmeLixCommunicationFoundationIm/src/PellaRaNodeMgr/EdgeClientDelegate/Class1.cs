namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [Serializable]
    [XmlType(Namespace = "http://webservice.edge.vendor.example/")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    public class archiveConfiguration
    {
        private archiveSourceInfoConfiguration[] archiveSourcesField;
        private BackupVolumes backupVolumesField;
        private archiveCloudDestInfo cloudConfigField;
        private int compressionLevelField;
        private bool compressionLevelFieldSpecified;
        private string encryptionPasswordField;
        private int fileVersionRetentionCountField;
        private long RRSFlagField;
        private string retentiontimeField;
        private string strArchiveDestinationPasswordField;
        private string strArchiveDestinationUserNameField;
        private string strArchiveToDrivePathField;
        private bool bArchiveAfterBackupField;
        private bool bArchiveExcludeAppFilesField;
        private bool bArchiveExcludeSystemFilesField;
        private bool bArchiveToCloudField;
        private bool bArchiveToDriveField;
        private bool bEncryptionField;
        private bool bPurgeArchiveItemsField;
        private bool bPurgeScheduleAvailableField;
        private string backupDestinationField;
        private int iArchiveAfterNBackupsField;
        private int iPurgeAfterDaysField;
        private int iSpaceUtilizationField;
        private bool iSpaceUtilizationFieldSpecified;
        private long lPurgeStartTimeField;

        [XmlElement("archiveSources", Form=XmlSchemaForm.Unqualified, IsNullable=true)]
        public archiveSourceInfoConfiguration[] archiveSources
        {
            get
            {
                return this.archiveSourcesField;
            }
            set
            {
                this.archiveSourcesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public BackupVolumes backupVolumes
        {
            get
            {
                return this.backupVolumesField;
            }
            set
            {
                this.backupVolumesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public archiveCloudDestInfo cloudConfig
        {
            get
            {
                return this.cloudConfigField;
            }
            set
            {
                this.cloudConfigField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int compressionLevel
        {
            get
            {
                return this.compressionLevelField;
            }
            set
            {
                this.compressionLevelField = value;
            }
        }

        [XmlIgnore]
        public bool compressionLevelSpecified
        {
            get
            {
                return this.compressionLevelFieldSpecified;
            }
            set
            {
                this.compressionLevelFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string encryptionPassword
        {
            get
            {
                return this.encryptionPasswordField;
            }
            set
            {
                this.encryptionPasswordField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int fileVersionRetentionCount
        {
            get
            {
                return this.fileVersionRetentionCountField;
            }
            set
            {
                this.fileVersionRetentionCountField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long RRSFlag
        {
            get
            {
                return this.RRSFlagField;
            }
            set
            {
                this.RRSFlagField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string retentiontime
        {
            get
            {
                return this.retentiontimeField;
            }
            set
            {
                this.retentiontimeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string strArchiveDestinationPassword
        {
            get
            {
                return this.strArchiveDestinationPasswordField;
            }
            set
            {
                this.strArchiveDestinationPasswordField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string strArchiveDestinationUserName
        {
            get
            {
                return this.strArchiveDestinationUserNameField;
            }
            set
            {
                this.strArchiveDestinationUserNameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string strArchiveToDrivePath
        {
            get
            {
                return this.strArchiveToDrivePathField;
            }
            set
            {
                this.strArchiveToDrivePathField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bArchiveAfterBackup
        {
            get
            {
                return this.bArchiveAfterBackupField;
            }
            set
            {
                this.bArchiveAfterBackupField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bArchiveExcludeAppFiles
        {
            get
            {
                return this.bArchiveExcludeAppFilesField;
            }
            set
            {
                this.bArchiveExcludeAppFilesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bArchiveExcludeSystemFiles
        {
            get
            {
                return this.bArchiveExcludeSystemFilesField;
            }
            set
            {
                this.bArchiveExcludeSystemFilesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bArchiveToCloud
        {
            get
            {
                return this.bArchiveToCloudField;
            }
            set
            {
                this.bArchiveToCloudField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bArchiveToDrive
        {
            get
            {
                return this.bArchiveToDriveField;
            }
            set
            {
                this.bArchiveToDriveField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bEncryption
        {
            get
            {
                return this.bEncryptionField;
            }
            set
            {
                this.bEncryptionField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bPurgeArchiveItems
        {
            get
            {
                return this.bPurgeArchiveItemsField;
            }
            set
            {
                this.bPurgeArchiveItemsField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bPurgeScheduleAvailable
        {
            get
            {
                return this.bPurgeScheduleAvailableField;
            }
            set
            {
                this.bPurgeScheduleAvailableField = value;
            }
        }
        
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string backupDestination
        {
            get
            {
                return this.backupDestinationField;
            }
            set
            {
                this.backupDestinationField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int iArchiveAfterNBackups
        {
            get
            {
                return this.iArchiveAfterNBackupsField;
            }
            set
            {
                this.iArchiveAfterNBackupsField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int iPurgeAfterDays
        {
            get
            {
                return this.iPurgeAfterDaysField;
            }
            set
            {
                this.iPurgeAfterDaysField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int iSpaceUtilization
        {
            get
            {
                return this.iSpaceUtilizationField;
            }
            set
            {
                this.iSpaceUtilizationField = value;
            }
        }

        [XmlIgnore]
        public bool iSpaceUtilizationSpecified
        {
            get
            {
                return this.iSpaceUtilizationFieldSpecified;
            }
            set
            {
                this.iSpaceUtilizationFieldSpecified = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long lPurgeStartTime
        {
            get
            {
                return this.lPurgeStartTimeField;
            }
            set
            {
                this.lPurgeStartTimeField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://webservice.edge.vendor.example/")]
    public class archiveSourceInfoConfiguration
    {
        private archiveSourceFiltersConfiguration[] archiveSourceFiltersConfigField;
        private string strSourcePathField;
        private bool bArchiveFilesField;
        private bool bCopyFilesField;

        [XmlElement("archiveSourceFiltersConfig", Form=XmlSchemaForm.Unqualified, IsNullable=true)]
        public archiveSourceFiltersConfiguration[] archiveSourceFiltersConfig
        {
            get
            {
                return this.archiveSourceFiltersConfigField;
            }
            set
            {
                this.archiveSourceFiltersConfigField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string strSourcePath
        {
            get
            {
                return this.strSourcePathField;
            }
            set
            {
                this.strSourcePathField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bArchiveFiles
        {
            get
            {
                return this.bArchiveFilesField;
            }
            set
            {
                this.bArchiveFilesField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool bCopyFiles
        {
            get
            {
                return this.bCopyFilesField;
            }
            set
            {
                this.bCopyFilesField = value;
            }
        }
    }

    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://webservice.edge.vendor.example/")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    public class archiveSourceFiltersConfiguration
    {
        private string criteriaOperatorField;
        private string filterOrCriteriaHigherValueField;
        private string filterOrCriteriaLowerValueField;
        private string filterOrCriteriaNameField;
        private string filterOrCriteriaTypeField;
        private bool isCriteriaField;
        private bool isDefaultFilterField;
        private string locFilterOrCriteriaLowerValueField;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string criteriaOperator
        {
            get
            {
                return this.criteriaOperatorField;
            }
            set
            {
                this.criteriaOperatorField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string filterOrCriteriaHigherValue
        {
            get
            {
                return this.filterOrCriteriaHigherValueField;
            }
            set
            {
                this.filterOrCriteriaHigherValueField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string filterOrCriteriaLowerValue
        {
            get
            {
                return this.filterOrCriteriaLowerValueField;
            }
            set
            {
                this.filterOrCriteriaLowerValueField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string filterOrCriteriaName
        {
            get
            {
                return this.filterOrCriteriaNameField;
            }
            set
            {
                this.filterOrCriteriaNameField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string filterOrCriteriaType
        {
            get
            {
                return this.filterOrCriteriaTypeField;
            }
            set
            {
                this.filterOrCriteriaTypeField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool isCriteria
        {
            get
            {
                return this.isCriteriaField;
            }
            set
            {
                this.isCriteriaField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool isDefaultFilter
        {
            get
            {
                return this.isDefaultFilterField;
            }
            set
            {
                this.isDefaultFilterField = value;
            }
        }

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string locFilterOrCriteriaLowerValue
        {
            get
            {
                return this.locFilterOrCriteriaLowerValueField;
            }
            set
            {
                this.locFilterOrCriteriaLowerValueField = value;
            }
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://backup.data.webservice.vendor.example/xsd")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class BackupVolumes
    {
        private bool fullMachineField;
        private string[] volumesField;
        public bool fullMachine
        {
            get
            {
                return this.fullMachineField;
            }
            set
            {
                this.fullMachineField = value;
            }
        }
        [XmlElementAttribute("volumes")]
        public string[] volumes
        {
            get
            {
                return this.volumesField;
            }
            set
            {
                this.volumesField = value;
            }
        }
    }

    [Serializable]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://webservice.edge.vendor.example/")]
    [DebuggerStepThrough]
    public class archiveCloudDestInfo
    {

        private long RRSFlagField;

        private string cloudBucketNameField;

        private string cloudBucketRegionNameField;

        private string cloudCertificatePasswordField;

        private string cloudCertificatePathField;

        private string cloudProxyPasswordField;

        private long cloudProxyPortField;

        private bool cloudProxyRequireAuthField;

        private string cloudProxyServerNameField;

        private string cloudProxyUserNameField;

        private bool cloudUseProxyField;

        private string cloudVendorHostNameField;

        private string cloudVendorPasswordField;

        private long cloudVendorPortField;

        private long cloudVendorTypeField;

        private string cloudVendorURLField;

        private string cloudVendorUserNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long RRSFlag
        {
            get
            {
                return this.RRSFlagField;
            }
            set
            {
                this.RRSFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudBucketName
        {
            get
            {
                return this.cloudBucketNameField;
            }
            set
            {
                this.cloudBucketNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudBucketRegionName
        {
            get
            {
                return this.cloudBucketRegionNameField;
            }
            set
            {
                this.cloudBucketRegionNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudCertificatePassword
        {
            get
            {
                return this.cloudCertificatePasswordField;
            }
            set
            {
                this.cloudCertificatePasswordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudCertificatePath
        {
            get
            {
                return this.cloudCertificatePathField;
            }
            set
            {
                this.cloudCertificatePathField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudProxyPassword
        {
            get
            {
                return this.cloudProxyPasswordField;
            }
            set
            {
                this.cloudProxyPasswordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cloudProxyPort
        {
            get
            {
                return this.cloudProxyPortField;
            }
            set
            {
                this.cloudProxyPortField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cloudProxyRequireAuth
        {
            get
            {
                return this.cloudProxyRequireAuthField;
            }
            set
            {
                this.cloudProxyRequireAuthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudProxyServerName
        {
            get
            {
                return this.cloudProxyServerNameField;
            }
            set
            {
                this.cloudProxyServerNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudProxyUserName
        {
            get
            {
                return this.cloudProxyUserNameField;
            }
            set
            {
                this.cloudProxyUserNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool cloudUseProxy
        {
            get
            {
                return this.cloudUseProxyField;
            }
            set
            {
                this.cloudUseProxyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudVendorHostName
        {
            get
            {
                return this.cloudVendorHostNameField;
            }
            set
            {
                this.cloudVendorHostNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudVendorPassword
        {
            get
            {
                return this.cloudVendorPasswordField;
            }
            set
            {
                this.cloudVendorPasswordField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cloudVendorPort
        {
            get
            {
                return this.cloudVendorPortField;
            }
            set
            {
                this.cloudVendorPortField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long cloudVendorType
        {
            get
            {
                return this.cloudVendorTypeField;
            }
            set
            {
                this.cloudVendorTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudVendorURL
        {
            get
            {
                return this.cloudVendorURLField;
            }
            set
            {
                this.cloudVendorURLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string cloudVendorUserName
        {
            get
            {
                return this.cloudVendorUserNameField;
            }
            set
            {
                this.cloudVendorUserNameField = value;
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://backup.data.webservice.vendor.example/xsd")]
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DesignerCategory("code")]
    public class BackupConfiguration {
        
        private string destinationField;
        
        private string userNameField;
        
        private string passwordField;
        
        private int retentionCountField;
        
        private int compressionLevelField;
        
        private bool enableEncryptionField;
        
        private int encryptionAlgorithmField;
        
        private string encryptionKeyField;
        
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
        
        private long throttlingField;
        
        private string adminUserNameField;
        
        private string adminPasswordField;
        
        private BackupEmail emailField;
        
        private BackupSchedule fullBackupScheduleField;
        
        private BackupSchedule incrementalBackupScheduleField;
        
        private BackupSchedule resyncBackupScheduleField;
        
        private BackupVolumes backupVolumesField;
        
        private SRMPkiAlertSetting srmPkiAlertSettingField;

        private long exchangeGRTSettingField;

        private long sharePointGRTSettingField;

        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }

        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        public int retentionCount {
            get {
                return this.retentionCountField;
            }
            set {
                this.retentionCountField = value;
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

        public bool enableEncryption {
            get {
                return this.enableEncryptionField;
            }
            set {
                this.enableEncryptionField = value;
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

        public string commandBeforeBackup {
            get {
                return this.commandBeforeBackupField;
            }
            set {
                this.commandBeforeBackupField = value;
            }
        }

        public string commandAfterBackup {
            get {
                return this.commandAfterBackupField;
            }
            set {
                this.commandAfterBackupField = value;
            }
        }

        public string commandAfterSnapshot {
            get {
                return this.commandAfterSnapshotField;
            }
            set {
                this.commandAfterSnapshotField = value;
            }
        }

        public bool enablePreExitCode {
            get {
                return this.enablePreExitCodeField;
            }
            set {
                this.enablePreExitCodeField = value;
            }
        }

        public int preExitCode {
            get {
                return this.preExitCodeField;
            }
            set {
                this.preExitCodeField = value;
            }
        }

        public bool skipJob {
            get {
                return this.skipJobField;
            }
            set {
                this.skipJobField = value;
            }
        }

        public string prePostUserName {
            get {
                return this.prePostUserNameField;
            }
            set {
                this.prePostUserNameField = value;
            }
        }

        public string prePostPassword {
            get {
                return this.prePostPasswordField;
            }
            set {
                this.prePostPasswordField = value;
            }
        }

        public bool changedBackupDest {
            get {
                return this.changedBackupDestField;
            }
            set {
                this.changedBackupDestField = value;
            }
        }

        public int changedBackupDestType {
            get {
                return this.changedBackupDestTypeField;
            }
            set {
                this.changedBackupDestTypeField = value;
            }
        }

        public long backupStartTime {
            get {
                return this.backupStartTimeField;
            }
            set {
                this.backupStartTimeField = value;
            }
        }

        public long purgeSQLLogDays {
            get {
                return this.purgeSQLLogDaysField;
            }
            set {
                this.purgeSQLLogDaysField = value;
            }
        }

        public long purgeExchangeLogDays {
            get {
                return this.purgeExchangeLogDaysField;
            }
            set {
                this.purgeExchangeLogDaysField = value;
            }
        }

        public bool enableSpaceNotification {
            get {
                return this.enableSpaceNotificationField;
            }
            set {
                this.enableSpaceNotificationField = value;
            }
        }

        public double spaceMeasureNum {
            get {
                return this.spaceMeasureNumField;
            }
            set {
                this.spaceMeasureNumField = value;
            }
        }

        public string SpaceMeasureUnit {
            get {
                return this.spaceMeasureUnitField;
            }
            set {
                this.spaceMeasureUnitField = value;
            }
        }

        public bool allowSendEmail {
            get {
                return this.allowSendEmailField;
            }
            set {
                this.allowSendEmailField = value;
            }
        }

        public bool hasSendEmail {
            get {
                return this.hasSendEmailField;
            }
            set {
                this.hasSendEmailField = value;
            }
        }

        public int spaceSavedAfterCompression {
            get {
                return this.spaceSavedAfterCompressionField;
            }
            set {
                this.spaceSavedAfterCompressionField = value;
            }
        }

        public int growthRate {
            get {
                return this.growthRateField;
            }
            set {
                this.growthRateField = value;
            }
        }

        public long throttling {
            get {
                return this.throttlingField;
            }
            set {
                this.throttlingField = value;
            }
        }

        public string adminUserName {
            get {
                return this.adminUserNameField;
            }
            set {
                this.adminUserNameField = value;
            }
        }

        public string adminPassword {
            get {
                return this.adminPasswordField;
            }
            set {
                this.adminPasswordField = value;
            }
        }

        public BackupEmail email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        public BackupSchedule fullBackupSchedule {
            get {
                return this.fullBackupScheduleField;
            }
            set {
                this.fullBackupScheduleField = value;
            }
        }

        public BackupSchedule incrementalBackupSchedule {
            get {
                return this.incrementalBackupScheduleField;
            }
            set {
                this.incrementalBackupScheduleField = value;
            }
        }

        public BackupSchedule resyncBackupSchedule {
            get {
                return this.resyncBackupScheduleField;
            }
            set {
                this.resyncBackupScheduleField = value;
            }
        }

        public BackupVolumes backupVolumes {
            get {
                return this.backupVolumesField;
            }
            set {
                this.backupVolumesField = value;
            }
        }

        public SRMPkiAlertSetting srmPkiAlertSetting {
            get {
                return this.srmPkiAlertSettingField;
            }
            set {
                this.srmPkiAlertSettingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long exchangeGRTSetting
        {
            get {
                return this.exchangeGRTSettingField;
            }
            set {
                this.exchangeGRTSettingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public long sharePointGRTSetting
        {
            get {
                return this.sharePointGRTSettingField;
            }
            set {
                this.sharePointGRTSettingField = value;
            }
        }
    }
}
