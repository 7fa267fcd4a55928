namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfParseDescriptorResult : DynamicData {
        
        private string[] eulaField;
        
        private OvfNetworkInfo[] networkField;
        
        private string[] ipAssignmentSchemeField;
        
        private VServicePropertyInfo[] propertyField;
        
        private VServiceProductInfo productInfoField;
        
        private string annotationField;
        
        private long approximateDownloadSizeField;
        
        private bool approximateDownloadSizeFieldSpecified;
        
        private long approximateFlatDeploymentSizeField;
        
        private bool approximateFlatDeploymentSizeFieldSpecified;
        
        private long approximateSparseDeploymentSizeField;
        
        private bool approximateSparseDeploymentSizeFieldSpecified;
        
        private string defaultApplianceNameField;
        
        private bool virtualServiceField;
        
        private OvfDeploymentOption[] deploymentOptionField;
        
        private string defaultDeploymentOptionField;
        
        private LocalizedMethodFault[] errorField;
        
        private LocalizedMethodFault[] warningField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("eula")]
        public string[] eula {
            get {
                return this.eulaField;
            }
            set {
                this.eulaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("network")]
        public OvfNetworkInfo[] network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ipAssignmentScheme")]
        public string[] ipAssignmentScheme {
            get {
                return this.ipAssignmentSchemeField;
            }
            set {
                this.ipAssignmentSchemeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("property")]
        public VServicePropertyInfo[] property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        /// <remarks/>
        public VServiceProductInfo productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        /// <remarks/>
        public string annotation {
            get {
                return this.annotationField;
            }
            set {
                this.annotationField = value;
            }
        }
        
        /// <remarks/>
        public long approximateDownloadSize {
            get {
                return this.approximateDownloadSizeField;
            }
            set {
                this.approximateDownloadSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool approximateDownloadSizeSpecified {
            get {
                return this.approximateDownloadSizeFieldSpecified;
            }
            set {
                this.approximateDownloadSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long approximateFlatDeploymentSize {
            get {
                return this.approximateFlatDeploymentSizeField;
            }
            set {
                this.approximateFlatDeploymentSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool approximateFlatDeploymentSizeSpecified {
            get {
                return this.approximateFlatDeploymentSizeFieldSpecified;
            }
            set {
                this.approximateFlatDeploymentSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long approximateSparseDeploymentSize {
            get {
                return this.approximateSparseDeploymentSizeField;
            }
            set {
                this.approximateSparseDeploymentSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool approximateSparseDeploymentSizeSpecified {
            get {
                return this.approximateSparseDeploymentSizeFieldSpecified;
            }
            set {
                this.approximateSparseDeploymentSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string defaultApplianceName {
            get {
                return this.defaultApplianceNameField;
            }
            set {
                this.defaultApplianceNameField = value;
            }
        }
        
        /// <remarks/>
        public bool virtualService {
            get {
                return this.virtualServiceField;
            }
            set {
                this.virtualServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deploymentOption")]
        public OvfDeploymentOption[] deploymentOption {
            get {
                return this.deploymentOptionField;
            }
            set {
                this.deploymentOptionField = value;
            }
        }
        
        /// <remarks/>
        public string defaultDeploymentOption {
            get {
                return this.defaultDeploymentOptionField;
            }
            set {
                this.defaultDeploymentOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error")]
        public LocalizedMethodFault[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("warning")]
        public LocalizedMethodFault[] warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfNetworkInfo : DynamicData {
        
        private string nameField;
        
        private string descriptionField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfDeploymentOption : DynamicData {
        
        private string keyField;
        
        private string labelField;
        
        private string descriptionField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfValidateHostResult : DynamicData {
        
        private long downloadSizeField;
        
        private bool downloadSizeFieldSpecified;
        
        private long flatDeploymentSizeField;
        
        private bool flatDeploymentSizeFieldSpecified;
        
        private long sparseDeploymentSizeField;
        
        private bool sparseDeploymentSizeFieldSpecified;
        
        private LocalizedMethodFault[] errorField;
        
        private LocalizedMethodFault[] warningField;
        
        /// <remarks/>
        public long downloadSize {
            get {
                return this.downloadSizeField;
            }
            set {
                this.downloadSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool downloadSizeSpecified {
            get {
                return this.downloadSizeFieldSpecified;
            }
            set {
                this.downloadSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long flatDeploymentSize {
            get {
                return this.flatDeploymentSizeField;
            }
            set {
                this.flatDeploymentSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flatDeploymentSizeSpecified {
            get {
                return this.flatDeploymentSizeFieldSpecified;
            }
            set {
                this.flatDeploymentSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long sparseDeploymentSize {
            get {
                return this.sparseDeploymentSizeField;
            }
            set {
                this.sparseDeploymentSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sparseDeploymentSizeSpecified {
            get {
                return this.sparseDeploymentSizeFieldSpecified;
            }
            set {
                this.sparseDeploymentSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error")]
        public LocalizedMethodFault[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("warning")]
        public LocalizedMethodFault[] warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseUsageInfo : DynamicData {
        
        private LicenseSource sourceField;
        
        private bool sourceAvailableField;
        
        private LicenseReservationInfo[] reservationInfoField;
        
        private LicenseFeatureInfo[] featureInfoField;
        
        /// <remarks/>
        public LicenseSource source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        public bool sourceAvailable {
            get {
                return this.sourceAvailableField;
            }
            set {
                this.sourceAvailableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reservationInfo")]
        public LicenseReservationInfo[] reservationInfo {
            get {
                return this.reservationInfoField;
            }
            set {
                this.reservationInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("featureInfo")]
        public LicenseFeatureInfo[] featureInfo {
            get {
                return this.featureInfoField;
            }
            set {
                this.featureInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseReservationInfo : DynamicData {
        
        private string keyField;
        
        private LicenseReservationInfoState stateField;
        
        private int requiredField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public LicenseReservationInfoState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public int required {
            get {
                return this.requiredField;
            }
            set {
                this.requiredField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseDiagnostics : DynamicData {
        
        private System.DateTime sourceLastChangedField;
        
        private string sourceLostField;
        
        private float sourceLatencyField;
        
        private string licenseRequestsField;
        
        private string licenseRequestFailuresField;
        
        private string licenseFeatureUnknownsField;
        
        private LicenseManagerState opStateField;
        
        private System.DateTime lastStatusUpdateField;
        
        private string opFailureMessageField;
        
        /// <remarks/>
        public System.DateTime sourceLastChanged {
            get {
                return this.sourceLastChangedField;
            }
            set {
                this.sourceLastChangedField = value;
            }
        }
        
        /// <remarks/>
        public string sourceLost {
            get {
                return this.sourceLostField;
            }
            set {
                this.sourceLostField = value;
            }
        }
        
        /// <remarks/>
        public float sourceLatency {
            get {
                return this.sourceLatencyField;
            }
            set {
                this.sourceLatencyField = value;
            }
        }
        
        /// <remarks/>
        public string licenseRequests {
            get {
                return this.licenseRequestsField;
            }
            set {
                this.licenseRequestsField = value;
            }
        }
        
        /// <remarks/>
        public string licenseRequestFailures {
            get {
                return this.licenseRequestFailuresField;
            }
            set {
                this.licenseRequestFailuresField = value;
            }
        }
        
        /// <remarks/>
        public string licenseFeatureUnknowns {
            get {
                return this.licenseFeatureUnknownsField;
            }
            set {
                this.licenseFeatureUnknownsField = value;
            }
        }
        
        /// <remarks/>
        public LicenseManagerState opState {
            get {
                return this.opStateField;
            }
            set {
                this.opStateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime lastStatusUpdate {
            get {
                return this.lastStatusUpdateField;
            }
            set {
                this.lastStatusUpdateField = value;
            }
        }
        
        /// <remarks/>
        public string opFailureMessage {
            get {
                return this.opFailureMessageField;
            }
            set {
                this.opFailureMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostServiceTicket : DynamicData {
        
        private string hostField;
        
        private int portField;
        
        private bool portFieldSpecified;
        
        private string sslThumbprintField;
        
        private string serviceField;
        
        private string serviceVersionField;
        
        private string sessionIdField;
        
        /// <remarks/>
        public string host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool portSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
            }
        }
        
        /// <remarks/>
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        /// <remarks/>
        public string serviceVersion {
            get {
                return this.serviceVersionField;
            }
            set {
                this.serviceVersionField = value;
            }
        }
        
        /// <remarks/>
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSConfigInfo : DynamicData {
        
        private string uuidField;
        
        private string nameField;
        
        private int numStandalonePortsField;
        
        private int numPortsField;
        
        private int maxPortsField;
        
        private bool upgradeModeField;
        
        private DVSUplinkPortPolicy uplinkPortPolicyField;
        
        private ManagedObjectReference[] uplinkPortgroupField;
        
        private DVPortSetting defaultPortConfigField;
        
        private DistributedVirtualSwitchHostMember[] hostField;
        
        private DistributedVirtualSwitchProductSpec productInfoField;
        
        private DistributedVirtualSwitchProductSpec targetInfoField;
        
        private string extensionKeyField;
        
        private DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfigField;
        
        private DVSPolicy policyField;
        
        private string descriptionField;
        
        private string configVersionField;
        
        private DVSContactInfo contactField;
        
        private DVSOverlayInstance[] overlayInstanceField;
        
        private System.DateTime createTimeField;
        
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int numStandalonePorts {
            get {
                return this.numStandalonePortsField;
            }
            set {
                this.numStandalonePortsField = value;
            }
        }
        
        /// <remarks/>
        public int numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }
        
        /// <remarks/>
        public int maxPorts {
            get {
                return this.maxPortsField;
            }
            set {
                this.maxPortsField = value;
            }
        }
        
        /// <remarks/>
        public bool upgradeMode {
            get {
                return this.upgradeModeField;
            }
            set {
                this.upgradeModeField = value;
            }
        }
        
        /// <remarks/>
        public DVSUplinkPortPolicy uplinkPortPolicy {
            get {
                return this.uplinkPortPolicyField;
            }
            set {
                this.uplinkPortPolicyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uplinkPortgroup")]
        public ManagedObjectReference[] uplinkPortgroup {
            get {
                return this.uplinkPortgroupField;
            }
            set {
                this.uplinkPortgroupField = value;
            }
        }
        
        /// <remarks/>
        public DVPortSetting defaultPortConfig {
            get {
                return this.defaultPortConfigField;
            }
            set {
                this.defaultPortConfigField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("host")]
        public DistributedVirtualSwitchHostMember[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchProductSpec targetInfo {
            get {
                return this.targetInfoField;
            }
            set {
                this.targetInfoField = value;
            }
        }
        
        /// <remarks/>
        public string extensionKey {
            get {
                return this.extensionKeyField;
            }
            set {
                this.extensionKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificConfig")]
        public DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfig {
            get {
                return this.vendorSpecificConfigField;
            }
            set {
                this.vendorSpecificConfigField = value;
            }
        }
        
        /// <remarks/>
        public DVSPolicy policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string configVersion {
            get {
                return this.configVersionField;
            }
            set {
                this.configVersionField = value;
            }
        }
        
        /// <remarks/>
        public DVSContactInfo contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("overlayInstance")]
        public DVSOverlayInstance[] overlayInstance {
            get {
                return this.overlayInstanceField;
            }
            set {
                this.overlayInstanceField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                this.createTimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMember : DynamicData {
        
        private DistributedVirtualSwitchHostMemberConfigInfo configField;
        
        private DistributedVirtualSwitchProductSpec productInfoField;
        
        private DistributedVirtualPort[] uplinkPortField;
        
        private string statusField;
        
        /// <remarks/>
        public DistributedVirtualSwitchHostMemberConfigInfo config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uplinkPort")]
        public DistributedVirtualPort[] uplinkPort {
            get {
                return this.uplinkPortField;
            }
            set {
                this.uplinkPortField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMemberConfigInfo : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private int maxProxySwitchPortsField;
        
        private DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfigField;
        
        private DistributedVirtualSwitchHostMemberBacking backingField;
        
        /// <remarks/>
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        public int maxProxySwitchPorts {
            get {
                return this.maxProxySwitchPortsField;
            }
            set {
                this.maxProxySwitchPortsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificConfig")]
        public DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificConfig {
            get {
                return this.vendorSpecificConfigField;
            }
            set {
                this.vendorSpecificConfigField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchHostMemberBacking backing {
            get {
                return this.backingField;
            }
            set {
                this.backingField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchProductSpec : DynamicData {
        
        private string nameField;
        
        private string vendorField;
        
        private string versionField;
        
        private string buildField;
        
        private string forwardingClassField;

        private string bundleIdField;
        
        private string bundleUrlField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string build {
            get {
                return this.buildField;
            }
            set {
                this.buildField = value;
            }
        }
        
        /// <remarks/>
        public string forwardingClass {
            get {
                return this.forwardingClassField;
            }
            set {
                this.forwardingClassField = value;
            }
        }

        public string bundleId {
            get {
                return this.bundleIdField;
            }
            set {
                this.bundleIdField = value;
            }
        }
        
        /// <remarks/>
        public string bundleUrl {
            get {
                return this.bundleUrlField;
            }
            set {
                this.bundleUrlField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualPort : DynamicData {
        
        private string keyField;
        
        private DVPortConfigInfo configField;
        
        private string dvsUuidField;
        
        private string portgroupKeyField;
        
        private ManagedObjectReference proxyHostField;
        
        private DistributedVirtualSwitchPortConnectee connecteeField;
        
        private bool conflictField;
        
        private string conflictPortKeyField;
        
        private DVPortSetting effectiveSettingField;
        
        private DVPortState stateField;
        
        private int connectionCookieField;
        
        private bool connectionCookieFieldSpecified;
        
        private System.DateTime lastStatusChangeField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public DVPortConfigInfo config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        /// <remarks/>
        public string dvsUuid {
            get {
                return this.dvsUuidField;
            }
            set {
                this.dvsUuidField = value;
            }
        }
        
        /// <remarks/>
        public string portgroupKey {
            get {
                return this.portgroupKeyField;
            }
            set {
                this.portgroupKeyField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference proxyHost {
            get {
                return this.proxyHostField;
            }
            set {
                this.proxyHostField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchPortConnectee connectee {
            get {
                return this.connecteeField;
            }
            set {
                this.connecteeField = value;
            }
        }
        
        /// <remarks/>
        public bool conflict {
            get {
                return this.conflictField;
            }
            set {
                this.conflictField = value;
            }
        }
        
        /// <remarks/>
        public string conflictPortKey {
            get {
                return this.conflictPortKeyField;
            }
            set {
                this.conflictPortKeyField = value;
            }
        }
        
        /// <remarks/>
        public DVPortSetting effectiveSetting {
            get {
                return this.effectiveSettingField;
            }
            set {
                this.effectiveSettingField = value;
            }
        }
        
        /// <remarks/>
        public DVPortState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public int connectionCookie {
            get {
                return this.connectionCookieField;
            }
            set {
                this.connectionCookieField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connectionCookieSpecified {
            get {
                return this.connectionCookieFieldSpecified;
            }
            set {
                this.connectionCookieFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime lastStatusChange {
            get {
                return this.lastStatusChangeField;
            }
            set {
                this.lastStatusChangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortConfigInfo : DynamicData {
        
        private string nameField;
        
        private ManagedObjectReference[] scopeField;
        
        private string descriptionField;
        
        private DVPortSetting settingField;
        
        private string configVersionField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("scope")]
        public ManagedObjectReference[] scope {
            get {
                return this.scopeField;
            }
            set {
                this.scopeField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public DVPortSetting setting {
            get {
                return this.settingField;
            }
            set {
                this.settingField = value;
            }
        }
        
        /// <remarks/>
        public string configVersion {
            get {
                return this.configVersionField;
            }
            set {
                this.configVersionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortState : DynamicData {
        
        private DVPortStatus runtimeInfoField;
        
        private DistributedVirtualSwitchPortStatistics statsField;
        
        private DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificStateField;
        
        /// <remarks/>
        public DVPortStatus runtimeInfo {
            get {
                return this.runtimeInfoField;
            }
            set {
                this.runtimeInfoField = value;
            }
        }
        
        /// <remarks/>
        public DistributedVirtualSwitchPortStatistics stats {
            get {
                return this.statsField;
            }
            set {
                this.statsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vendorSpecificState")]
        public DistributedVirtualSwitchKeyedOpaqueBlob[] vendorSpecificState {
            get {
                return this.vendorSpecificStateField;
            }
            set {
                this.vendorSpecificStateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortStatus : DynamicData {
        
        private bool linkUpField;
        
        private bool blockedField;
        
        private NumericRange[] vlanIdsField;
        
        private bool trunkingModeField;
        
        private bool trunkingModeFieldSpecified;
        
        private int mtuField;
        
        private bool mtuFieldSpecified;
        
        private string linkPeerField;

        /// <remarks/>
        public bool linkUp {
            get {
                return this.linkUpField;
            }
            set {
                this.linkUpField = value;
            }
        }
        
        /// <remarks/>
        public bool blocked {
            get {
                return this.blockedField;
            }
            set {
                this.blockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vlanIds")]
        public NumericRange[] vlanIds {
            get {
                return this.vlanIdsField;
            }
            set {
                this.vlanIdsField = value;
            }
        }
        
        /// <remarks/>
        public bool trunkingMode {
            get {
                return this.trunkingModeField;
            }
            set {
                this.trunkingModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trunkingModeSpecified {
            get {
                return this.trunkingModeFieldSpecified;
            }
            set {
                this.trunkingModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mtuSpecified {
            get {
                return this.mtuFieldSpecified;
            }
            set {
                this.mtuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string linkPeer {
            get {
                return this.linkPeerField;
            }
            set {
                this.linkPeerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchPortStatistics : DynamicData {
        
        private long packetsInMulticastField;
        
        private long packetsOutMulticastField;
        
        private long bytesInMulticastField;
        
        private long bytesOutMulticastField;
        
        private long packetsInUnicastField;
        
        private long packetsOutUnicastField;
        
        private long bytesInUnicastField;
        
        private long bytesOutUnicastField;
        
        private long packetsInBroadcastField;
        
        private long packetsOutBroadcastField;
        
        private long bytesInBroadcastField;
        
        private long bytesOutBroadcastField;
        
        private long packetsInDroppedField;
        
        private long packetsOutDroppedField;
        
        private long packetsInExceptionField;
        
        private long packetsOutExceptionField;
        
        /// <remarks/>
        public long packetsInMulticast {
            get {
                return this.packetsInMulticastField;
            }
            set {
                this.packetsInMulticastField = value;
            }
        }
        
        /// <remarks/>
        public long packetsOutMulticast {
            get {
                return this.packetsOutMulticastField;
            }
            set {
                this.packetsOutMulticastField = value;
            }
        }
        
        /// <remarks/>
        public long bytesInMulticast {
            get {
                return this.bytesInMulticastField;
            }
            set {
                this.bytesInMulticastField = value;
            }
        }
        
        /// <remarks/>
        public long bytesOutMulticast {
            get {
                return this.bytesOutMulticastField;
            }
            set {
                this.bytesOutMulticastField = value;
            }
        }
        
        /// <remarks/>
        public long packetsInUnicast {
            get {
                return this.packetsInUnicastField;
            }
            set {
                this.packetsInUnicastField = value;
            }
        }
        
        /// <remarks/>
        public long packetsOutUnicast {
            get {
                return this.packetsOutUnicastField;
            }
            set {
                this.packetsOutUnicastField = value;
            }
        }
        
        /// <remarks/>
        public long bytesInUnicast {
            get {
                return this.bytesInUnicastField;
            }
            set {
                this.bytesInUnicastField = value;
            }
        }
        
        /// <remarks/>
        public long bytesOutUnicast {
            get {
                return this.bytesOutUnicastField;
            }
            set {
                this.bytesOutUnicastField = value;
            }
        }
        
        /// <remarks/>
        public long packetsInBroadcast {
            get {
                return this.packetsInBroadcastField;
            }
            set {
                this.packetsInBroadcastField = value;
            }
        }
        
        /// <remarks/>
        public long packetsOutBroadcast {
            get {
                return this.packetsOutBroadcastField;
            }
            set {
                this.packetsOutBroadcastField = value;
            }
        }
        
        /// <remarks/>
        public long bytesInBroadcast {
            get {
                return this.bytesInBroadcastField;
            }
            set {
                this.bytesInBroadcastField = value;
            }
        }
        
        /// <remarks/>
        public long bytesOutBroadcast {
            get {
                return this.bytesOutBroadcastField;
            }
            set {
                this.bytesOutBroadcastField = value;
            }
        }
        
        /// <remarks/>
        public long packetsInDropped {
            get {
                return this.packetsInDroppedField;
            }
            set {
                this.packetsInDroppedField = value;
            }
        }
        
        /// <remarks/>
        public long packetsOutDropped {
            get {
                return this.packetsOutDroppedField;
            }
            set {
                this.packetsOutDroppedField = value;
            }
        }
        
        /// <remarks/>
        public long packetsInException {
            get {
                return this.packetsInExceptionField;
            }
            set {
                this.packetsInExceptionField = value;
            }
        }
        
        /// <remarks/>
        public long packetsOutException {
            get {
                return this.packetsOutExceptionField;
            }
            set {
                this.packetsOutExceptionField = value;
            }
        }
    }
}
