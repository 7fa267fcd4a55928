/*
 * XmlSerializer mappings for part of the urn:vim25 SOAP schema. Callers build request objects such
 * as PropertyFilterSpec, PropertySpec, ObjectSpec and TraversalSpec, and the serializer writes
 * them out. Response objects such as ServiceContent, ObjectContent and UpdateSet are read back
 * into these classes. Every type carries the urn:vim25 namespace, so element and xsi:type names
 * line up with the wire format. Most classes are empty DynamicData subclasses that give a schema
 * type a CLR name but map none of its children, so the serializer skips those children. Values
 * typed as object are resolved through the XmlInclude lists on VimService and SelectionSpec, and
 * optional bools are paired with XmlIgnore'd Specified flags that decide whether they are sent at
 * all.
 */
namespace Vim25Api {

    // Types the SOAP "anyType" values (DynamicProperty.val, PropertyChange.val) come back as.
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedObjectReference[]))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskInfoState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LocalizedMethodFault))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachinePowerState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VirtualMachineConnectionState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostSystemConnectionState))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManagedEntityStatus))]
    public partial class VimService {
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AboutInfo : DynamicData {
        /// <summary>
        /// Filled from the about element of a service content response. Each string stays null when
        /// its element is absent, because XmlSerializer only assigns fields whose elements it
        /// actually reads.
        /// </summary>
        public string name;
        /// <summary>
        /// Kept exactly as the received text. This class does not parse it, so any comparison on it
        /// is a string comparison unless the caller parses it first.
        /// </summary>
        public string version;
        public string osType;
        public string productLineId;
        public string apiType;
        /// <summary>
        /// Also plain text. An ordinal comparison puts "10.0" before "9.0", because '1' sorts
        /// before '9', so numeric ordering needs parsing first.
        /// </summary>
        public string apiVersion;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AlarmSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AlarmState : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ApplianceConfigInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CheckResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterConfigSpecEx : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasAdvancedRuntimeInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasHostRecommendation : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterHostRecommendation : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterPowerOnVmResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ComputeResourceConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ConfigTarget : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomFieldDef : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationSpecItem : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortSetting : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortgroupConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSCapability : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSContactInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSCreateSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSManagerDvsConfigTarget : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSOverlayConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSOverlayInstance : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSPolicy : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSUplinkPortPolicy : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiagnosticManagerBundleInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiagnosticManagerLogDescriptor : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiagnosticManagerLogHeader : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiskChangeInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMemberBacking : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchKeyedOpaqueBlob : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchPortConnectee : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchPortCriteria : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DynamicProperty {
        /// <summary>
        /// Pairs with val. Each ObjectContent holds one DynamicProperty per propSet element it
        /// receives, and this is that element's name text.
        /// </summary>
        public string name;
        /// <summary>
        /// Declared as object, so the runtime type comes from the element's xsi:type. Simple xsd
        /// types map to CLR primitives (xsd:string to string, xsd:int to int), and complex ones map
        /// to the classes and enums in VimService's XmlInclude list. Test the type before casting,
        /// since one property name can arrive as different shapes.
        /// </summary>
        public object val;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Event : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EventFilterSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Extension : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FaultToleranceSecondaryOpResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostAccountSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostAutoStartManagerConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostBootDeviceInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostCapability : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostConnectInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostConnectSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDatastoreBrowserSearchResults : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDatastoreBrowserSearchSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDateTimeConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDateTimeSystemTimeZone : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiagnosticPartition : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiagnosticPartitionCreateOption : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiskDimensionsChs : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiskPartitionBlockRange : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiskPartitionInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiskPartitionLayout : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiskPartitionSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDnsConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostFlagInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaAuthenticationProperties : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaDigestProperties : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaDiscoveryProperties : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaIPProperties : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaParamValue : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaSendTarget : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaStaticTarget : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaTargetSet : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpRouteConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpmiInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostMultipathInfoLogicalUnitPolicy : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNasVolumeSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetworkConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetworkConfigResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPatchManagerLocator : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPatchManagerStatus : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPathSelectionPolicyOption : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPciPassthruConfig : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPortGroupSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostScsiDisk : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostScsiDiskPartition : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSnmpConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostStorageArrayTypePolicyOption : DynamicData { }

    /// <summary>
    /// Read and written by member name, so each identifier must match the schema text exactly, case
    /// included. An unrecognized value in a response makes XmlSerializer throw
    /// InvalidOperationException rather than produce a fallback member.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostSystemConnectionState {
        /// <summary>
        /// First member, so it is default(HostSystemConnectionState). A field of this type whose
        /// element is missing from a response therefore reads as connected.
        /// </summary>
        connected,
        notResponding,
        disconnected
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSystemResourceInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVMotionCompatibility : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNic : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualNicSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVirtualSwitchSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVmfsSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVmfsVolume : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ImportSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KeyValue : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseAssignmentManagerLicenseAssignment : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseAvailabilityInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseFeatureInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseManagerLicenseInfo : DynamicData { }

    /// <summary>
    /// Serialized by name like every enum here. The numeric values follow declaration order
    /// (initializing 0, normal 1, marked 2) and never appear on the wire.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum LicenseManagerState {
        initializing,
        normal,
        marked
    }

    /// <summary>
    /// notUsed is first and so is the type's default. The values 0 to 3 matter only to casts and
    /// int comparisons, not to the XML, which carries the names.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum LicenseReservationInfoState {
        notUsed,
        noLicense,
        unlicensedUse,
        licensed
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseSource : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LocalizableMessage : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LocalizedMethodFault : DynamicData {
        /// <summary>
        /// The only mapped member, so the other children of a fault element are skipped during
        /// deserialization. A caller reading this type sees just the message text, which is null
        /// when that element is absent.
        /// </summary>
        public string localizedMessage;
    }

    /// <summary>
    /// Listed in VimService's includes so an object val can come back as this enum. Declaration
    /// order gives gray 0, green 1, yellow 2, red 3; reordering the members changes casts and int
    /// comparisons but not the XML text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum ManagedEntityStatus {
        gray,
        green,
        yellow,
        red
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ManagedObjectReference {
        /// <summary>
        /// XmlAttribute puts this on the element itself, so &lt;obj type="Folder"&gt;f1&lt;/obj&gt;
        /// maps type to Folder and Value to f1.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string type;
        /// <summary>
        /// XmlText makes the reference the element's body text, not a child element. Both fields
        /// are needed to rebuild the same XML when the reference is sent back in a request.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()] public string Value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NetworkIpConfigInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NumericRange : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectContent : DynamicData {
        /// <summary>
        /// The reference read from the obj element, which the propSet values below belong to.
        /// </summary>
        public ManagedObjectReference obj;
        /// <summary>
        /// Unwrapped array: each propSet child becomes one entry with no wrapper element. When a
        /// response has no propSet children, the field is left null rather than set to an empty
        /// array, so check for null before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("propSet")] public DynamicProperty[] propSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectSpec : DynamicData {
        /// <summary>
        /// Starting object for the request, written with its type attribute and text like any other
        /// reference.
        /// </summary>
        public ManagedObjectReference obj;
        /// <summary>
        /// Sent only when skipSpecified is true. With skipSpecified false the element is omitted
        /// whatever skip holds, so setting skip = true alone does not change the request.
        /// </summary>
        public bool skip;
        /// <summary>
        /// XmlIgnore keeps this flag off the wire. XmlSerializer finds it by the fieldSpecified
        /// naming pattern to decide whether skip is written, and sets it true when a skip element
        /// is read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool skipSpecified;
        /// <summary>
        /// One selectSet element per entry. Entries may be TraversalSpec instances because
        /// SelectionSpec includes that subtype, and each such entry is written with an xsi:type
        /// naming it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("selectSet")] public SelectionSpec[] selectSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectUpdate : DynamicData {
        /// <summary>
        /// Defaults to modify, the first member, which is also what stays here when a response
        /// carries no kind element.
        /// </summary>
        public ObjectUpdateKind kind;
        public ManagedObjectReference obj;
        /// <summary>
        /// Unwrapped like the other arrays here, and null when the update carries no changeSet
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("changeSet")] public PropertyChange[] changeSet;
    }

    /// <summary>
    /// The member names are the wire text: modify, enter and leave must keep this exact spelling
    /// and case, or deserialization throws.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum ObjectUpdateKind {
        modify,
        enter,
        leave
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OptionValue : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateDescriptorParams : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateDescriptorResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateImportSpecParams : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateImportSpecResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfParseDescriptorParams : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfValidateHostParams : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfCompositeMetric : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfCounterInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfEntityMetricBase : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfInterval : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfMetricId : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfProviderSummary : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfQuerySpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Permission : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicHintInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PhysicalNicLinkInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PrivilegePolicyDef : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProductComponentInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileApplyProfile : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileClusterClusterProfileConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileComplianceResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileDeferredPolicyOptionParameter : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileExpressionMetadata : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileHostExecuteResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileHostHostProfileConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfilePolicyMetadata : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileProfileCreateSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileProfileMetadata : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertyChange : DynamicData {
        /// <summary>
        /// Property path text for this change, read from the name element.
        /// </summary>
        public string name;
        /// <summary>
        /// Defaults to add, the first member, when the op element is missing, so a missing op is
        /// indistinguishable from an explicit add.
        /// </summary>
        public PropertyChangeOp op;
        /// <summary>
        /// Same object mapping as DynamicProperty.val. It stays null when the change element has no
        /// val, so check before using it.
        /// </summary>
        public object val;
    }

    /// <summary>
    /// indirectRemove is matched by its exact camelCase name. As with every enum here, an op string
    /// not listed makes deserialization fail.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum PropertyChangeOp {
        add,
        remove,
        assign,
        indirectRemove
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertyFilterSpec : DynamicData {
        /// <summary>
        /// Each PropertySpec is written as its own propSet element with no wrapper. A null array
        /// writes no elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("propSet")] public PropertySpec[] propSet;
        /// <summary>
        /// Same unwrapped layout: one objectSet element per ObjectSpec, each carrying its own obj,
        /// skip and selectSet.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("objectSet")] public ObjectSpec[] objectSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertyFilterUpdate : DynamicData {
        /// <summary>
        /// A ManagedObjectReference, so it arrives as a type attribute plus text like every other
        /// reference in these classes.
        /// </summary>
        public ManagedObjectReference filter;
        /// <summary>
        /// Shares the element name objectSet with PropertyFilterSpec but maps to ObjectUpdate. The
        /// declaring class, not the element name, decides which type is built.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("objectSet")] public ObjectUpdate[] objectSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PropertySpec : DynamicData {
        /// <summary>
        /// Type name sent as plain text in the type element. No validation happens here, so a
        /// misspelled name is only caught, if at all, by the receiving side.
        /// </summary>
        public string type;
        /// <summary>
        /// Sent only when allSpecified is true. Setting this to true while allSpecified stays false
        /// writes nothing, so the request carries only pathSet.
        /// </summary>
        public bool all;
        /// <summary>
        /// Not serialized itself. The Specified pattern ties it to all, and it becomes true when a
        /// response contains an all element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool allSpecified;
        /// <summary>
        /// Each string becomes a separate pathSet element. A null or empty array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("pathSet")] public string[] pathSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ResourceConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ScheduledTaskSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TraversalSpec))]
    public partial class SelectionSpec : DynamicData {
        /// <summary>
        /// The only member a plain SelectionSpec carries, so one written without a subtype produces
        /// just a name element.
        /// </summary>
        public string name;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ServiceContent : DynamicData {
        /// <summary>
        /// Read from the service content response. Elements of that response with no matching field
        /// in this class are skipped without error.
        /// </summary>
        public ManagedObjectReference rootFolder;
        public ManagedObjectReference propertyCollector;
        /// <summary>
        /// Nested object built from the about element, holding only the fields AboutInfo maps.
        /// </summary>
        public AboutInfo about;
        public ManagedObjectReference sessionManager;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SessionManagerLocalTicket : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TaskFilterSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TaskInfo : DynamicData { }

    /// <summary>
    /// Listed in VimService's includes so a task state can arrive as an object val. queued is first
    /// and therefore the default of this type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum TaskInfoState {
        queued,
        running,
        success,
        error
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TraversalSpec : SelectionSpec {
        /// <summary>
        /// Written after the inherited name, because XmlSerializer emits base-class fields before
        /// derived ones. The element order of a TraversalSpec is therefore name, type, path, skip,
        /// selectSet.
        /// </summary>
        public string type;
        /// <summary>
        /// Plain string sent as is; nothing here checks it against type.
        /// </summary>
        public string path;
        /// <summary>
        /// Same rule as ObjectSpec.skip: ignored on the wire unless skipSpecified below is true.
        /// </summary>
        public bool skip;
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool skipSpecified;
        /// <summary>
        /// Lets one traversal chain into further SelectionSpec or TraversalSpec entries, to any
        /// depth. Placing an instance inside its own selectSet, directly or through others, makes
        /// XmlSerializer throw on a circular reference when the request is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("selectSet")] public SelectionSpec[] selectSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UpdateSet : DynamicData {
        /// <summary>
        /// Kept as the raw string from the response; this class does not interpret or compare it.
        /// </summary>
        public string version;
        /// <summary>
        /// One PropertyFilterUpdate per filterSet element, and null when the set has none, so
        /// callers must check before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("filterSet")] public PropertyFilterUpdate[] filterSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UserSearchResult : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UserSession : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VServiceCloneSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VServiceConfigSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VServiceEntityConfigInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VServiceProductInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VServicePropertyInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDiskSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineCloneSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConfigInfo : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConfigOption : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConfigOptionDescriptor : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConfigSpec : DynamicData { }

    /// <summary>
    /// Matched by exact member names on read and write. A value not listed here makes
    /// deserialization throw instead of mapping to invalid.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineConnectionState {
        /// <summary>
        /// First member, so a field of this type with no element in a response reads as connected.
        /// </summary>
        connected,
        disconnected,
        orphaned,
        inaccessible,
        invalid
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineMemoryReservationSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineMksTicket : DynamicData { }

    /// <summary>
    /// lowPriority is first, so default(VirtualMachineMovePriority) and an unset field of this type
    /// mean lowPriority, not defaultPriority. Set defaultPriority explicitly when that is what a
    /// request needs.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachineMovePriority {
        lowPriority,
        highPriority,
        defaultPriority
    }

    /// <summary>
    /// Included on VimService so a power state can come back as an object val. poweredOff is first
    /// and so is the default, which means an unset value reads as powered off.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum VirtualMachinePowerState {
        poweredOff,
        poweredOn,
        suspended
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineRelocateSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreCreateSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreExpandSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreExtendSpec : DynamicData { }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreOption : DynamicData { }
}
