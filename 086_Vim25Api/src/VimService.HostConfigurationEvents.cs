/*
 * Declares completion events on the VimService SOAP client, one for each host configuration
 * operation, covering datastores, date and time, diagnostic partitions, firewall, firmware, health
 * status, local users and groups, memory reservations, networking, patches, passthrough, services,
 * SNMP and disk partitions. The class derives from SoapHttpClientProtocol and is partial, so these
 * events join every other declaration of VimService in one type, and no name here may repeat a
 * member declared elsewhere in that type. Each event has its own delegate type, so a handler
 * attached to one operation's event is not called for any other operation. The only state is each
 * event's handler list, which starts empty on every new VimService instance.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// These are field-like events: code outside VimService can only add handlers with += and
        /// remove them with -=, and only VimService itself can raise or replace them. The datastore
        /// group runs from here to ConfigureDatastorePrincipalCompleted.
        /// </summary>
        public event ExtendVmfsDatastoreCompletedEventHandler ExtendVmfsDatastoreCompleted;
        
        public event ExpandVmfsDatastoreCompletedEventHandler ExpandVmfsDatastoreCompleted;
        
        public event CreateNasDatastoreCompletedEventHandler CreateNasDatastoreCompleted;
        
        public event CreateLocalDatastoreCompletedEventHandler CreateLocalDatastoreCompleted;
        
        public event RemoveDatastoreCompletedEventHandler RemoveDatastoreCompleted;
        
        public event ConfigureDatastorePrincipalCompletedEventHandler ConfigureDatastorePrincipalCompleted;
        
        /// <summary>
        /// Date and time events: UpdateDateTimeConfigCompleted and UpdateDateTimeCompleted are
        /// separate events, so a handler attached to one is not called through the other.
        /// </summary>
        public event UpdateDateTimeConfigCompletedEventHandler UpdateDateTimeConfigCompleted;
        
        public event QueryAvailableTimeZonesCompletedEventHandler QueryAvailableTimeZonesCompleted;
        
        public event QueryDateTimeCompletedEventHandler QueryDateTimeCompleted;
        
        public event UpdateDateTimeCompletedEventHandler UpdateDateTimeCompleted;
        
        public event RefreshDateTimeSystemCompletedEventHandler RefreshDateTimeSystemCompleted;
        
        /// <summary>
        /// Diagnostic partition events, from querying available partitions through to creating a
        /// new one.
        /// </summary>
        public event QueryAvailablePartitionCompletedEventHandler QueryAvailablePartitionCompleted;
        
        public event SelectActivePartitionCompletedEventHandler SelectActivePartitionCompleted;
        
        public event QueryPartitionCreateOptionsCompletedEventHandler QueryPartitionCreateOptionsCompleted;
        
        public event QueryPartitionCreateDescCompletedEventHandler QueryPartitionCreateDescCompleted;
        
        public event CreateDiagnosticPartitionCompletedEventHandler CreateDiagnosticPartitionCompleted;
        
        /// <summary>
        /// Firewall events: the default policy, enabling and disabling rulesets, and refreshing the
        /// firewall each have their own event.
        /// </summary>
        public event UpdateDefaultPolicyCompletedEventHandler UpdateDefaultPolicyCompleted;
        
        public event EnableRulesetCompletedEventHandler EnableRulesetCompleted;
        
        public event DisableRulesetCompletedEventHandler DisableRulesetCompleted;
        
        public event RefreshFirewallCompletedEventHandler RefreshFirewallCompleted;
        
        /// <summary>
        /// Firmware events: resetting to factory defaults, backing up, querying the upload URL and
        /// restoring are four separate events, each with its own handler list.
        /// </summary>
        public event ResetFirmwareToFactoryDefaultsCompletedEventHandler ResetFirmwareToFactoryDefaultsCompleted;
        
        public event BackupFirmwareConfigurationCompletedEventHandler BackupFirmwareConfigurationCompleted;
        
        public event QueryFirmwareConfigUploadURLCompletedEventHandler QueryFirmwareConfigUploadURLCompleted;
        
        public event RestoreFirmwareConfigurationCompletedEventHandler RestoreFirmwareConfigurationCompleted;
        
        /// <summary>
        /// Health status events, followed by the events for creating, updating, removing and
        /// regrouping local users and groups.
        /// </summary>
        public event RefreshHealthStatusSystemCompletedEventHandler RefreshHealthStatusSystemCompleted;
        
        public event ResetSystemHealthInfoCompletedEventHandler ResetSystemHealthInfoCompleted;
        
        public event CreateUserCompletedEventHandler CreateUserCompleted;
        
        public event UpdateUserCompletedEventHandler UpdateUserCompleted;
        
        public event CreateGroupCompletedEventHandler CreateGroupCompleted;
        
        public event RemoveUserCompletedEventHandler RemoveUserCompleted;
        
        public event RemoveGroupCompletedEventHandler RemoveGroupCompleted;
        
        public event AssignUserToGroupCompletedEventHandler AssignUserToGroupCompleted;
        
        public event UnassignUserFromGroupCompletedEventHandler UnassignUserFromGroupCompleted;
        
        /// <summary>
        /// Reservation events: the service console and virtual machine reservations each have their
        /// own event.
        /// </summary>
        public event ReconfigureServiceConsoleReservationCompletedEventHandler ReconfigureServiceConsoleReservationCompleted;
        
        public event ReconfigureVirtualMachineReservationCompletedEventHandler ReconfigureVirtualMachineReservationCompleted;
        
        /// <summary>
        /// Network configuration events run from here through RefreshNetworkSystemCompleted. They
        /// cover virtual switches, port groups, virtual NICs and service console virtual NICs, with
        /// separate add, remove and update events for each kind.
        /// </summary>
        public event UpdateNetworkConfigCompletedEventHandler UpdateNetworkConfigCompleted;
        
        public event UpdateDnsConfigCompletedEventHandler UpdateDnsConfigCompleted;
        
        public event UpdateIpRouteConfigCompletedEventHandler UpdateIpRouteConfigCompleted;
        
        public event UpdateConsoleIpRouteConfigCompletedEventHandler UpdateConsoleIpRouteConfigCompleted;
        
        public event AddVirtualSwitchCompletedEventHandler AddVirtualSwitchCompleted;
        
        public event RemoveVirtualSwitchCompletedEventHandler RemoveVirtualSwitchCompleted;
        
        public event UpdateVirtualSwitchCompletedEventHandler UpdateVirtualSwitchCompleted;
        
        public event AddPortGroupCompletedEventHandler AddPortGroupCompleted;
        
        public event RemovePortGroupCompletedEventHandler RemovePortGroupCompleted;
        
        public event UpdatePortGroupCompletedEventHandler UpdatePortGroupCompleted;
        
        public event UpdatePhysicalNicLinkSpeedCompletedEventHandler UpdatePhysicalNicLinkSpeedCompleted;
        
        public event QueryNetworkHintCompletedEventHandler QueryNetworkHintCompleted;
        
        public event AddVirtualNicCompletedEventHandler AddVirtualNicCompleted;
        
        public event RemoveVirtualNicCompletedEventHandler RemoveVirtualNicCompleted;
        
        public event UpdateVirtualNicCompletedEventHandler UpdateVirtualNicCompleted;
        
        public event AddServiceConsoleVirtualNicCompletedEventHandler AddServiceConsoleVirtualNicCompleted;
        
        public event RemoveServiceConsoleVirtualNicCompletedEventHandler RemoveServiceConsoleVirtualNicCompleted;
        
        public event UpdateServiceConsoleVirtualNicCompletedEventHandler UpdateServiceConsoleVirtualNicCompleted;
        
        public event RestartServiceConsoleVirtualNicCompletedEventHandler RestartServiceConsoleVirtualNicCompleted;
        
        public event RefreshNetworkSystemCompletedEventHandler RefreshNetworkSystemCompleted;
        
        /// <summary>
        /// ScanHostPatchCompleted and ScanHostPatch_TaskCompleted are distinct events with distinct
        /// delegate types, as are the two InstallHostPatch events below, so subscribing to one of a
        /// pair does not subscribe to the other.
        /// </summary>
        public event ScanHostPatchCompletedEventHandler ScanHostPatchCompleted;
        
        public event ScanHostPatch_TaskCompletedEventHandler ScanHostPatch_TaskCompleted;
        
        public event InstallHostPatchCompletedEventHandler InstallHostPatchCompleted;
        
        public event InstallHostPatch_TaskCompletedEventHandler InstallHostPatch_TaskCompleted;
        
        /// <summary>
        /// RefreshCompleted is its own event, apart from every other Refresh event in this class; a
        /// handler on RefreshFirewallCompleted or RefreshServicesCompleted is not reached through
        /// it.
        /// </summary>
        public event RefreshCompletedEventHandler RefreshCompleted;
        
        public event UpdatePassthruConfigCompletedEventHandler UpdatePassthruConfigCompleted;
        
        /// <summary>
        /// Service control events: policy update, start, stop, restart, uninstall and refresh each
        /// have their own event.
        /// </summary>
        public event UpdateServicePolicyCompletedEventHandler UpdateServicePolicyCompleted;
        
        public event StartServiceCompletedEventHandler StartServiceCompleted;
        
        public event StopServiceCompletedEventHandler StopServiceCompleted;
        
        public event RestartServiceCompletedEventHandler RestartServiceCompleted;
        
        public event UninstallServiceCompletedEventHandler UninstallServiceCompleted;
        
        public event RefreshServicesCompletedEventHandler RefreshServicesCompleted;
        
        /// <summary>
        /// SNMP agent events: reconfiguring the agent and sending a test notification are separate
        /// events.
        /// </summary>
        public event ReconfigureSnmpAgentCompletedEventHandler ReconfigureSnmpAgentCompleted;
        
        public event SendTestNotificationCompletedEventHandler SendTestNotificationCompleted;
        
        /// <summary>
        /// Disk partition events: retrieve, compute and compute for resize each have their own
        /// event, so a handler attached to ComputeDiskPartitionInfoCompleted is not called through
        /// ComputeDiskPartitionInfoForResizeCompleted.
        /// </summary>
        public event RetrieveDiskPartitionInfoCompletedEventHandler RetrieveDiskPartitionInfoCompleted;
        
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted;
        
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted;
    }
}
