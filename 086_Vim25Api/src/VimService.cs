namespace Vim25Api {
    [System.Web.Services.WebServiceBinding(Name = "VimBinding", Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategory("code")]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.3038")]
    [System.Diagnostics.DebuggerStepThrough]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public VimService() {
            this.Url = "https://localhost/sdk/vimService";
        }

        public event DestroyPropertyFilterCompletedEventHandler DestroyPropertyFilterCompleted;

        public event CreateFilterCompletedEventHandler CreateFilterCompleted;

        public event RetrievePropertiesCompletedEventHandler RetrievePropertiesCompleted;

        public event CheckForUpdatesCompletedEventHandler CheckForUpdatesCompleted;

        public event WaitForUpdatesCompletedEventHandler WaitForUpdatesCompleted;

        public event CancelWaitForUpdatesCompletedEventHandler CancelWaitForUpdatesCompleted;

        public event ApplianceLeaseCompleteCompletedEventHandler ApplianceLeaseCompleteCompleted;

        public event ApplianceLeaseAbortCompletedEventHandler ApplianceLeaseAbortCompleted;

        public event ApplianceLeaseProgressCompletedEventHandler ApplianceLeaseProgressCompleted;

        public event AddAuthorizationRoleCompletedEventHandler AddAuthorizationRoleCompleted;

        public event RemoveAuthorizationRoleCompletedEventHandler RemoveAuthorizationRoleCompleted;

        public event UpdateAuthorizationRoleCompletedEventHandler UpdateAuthorizationRoleCompleted;

        public event MergePermissionsCompletedEventHandler MergePermissionsCompleted;

        public event RetrieveRolePermissionsCompletedEventHandler RetrieveRolePermissionsCompleted;

        public event RetrieveEntityPermissionsCompletedEventHandler RetrieveEntityPermissionsCompleted;

        public event RetrieveAllPermissionsCompletedEventHandler RetrieveAllPermissionsCompleted;

        public event SetEntityPermissionsCompletedEventHandler SetEntityPermissionsCompleted;

        public event ResetEntityPermissionsCompletedEventHandler ResetEntityPermissionsCompleted;

        public event RemoveEntityPermissionCompletedEventHandler RemoveEntityPermissionCompleted;

        public event ReconfigureClusterCompletedEventHandler ReconfigureClusterCompleted;

        public event ReconfigureCluster_TaskCompletedEventHandler ReconfigureCluster_TaskCompleted;

        public event ApplyRecommendationCompletedEventHandler ApplyRecommendationCompleted;

        public event RecommendHostsForVmCompletedEventHandler RecommendHostsForVmCompleted;

        public event AddHostCompletedEventHandler AddHostCompleted;

        public event AddHost_TaskCompletedEventHandler AddHost_TaskCompleted;

        public event MoveIntoCompletedEventHandler MoveIntoCompleted;

        public event MoveInto_TaskCompletedEventHandler MoveInto_TaskCompleted;

        public event MoveHostIntoCompletedEventHandler MoveHostIntoCompleted;

        public event MoveHostInto_TaskCompletedEventHandler MoveHostInto_TaskCompleted;

        public event RefreshRecommendationCompletedEventHandler RefreshRecommendationCompleted;

        public event RetrieveDasAdvancedRuntimeInfoCompletedEventHandler RetrieveDasAdvancedRuntimeInfoCompleted;

        public event ReconfigureComputeResourceCompletedEventHandler ReconfigureComputeResourceCompleted;

        public event ReconfigureComputeResource_TaskCompletedEventHandler ReconfigureComputeResource_TaskCompleted;

        public event AddCustomFieldDefCompletedEventHandler AddCustomFieldDefCompleted;

        public event RemoveCustomFieldDefCompletedEventHandler RemoveCustomFieldDefCompleted;

        public event RenameCustomFieldDefCompletedEventHandler RenameCustomFieldDefCompleted;

        public event SetFieldCompletedEventHandler SetFieldCompleted;

        public event DoesCustomizationSpecExistCompletedEventHandler DoesCustomizationSpecExistCompleted;

        public event GetCustomizationSpecCompletedEventHandler GetCustomizationSpecCompleted;

        public event CreateCustomizationSpecCompletedEventHandler CreateCustomizationSpecCompleted;

        public event OverwriteCustomizationSpecCompletedEventHandler OverwriteCustomizationSpecCompleted;

        public event DeleteCustomizationSpecCompletedEventHandler DeleteCustomizationSpecCompleted;

        public event DuplicateCustomizationSpecCompletedEventHandler DuplicateCustomizationSpecCompleted;

        public event RenameCustomizationSpecCompletedEventHandler RenameCustomizationSpecCompleted;

        public event CustomizationSpecItemToXmlCompletedEventHandler CustomizationSpecItemToXmlCompleted;

        public event XmlToCustomizationSpecItemCompletedEventHandler XmlToCustomizationSpecItemCompleted;

        public event CheckCustomizationResourcesCompletedEventHandler CheckCustomizationResourcesCompleted;

        public event QueryConnectionInfoCompletedEventHandler QueryConnectionInfoCompleted;

        public event PowerOnMultiVMCompletedEventHandler PowerOnMultiVMCompleted;

        public event PowerOnMultiVM_TaskCompletedEventHandler PowerOnMultiVM_TaskCompleted;

        public event RefreshDatastoreCompletedEventHandler RefreshDatastoreCompleted;

        public event RefreshDatastoreStorageInfoCompletedEventHandler RefreshDatastoreStorageInfoCompleted;

        public event RenameDatastoreCompletedEventHandler RenameDatastoreCompleted;

        public event DestroyDatastoreCompletedEventHandler DestroyDatastoreCompleted;

        public event QueryDescriptionsCompletedEventHandler QueryDescriptionsCompleted;

        public event BrowseDiagnosticLogCompletedEventHandler BrowseDiagnosticLogCompleted;

        public event GenerateLogBundlesCompletedEventHandler GenerateLogBundlesCompleted;

        public event GenerateLogBundles_TaskCompletedEventHandler GenerateLogBundles_TaskCompleted;

        public event DVSFetchKeyOfPortsCompletedEventHandler DVSFetchKeyOfPortsCompleted;

        public event DVSFetchPortsCompletedEventHandler DVSFetchPortsCompleted;

        public event DVSQueryUsedVlanIdCompletedEventHandler DVSQueryUsedVlanIdCompleted;

        public event DVSReconfigureCompletedEventHandler DVSReconfigureCompleted;

        public event DVSReconfigure_TaskCompletedEventHandler DVSReconfigure_TaskCompleted;

        public event DVShostModulePreInstallCompletedEventHandler DVShostModulePreInstallCompleted;

        public event DVShostModulePreInstall_TaskCompletedEventHandler DVShostModulePreInstall_TaskCompleted;

        public event DVSMergeCompletedEventHandler DVSMergeCompleted;

        public event DVSMerge_TaskCompletedEventHandler DVSMerge_TaskCompleted;

        public event DVSAddPortgroupsCompletedEventHandler DVSAddPortgroupsCompleted;

        public event DVSMovePortCompletedEventHandler DVSMovePortCompleted;

        public event DVSUpdateCapabilityCompletedEventHandler DVSUpdateCapabilityCompleted;

        public event ReconfigurePortCompletedEventHandler ReconfigurePortCompleted;

        public event DVSReconfigureOverlayInstanceCompletedEventHandler DVSReconfigureOverlayInstanceCompleted;
    }
}
