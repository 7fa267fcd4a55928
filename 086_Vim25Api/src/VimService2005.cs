namespace Vim25Api {
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event DVSRefreshPortStateCompletedEventHandler DVSRefreshPortStateCompleted;
        
        /// <remarks/>
        public event DVSRectifyHostCompletedEventHandler DVSRectifyHostCompleted;
        
        /// <remarks/>
        public event QueryConfigOptionDescriptorCompletedEventHandler QueryConfigOptionDescriptorCompleted;
        
        /// <remarks/>
        public event QueryConfigOptionCompletedEventHandler QueryConfigOptionCompleted;
        
        /// <remarks/>
        public event QueryConfigTargetCompletedEventHandler QueryConfigTargetCompleted;
        
        /// <remarks/>
        public event QueryTargetCapabilitiesCompletedEventHandler QueryTargetCapabilitiesCompleted;
        
        /// <remarks/>
        public event setCustomValueCompletedEventHandler setCustomValueCompleted;
        
        /// <remarks/>
        public event UnregisterExtensionCompletedEventHandler UnregisterExtensionCompleted;
        
        /// <remarks/>
        public event FindExtensionCompletedEventHandler FindExtensionCompleted;
        
        /// <remarks/>
        public event RegisterExtensionCompletedEventHandler RegisterExtensionCompleted;
        
        /// <remarks/>
        public event UpdateExtensionCompletedEventHandler UpdateExtensionCompleted;
        
        /// <remarks/>
        public event GetPublicKeyCompletedEventHandler GetPublicKeyCompleted;
        
        /// <remarks/>
        public event SetPublicKeyCompletedEventHandler SetPublicKeyCompleted;
        
        /// <remarks/>
        public event MoveDatastoreFileCompletedEventHandler MoveDatastoreFileCompleted;
        
        /// <remarks/>
        public event MoveDatastoreFile_TaskCompletedEventHandler MoveDatastoreFile_TaskCompleted;
        
        /// <remarks/>
        public event CopyDatastoreFileCompletedEventHandler CopyDatastoreFileCompleted;
        
        /// <remarks/>
        public event CopyDatastoreFile_TaskCompletedEventHandler CopyDatastoreFile_TaskCompleted;
        
        /// <remarks/>
        public event DeleteDatastoreFileCompletedEventHandler DeleteDatastoreFileCompleted;
        
        /// <remarks/>
        public event DeleteDatastoreFile_TaskCompletedEventHandler DeleteDatastoreFile_TaskCompleted;
        
        /// <remarks/>
        public event MakeDirectoryCompletedEventHandler MakeDirectoryCompleted;
        
        /// <remarks/>
        public event ChangeOwnerCompletedEventHandler ChangeOwnerCompleted;
        
        /// <remarks/>
        public event CreateFolderCompletedEventHandler CreateFolderCompleted;
        
        /// <remarks/>
        public event MoveIntoFolderCompletedEventHandler MoveIntoFolderCompleted;
        
        /// <remarks/>
        public event MoveIntoFolder_TaskCompletedEventHandler MoveIntoFolder_TaskCompleted;
        
        /// <remarks/>
        public event CreateVMCompletedEventHandler CreateVMCompleted;
        
        /// <remarks/>
        public event CreateVM_TaskCompletedEventHandler CreateVM_TaskCompleted;
        
        /// <remarks/>
        public event RegisterVMCompletedEventHandler RegisterVMCompleted;
        
        /// <remarks/>
        public event RegisterVM_TaskCompletedEventHandler RegisterVM_TaskCompleted;
        
        /// <remarks/>
        public event CreateClusterCompletedEventHandler CreateClusterCompleted;
        
        /// <remarks/>
        public event CreateClusterExCompletedEventHandler CreateClusterExCompleted;
        
        /// <remarks/>
        public event AddStandaloneHostCompletedEventHandler AddStandaloneHostCompleted;
        
        /// <remarks/>
        public event AddStandaloneHost_TaskCompletedEventHandler AddStandaloneHost_TaskCompleted;
        
        /// <remarks/>
        public event CreateDatacenterCompletedEventHandler CreateDatacenterCompleted;
        
        /// <remarks/>
        public event UnregisterAndDestroyCompletedEventHandler UnregisterAndDestroyCompleted;
        
        /// <remarks/>
        public event UnregisterAndDestroy_TaskCompletedEventHandler UnregisterAndDestroy_TaskCompleted;
        
        /// <remarks/>
        public event FolderCreateDVSCompletedEventHandler FolderCreateDVSCompleted;
        
        /// <remarks/>
        public event SetCollectorPageSizeCompletedEventHandler SetCollectorPageSizeCompleted;
        
        /// <remarks/>
        public event RewindCollectorCompletedEventHandler RewindCollectorCompleted;
        
        /// <remarks/>
        public event ResetCollectorCompletedEventHandler ResetCollectorCompleted;
        
        /// <remarks/>
        public event DestroyCollectorCompletedEventHandler DestroyCollectorCompleted;
        
        /// <remarks/>
        public event QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted;
        
        /// <remarks/>
        public event UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted;
        
        /// <remarks/>
        public event ReconnectHostCompletedEventHandler ReconnectHostCompleted;
        
        /// <remarks/>
        public event ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted;
        
        /// <remarks/>
        public event DisconnectHostCompletedEventHandler DisconnectHostCompleted;
        
        /// <remarks/>
        public event DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted;
        
        /// <remarks/>
        public event EnterMaintenanceModeCompletedEventHandler EnterMaintenanceModeCompleted;
        
        /// <remarks/>
        public event EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted;
        
        /// <remarks/>
        public event ExitMaintenanceModeCompletedEventHandler ExitMaintenanceModeCompleted;
        
        /// <remarks/>
        public event ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted;
        
        /// <remarks/>
        public event RebootHostCompletedEventHandler RebootHostCompleted;
        
        /// <remarks/>
        public event RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted;
        
        /// <remarks/>
        public event ShutdownHostCompletedEventHandler ShutdownHostCompleted;
        
        /// <remarks/>
        public event ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted;
        
        /// <remarks/>
        public event PowerDownHostToStandByCompletedEventHandler PowerDownHostToStandByCompleted;
        
        /// <remarks/>
        public event PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted;
        
        /// <remarks/>
        public event PowerUpHostFromStandByCompletedEventHandler PowerUpHostFromStandByCompleted;
        
        /// <remarks/>
        public event PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted;
        
        /// <remarks/>
        public event QueryMemoryOverheadCompletedEventHandler QueryMemoryOverheadCompleted;
        
        /// <remarks/>
        public event QueryMemoryOverheadExCompletedEventHandler QueryMemoryOverheadExCompleted;
        
        /// <remarks/>
        public event ReconfigureHostForDASCompletedEventHandler ReconfigureHostForDASCompleted;
        
        /// <remarks/>
        public event ReconfigureHostForDAS_TaskCompletedEventHandler ReconfigureHostForDAS_TaskCompleted;
        
        /// <remarks/>
        public event UpdateFlagsCompletedEventHandler UpdateFlagsCompleted;
        
        /// <remarks/>
        public event AcquireCimServicesTicketCompletedEventHandler AcquireCimServicesTicketCompleted;
        
        /// <remarks/>
        public event UpdateIpmiCompletedEventHandler UpdateIpmiCompleted;
        
        /// <remarks/>
        public event UpdateAssignedLicenseCompletedEventHandler UpdateAssignedLicenseCompleted;
        
        /// <remarks/>
        public event RemoveAssignedLicenseCompletedEventHandler RemoveAssignedLicenseCompleted;
        
        /// <remarks/>
        public event QueryAssignedLicensesCompletedEventHandler QueryAssignedLicensesCompleted;
        
        /// <remarks/>
        public event QuerySupportedFeaturesCompletedEventHandler QuerySupportedFeaturesCompleted;
        
        /// <remarks/>
        public event QueryLicenseSourceAvailabilityCompletedEventHandler QueryLicenseSourceAvailabilityCompleted;
        
        /// <remarks/>
        public event QueryLicenseUsageCompletedEventHandler QueryLicenseUsageCompleted;
        
        /// <remarks/>
        public event SetLicenseEditionCompletedEventHandler SetLicenseEditionCompleted;
    }
}
