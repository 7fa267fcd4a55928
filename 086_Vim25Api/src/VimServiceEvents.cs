/*
 * Declares part of a SOAP client for the urn:vim25 service: one callback field per operation, one
 * synchronous call, one completion relay, and a completion delegate for each asynchronous
 * operation, most of them with a typed event-args class. CreateClusterEx packs its three arguments
 * into an object array for Invoke and casts the first response part back. The relay turns an
 * InvokeCompletedEventArgs into DisableSecondaryVM_TaskCompletedEventArgs and raises the event
 * only when a handler is attached. Every typed args class keeps the raw results array. Its Result
 * calls RaiseExceptionIfNecessary before casting results[0], so a failed or cancelled call
 * surfaces as an exception rather than a bad cast. Delegates declared with the plain
 * AsyncCompletedEventArgs give their handlers no Result.
 */
namespace Vim25Api {

    public partial class VimService {
        /// <summary>
        /// SendOrPostCallback takes a single object argument, the same shape as
        /// OnDisableSecondaryVM_TaskOperationCompleted below. Each field in this list is named
        /// after one operation plus OperationCompleted, and holds null until something assigns it.
        /// </summary>
        private System.Threading.SendOrPostCallback AcknowledgeAlarmOperationCompleted;
        private System.Threading.SendOrPostCallback AcquireCimServicesTicketOperationCompleted;
        private System.Threading.SendOrPostCallback AcquireCloneTicketOperationCompleted;
        private System.Threading.SendOrPostCallback AcquireLocalTicketOperationCompleted;
        private System.Threading.SendOrPostCallback AcquireMksTicketOperationCompleted;
        private System.Threading.SendOrPostCallback AddCustomFieldDefOperationCompleted;
        private System.Threading.SendOrPostCallback AddHostOperationCompleted;
        /// <summary>
        /// Task-suffixed and plain variants each get their own slot, so a callback stored for
        /// AddHost is never shared with AddHost_Task.
        /// </summary>
        private System.Threading.SendOrPostCallback AddHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback AddInternetScsiSendTargetsOperationCompleted;
        private System.Threading.SendOrPostCallback AddInternetScsiStaticTargetsOperationCompleted;
        private System.Threading.SendOrPostCallback AddLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback AddPortGroupOperationCompleted;
        private System.Threading.SendOrPostCallback AddServiceConsoleVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback AddStandaloneHostOperationCompleted;
        private System.Threading.SendOrPostCallback AddStandaloneHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback AddVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback AddVirtualSwitchOperationCompleted;
        private System.Threading.SendOrPostCallback AnswerVMOperationCompleted;
        private System.Threading.SendOrPostCallback ApplyRecommendationOperationCompleted;
        private System.Threading.SendOrPostCallback AssignUserToGroupOperationCompleted;
        private System.Threading.SendOrPostCallback AttachVmfsExtentOperationCompleted;
        private System.Threading.SendOrPostCallback AutoStartPowerOffOperationCompleted;
        private System.Threading.SendOrPostCallback AutoStartPowerOnOperationCompleted;
        private System.Threading.SendOrPostCallback BrowseDiagnosticLogOperationCompleted;
        private System.Threading.SendOrPostCallback CancelTaskOperationCompleted;
        private System.Threading.SendOrPostCallback CheckCompatibilityOperationCompleted;
        private System.Threading.SendOrPostCallback CheckCompatibility_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CheckCustomizationResourcesOperationCompleted;
        private System.Threading.SendOrPostCallback CheckCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback CheckLicenseFeatureOperationCompleted;
        private System.Threading.SendOrPostCallback CheckMigrateOperationCompleted;
        private System.Threading.SendOrPostCallback CheckMigrate_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CheckRelocateOperationCompleted;
        private System.Threading.SendOrPostCallback CloneSessionOperationCompleted;
        private System.Threading.SendOrPostCallback CloneVMOperationCompleted;
        private System.Threading.SendOrPostCallback CloneVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CloneVServiceOperationCompleted;
        private System.Threading.SendOrPostCallback CloneVService_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CloseInventoryViewFolderOperationCompleted;
        private System.Threading.SendOrPostCallback ClusterProfileUpdateOperationCompleted;
        private System.Threading.SendOrPostCallback ComplianceManagerCheckComplianceOperationCompleted;
        private System.Threading.SendOrPostCallback ComplianceManagerCheckCompliance_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ComplianceManagerClearComplianceStatusOperationCompleted;
        private System.Threading.SendOrPostCallback ComplianceManagerQueryComplianceStatusOperationCompleted;
        private System.Threading.SendOrPostCallback ComplianceManagerQueryExpressionMetadataOperationCompleted;
        private System.Threading.SendOrPostCallback ComputeDiskPartitionInfoOperationCompleted;
        private System.Threading.SendOrPostCallback ComputeDiskPartitionInfoForResizeOperationCompleted;
        private System.Threading.SendOrPostCallback ConfigureDatastorePrincipalOperationCompleted;
        private System.Threading.SendOrPostCallback ConfigureLicenseSourceOperationCompleted;
        private System.Threading.SendOrPostCallback CopyDatastoreFileOperationCompleted;
        private System.Threading.SendOrPostCallback CopyDatastoreFile_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateAlarmOperationCompleted;
        /// <summary>
        /// This is the callback slot for CreateClusterEx, the operation that also has the
        /// synchronous method further down.
        /// </summary>
        private System.Threading.SendOrPostCallback CreateClusterExOperationCompleted;
        private System.Threading.SendOrPostCallback CreateCollectorForEventsOperationCompleted;
        private System.Threading.SendOrPostCallback CreateCollectorForTasksOperationCompleted;
        private System.Threading.SendOrPostCallback CreateContainerViewOperationCompleted;
        private System.Threading.SendOrPostCallback CreateCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback CreateDatacenterOperationCompleted;
        private System.Threading.SendOrPostCallback CreateDescriptorOperationCompleted;
        private System.Threading.SendOrPostCallback CreateGroupOperationCompleted;
        private System.Threading.SendOrPostCallback CreateImportSpecOperationCompleted;
        private System.Threading.SendOrPostCallback CreateInventoryViewOperationCompleted;
        private System.Threading.SendOrPostCallback CreateListViewOperationCompleted;
        private System.Threading.SendOrPostCallback CreateListViewFromViewOperationCompleted;
        private System.Threading.SendOrPostCallback CreateLocalDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback CreateNasDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback CreatePerfIntervalOperationCompleted;
        private System.Threading.SendOrPostCallback CreateProfileOperationCompleted;
        private System.Threading.SendOrPostCallback CreateResourcePoolOperationCompleted;
        private System.Threading.SendOrPostCallback CreateScheduledTaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateScreenshotOperationCompleted;
        private System.Threading.SendOrPostCallback CreateScreenshot_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateSecondaryVMOperationCompleted;
        private System.Threading.SendOrPostCallback CreateSecondaryVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateSnapshotOperationCompleted;
        private System.Threading.SendOrPostCallback CreateSnapshot_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateTaskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateVServiceOperationCompleted;
        private System.Threading.SendOrPostCallback CreateVirtualDiskOperationCompleted;
        private System.Threading.SendOrPostCallback CreateVmfsDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback CurrentTimeOperationCompleted;
        private System.Threading.SendOrPostCallback CustomizationSpecItemToXmlOperationCompleted;
        private System.Threading.SendOrPostCallback CustomizeVMOperationCompleted;
        private System.Threading.SendOrPostCallback CustomizeVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DVPortgroupReconfigureOperationCompleted;
        private System.Threading.SendOrPostCallback DVSAddPortgroupsOperationCompleted;
        private System.Threading.SendOrPostCallback DVSFetchKeyOfPortsOperationCompleted;
        private System.Threading.SendOrPostCallback DVSFetchPortsOperationCompleted;
        private System.Threading.SendOrPostCallback DVSManagerQueryAvailableSwitchSpecOperationCompleted;
        private System.Threading.SendOrPostCallback DVSManagerQueryCompatibleHostOperationCompleted;
        private System.Threading.SendOrPostCallback DVSManagerQueryCompatibleHostSpecOperationCompleted;
        private System.Threading.SendOrPostCallback DVSManagerQueryDvsConfigTargetOperationCompleted;
        private System.Threading.SendOrPostCallback DVSManagerQueryOverlayClassOperationCompleted;
        private System.Threading.SendOrPostCallback DVSManagerQuerySwitchByUuidOperationCompleted;
        private System.Threading.SendOrPostCallback DVSMergeOperationCompleted;
        private System.Threading.SendOrPostCallback DVSMerge_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DVSMovePortOperationCompleted;
        private System.Threading.SendOrPostCallback DVSQueryUsedVlanIdOperationCompleted;
        private System.Threading.SendOrPostCallback DVSReconfigureOperationCompleted;
        private System.Threading.SendOrPostCallback DVSReconfigureOverlayInstanceOperationCompleted;
        private System.Threading.SendOrPostCallback DVSReconfigure_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DVSRectifyHostOperationCompleted;
        private System.Threading.SendOrPostCallback DVSRefreshPortStateOperationCompleted;
        private System.Threading.SendOrPostCallback DVSUpdateCapabilityOperationCompleted;
        private System.Threading.SendOrPostCallback DVShostModulePreInstallOperationCompleted;
        private System.Threading.SendOrPostCallback DVShostModulePreInstall_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DecodeLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback DefragmentAllDisksOperationCompleted;
        private System.Threading.SendOrPostCallback DefragmentVirtualDisk_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteFileOperationCompleted;
        private System.Threading.SendOrPostCallback DeselectVnicOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyChildrenOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyCollectorOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyNetworkOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyViewOperationCompleted;
        private System.Threading.SendOrPostCallback Destroy_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DisableFeatureOperationCompleted;
        private System.Threading.SendOrPostCallback DisableHyperThreadingOperationCompleted;
        private System.Threading.SendOrPostCallback DisableMultipathPathOperationCompleted;
        private System.Threading.SendOrPostCallback DisableSecondaryVMOperationCompleted;
        /// <summary>
        /// The relay OnDisableSecondaryVM_TaskOperationCompleted has the (object arg) signature
        /// this field's type requires.
        /// </summary>
        private System.Threading.SendOrPostCallback DisableSecondaryVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DisconnectHostOperationCompleted;
        private System.Threading.SendOrPostCallback DisconnectHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback DoesCustomizationSpecExistOperationCompleted;
        private System.Threading.SendOrPostCallback DuplicateCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback EnableFeatureOperationCompleted;
        private System.Threading.SendOrPostCallback EnableHyperThreadingOperationCompleted;
        private System.Threading.SendOrPostCallback EnableMultipathPathOperationCompleted;
        private System.Threading.SendOrPostCallback EnterMaintenanceModeOperationCompleted;
        private System.Threading.SendOrPostCallback EnterMaintenanceMode_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ExitMaintenanceModeOperationCompleted;
        private System.Threading.SendOrPostCallback ExitMaintenanceMode_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ExpandVmfsDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback ExpandVmfsExtentOperationCompleted;
        private System.Threading.SendOrPostCallback ExportVServiceOperationCompleted;
        private System.Threading.SendOrPostCallback ExportVmOperationCompleted;
        private System.Threading.SendOrPostCallback ExtendVmfsDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback ExtractOvfEnvironmentOperationCompleted;
        private System.Threading.SendOrPostCallback FindExtensionOperationCompleted;
        private System.Threading.SendOrPostCallback FolderCreateDVSOperationCompleted;
        private System.Threading.SendOrPostCallback FormatVmfsOperationCompleted;
        private System.Threading.SendOrPostCallback GenerateLogBundlesOperationCompleted;
        private System.Threading.SendOrPostCallback GenerateLogBundles_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback GetAlarmOperationCompleted;
        private System.Threading.SendOrPostCallback GetAlarmActionsEnabledOperationCompleted;
        private System.Threading.SendOrPostCallback GetAlarmStateOperationCompleted;
        private System.Threading.SendOrPostCallback GetCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback GetPublicKeyOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileApplyOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileApply_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileCreateDefaultProfileOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileExecuteOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileQueryProfileMetadataOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileUpdateOperationCompleted;
        private System.Threading.SendOrPostCallback HostProfileUpdateReferenceHostOperationCompleted;
        private System.Threading.SendOrPostCallback ImpersonateUserOperationCompleted;
        private System.Threading.SendOrPostCallback InflateVirtualDiskOperationCompleted;
        private System.Threading.SendOrPostCallback InflateVirtualDisk_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback InstallHostPatchOperationCompleted;
        private System.Threading.SendOrPostCallback InstallHostPatch_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback LogUserEventOperationCompleted;
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        private System.Threading.SendOrPostCallback LoginBySSPIOperationCompleted;
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        private System.Threading.SendOrPostCallback MakePrimaryVMOperationCompleted;
        private System.Threading.SendOrPostCallback MakePrimaryVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback MarkAsTemplateOperationCompleted;
        private System.Threading.SendOrPostCallback MarkAsVirtualMachineOperationCompleted;
        private System.Threading.SendOrPostCallback MergePermissionsOperationCompleted;
        private System.Threading.SendOrPostCallback MigrateVMOperationCompleted;
        private System.Threading.SendOrPostCallback MigrateVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ModifyListViewOperationCompleted;
        private System.Threading.SendOrPostCallback MountToolsInstallerOperationCompleted;
        private System.Threading.SendOrPostCallback MoveDatastoreFileOperationCompleted;
        private System.Threading.SendOrPostCallback MoveDatastoreFile_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback MoveHostIntoOperationCompleted;
        private System.Threading.SendOrPostCallback MoveHostInto_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback MoveIntoOperationCompleted;
        private System.Threading.SendOrPostCallback MoveIntoResourcePoolOperationCompleted;
        private System.Threading.SendOrPostCallback MoveInto_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback OpenInventoryViewFolderOperationCompleted;
        private System.Threading.SendOrPostCallback OverwriteCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback ParseDescriptorOperationCompleted;
        private System.Threading.SendOrPostCallback PostEventOperationCompleted;
        private System.Threading.SendOrPostCallback PowerDownHostToStandByOperationCompleted;
        private System.Threading.SendOrPostCallback PowerDownHostToStandBy_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOffVMOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOffVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOffVServiceOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOffVService_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOnMultiVMOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOnMultiVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOnVMOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOnVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOnVServiceOperationCompleted;
        private System.Threading.SendOrPostCallback PowerOnVService_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback PowerUpHostFromStandByOperationCompleted;
        private System.Threading.SendOrPostCallback PowerUpHostFromStandBy_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileAssociateOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileCheckComplianceOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileCheckCompliance_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileDestroyOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileDissociateOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileExportProfileOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileFindAssociatedProfileOperationCompleted;
        private System.Threading.SendOrPostCallback ProfileQueryPolicyMetadataOperationCompleted;
        private System.Threading.SendOrPostCallback QueryAssignedLicensesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryAvailableDisksForVmfsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryAvailablePartitionOperationCompleted;
        private System.Threading.SendOrPostCallback QueryAvailablePerfMetricOperationCompleted;
        private System.Threading.SendOrPostCallback QueryAvailableTimeZonesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryBootDevicesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryCandidateVnicOperationCompleted;
        private System.Threading.SendOrPostCallback QueryChangedDiskAreasOperationCompleted;
        private System.Threading.SendOrPostCallback QueryConfigOptionOperationCompleted;
        private System.Threading.SendOrPostCallback QueryConfigOptionDescriptorOperationCompleted;
        private System.Threading.SendOrPostCallback QueryConfigTargetOperationCompleted;
        private System.Threading.SendOrPostCallback QueryConnectionInfoOperationCompleted;
        private System.Threading.SendOrPostCallback QueryDateTimeOperationCompleted;
        private System.Threading.SendOrPostCallback QueryDescriptionsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryEventsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryHostConnectionInfoOperationCompleted;
        private System.Threading.SendOrPostCallback QueryLicenseSourceAvailabilityOperationCompleted;
        private System.Threading.SendOrPostCallback QueryLicenseUsageOperationCompleted;
        private System.Threading.SendOrPostCallback QueryMemoryOverheadOperationCompleted;
        private System.Threading.SendOrPostCallback QueryMemoryOverheadExOperationCompleted;
        private System.Threading.SendOrPostCallback QueryNetworkHintOperationCompleted;
        private System.Threading.SendOrPostCallback QueryOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryPathSelectionPolicyOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryPerfOperationCompleted;
        private System.Threading.SendOrPostCallback QueryPerfCompositeOperationCompleted;
        private System.Threading.SendOrPostCallback QueryPerfCounterOperationCompleted;
        private System.Threading.SendOrPostCallback QueryPerfCounterByLevelOperationCompleted;
        private System.Threading.SendOrPostCallback QueryPerfProviderSummaryOperationCompleted;
        private System.Threading.SendOrPostCallback QuerySelectedVnicOperationCompleted;
        private System.Threading.SendOrPostCallback QueryStorageArrayTypePolicyOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback QuerySupportedFeaturesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryTargetCapabilitiesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryUnownedFilesOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVMotionCompatibilityOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVMotionCompatibilityExOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVMotionCompatibilityEx_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVirtualDiskGeometryOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVirtualDiskUuidOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVmfsDatastoreCreateOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVmfsDatastoreExpandOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback QueryVmfsDatastoreExtendOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback ReadNextEventsOperationCompleted;
        private System.Threading.SendOrPostCallback ReadNextTasksOperationCompleted;
        private System.Threading.SendOrPostCallback ReadPreviousEventsOperationCompleted;
        private System.Threading.SendOrPostCallback ReadPreviousTasksOperationCompleted;
        private System.Threading.SendOrPostCallback RebootGuestOperationCompleted;
        private System.Threading.SendOrPostCallback RebootHostOperationCompleted;
        private System.Threading.SendOrPostCallback RebootHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RecommendHostsForSecondaryVMOperationCompleted;
        private System.Threading.SendOrPostCallback RecommendHostsForSecondaryVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RecommendHostsForVmOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigVMOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureAlarmOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureAutostartOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureClusterOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureCluster_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureComputeResourceOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureComputeResource_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureHostForDASOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureHostForDAS_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigurePortOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureScheduledTaskOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureServiceConsoleReservationOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureSnmpAgentOperationCompleted;
        private System.Threading.SendOrPostCallback ReconfigureVirtualMachineReservationOperationCompleted;
        private System.Threading.SendOrPostCallback ReconnectHostOperationCompleted;
        private System.Threading.SendOrPostCallback ReconnectHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshDatastoreStorageInfoOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshDateTimeSystemOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshNetworkSystemOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshRecommendationOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshServicesOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshStorageInfoOperationCompleted;
        private System.Threading.SendOrPostCallback RefreshStorageSystemOperationCompleted;
        private System.Threading.SendOrPostCallback RegisterExtensionOperationCompleted;
        private System.Threading.SendOrPostCallback ReloadOperationCompleted;
        private System.Threading.SendOrPostCallback RelocateVMOperationCompleted;
        private System.Threading.SendOrPostCallback RelocateVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAlarmOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAllSnapshotsOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAllSnapshots_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAssignedLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveCustomFieldDefOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveEntityPermissionOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveGroupOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveInternetScsiSendTargetsOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveInternetScsiStaticTargetsOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveLicenseLabelOperationCompleted;
        private System.Threading.SendOrPostCallback RemovePerfIntervalOperationCompleted;
        private System.Threading.SendOrPostCallback RemovePortGroupOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveScheduledTaskOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveSecondaryVMOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveSecondaryVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveServiceConsoleVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveSnapshotOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveSnapshot_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveUserOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveVirtualSwitchOperationCompleted;
        private System.Threading.SendOrPostCallback RenameOperationCompleted;
        private System.Threading.SendOrPostCallback RenameCustomFieldDefOperationCompleted;
        private System.Threading.SendOrPostCallback RenameCustomizationSpecOperationCompleted;
        private System.Threading.SendOrPostCallback RenameDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback RenameSnapshotOperationCompleted;
        private System.Threading.SendOrPostCallback Rename_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RescanAllHbaOperationCompleted;
        private System.Threading.SendOrPostCallback RescanHbaOperationCompleted;
        private System.Threading.SendOrPostCallback RescanVmfsOperationCompleted;
        private System.Threading.SendOrPostCallback ResetCollectorOperationCompleted;
        private System.Threading.SendOrPostCallback ResetEntityPermissionsOperationCompleted;
        private System.Threading.SendOrPostCallback ResetGuestInformationOperationCompleted;
        private System.Threading.SendOrPostCallback ResetListViewOperationCompleted;
        private System.Threading.SendOrPostCallback ResetListViewFromViewOperationCompleted;
        private System.Threading.SendOrPostCallback ResetVMOperationCompleted;
        private System.Threading.SendOrPostCallback ResetVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RestartServiceOperationCompleted;
        private System.Threading.SendOrPostCallback RestartServiceConsoleVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveAllPermissionsOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveDasAdvancedRuntimeInfoOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveDiskPartitionInfoOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveEntityPermissionsOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveEntityScheduledTaskOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveProductComponentsOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveRolePermissionsOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveServiceContentOperationCompleted;
        private System.Threading.SendOrPostCallback RetrieveUserGroupsOperationCompleted;
        private System.Threading.SendOrPostCallback RevertToCurrentSnapshotOperationCompleted;
        private System.Threading.SendOrPostCallback RevertToCurrentSnapshot_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RevertToSnapshotOperationCompleted;
        private System.Threading.SendOrPostCallback RevertToSnapshot_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback RewindCollectorOperationCompleted;
        private System.Threading.SendOrPostCallback RunScheduledTaskOperationCompleted;
        private System.Threading.SendOrPostCallback ScanHostPatchOperationCompleted;
        private System.Threading.SendOrPostCallback ScanHostPatch_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback SearchDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback SearchDatastoreSubFoldersOperationCompleted;
        private System.Threading.SendOrPostCallback SearchDatastoreSubFolders_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback SearchDatastore_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback SelectActivePartitionOperationCompleted;
        private System.Threading.SendOrPostCallback SelectVnicOperationCompleted;
        private System.Threading.SendOrPostCallback SendTestNotificationOperationCompleted;
        private System.Threading.SendOrPostCallback SessionIsActiveOperationCompleted;
        private System.Threading.SendOrPostCallback SetAlarmActionsEnabledOperationCompleted;
        private System.Threading.SendOrPostCallback SetCollectorPageSizeOperationCompleted;
        private System.Threading.SendOrPostCallback SetEntityPermissionsOperationCompleted;
        private System.Threading.SendOrPostCallback SetFieldOperationCompleted;
        private System.Threading.SendOrPostCallback SetLicenseEditionOperationCompleted;
        private System.Threading.SendOrPostCallback SetLocaleOperationCompleted;
        private System.Threading.SendOrPostCallback SetMultipathLunPolicyOperationCompleted;
        private System.Threading.SendOrPostCallback SetPublicKeyOperationCompleted;
        private System.Threading.SendOrPostCallback SetScreenResolutionOperationCompleted;
        private System.Threading.SendOrPostCallback SetTaskDescriptionOperationCompleted;
        private System.Threading.SendOrPostCallback SetTaskStateOperationCompleted;
        private System.Threading.SendOrPostCallback SetVirtualDiskUuidOperationCompleted;
        private System.Threading.SendOrPostCallback ShrinkVirtualDiskOperationCompleted;
        private System.Threading.SendOrPostCallback ShrinkVirtualDisk_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ShutdownGuestOperationCompleted;
        private System.Threading.SendOrPostCallback ShutdownHostOperationCompleted;
        private System.Threading.SendOrPostCallback ShutdownHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback StandbyGuestOperationCompleted;
        private System.Threading.SendOrPostCallback StartServiceOperationCompleted;
        private System.Threading.SendOrPostCallback StopServiceOperationCompleted;
        private System.Threading.SendOrPostCallback SuspendVMOperationCompleted;
        private System.Threading.SendOrPostCallback SuspendVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback TerminateFaultTolerantVMOperationCompleted;
        private System.Threading.SendOrPostCallback TerminateFaultTolerantVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback TerminateSessionOperationCompleted;
        private System.Threading.SendOrPostCallback UnassignUserFromGroupOperationCompleted;
        private System.Threading.SendOrPostCallback UninstallServiceOperationCompleted;
        private System.Threading.SendOrPostCallback UnmountToolsInstallerOperationCompleted;
        private System.Threading.SendOrPostCallback UnregisterAndDestroyOperationCompleted;
        private System.Threading.SendOrPostCallback UnregisterAndDestroy_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback UnregisterExtensionOperationCompleted;
        private System.Threading.SendOrPostCallback UnregisterVMOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateAssignedLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateAuthorizationRoleOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateBootDeviceOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateChildResourceConfigurationOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateConsoleIpRouteConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateDateTimeOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateDateTimeConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateDiskPartitionsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateDnsConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateExtensionOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateFlagsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiAdvancedOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiAliasOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiAuthenticationPropertiesOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiDigestPropertiesOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiDiscoveryPropertiesOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiIPPropertiesOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateInternetScsiNameOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateIpConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateIpRouteConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateIpmiOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateLicenseLabelOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateLocalSwapDatastoreOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateNetworkConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateOptionsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdatePassthruConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdatePerfIntervalOperationCompleted;
        private System.Threading.SendOrPostCallback UpdatePhysicalNicLinkSpeedOperationCompleted;
        private System.Threading.SendOrPostCallback UpdatePortGroupOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateProgressOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateScsiLunDisplayNameOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateServiceConsoleVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateServiceMessageOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateServicePolicyOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSoftwareInternetScsiEnabledOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateSystemResourcesOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateVServiceConfigOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateVirtualNicOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateVirtualSwitchOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeToolsOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeTools_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeVMOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeVM_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeVmLayoutOperationCompleted;
        private System.Threading.SendOrPostCallback UpgradeVmfsOperationCompleted;
        private System.Threading.SendOrPostCallback ValidateHostOperationCompleted;
        private System.Threading.SendOrPostCallback ValidateMigrationOperationCompleted;
        private System.Threading.SendOrPostCallback VirtualNicManagerDeselectVnicOperationCompleted;
        private System.Threading.SendOrPostCallback VirtualNicManagerSelectVnicOperationCompleted;
        private System.Threading.SendOrPostCallback XmlToCustomizationSpecItemOperationCompleted;
        private System.Threading.SendOrPostCallback ZeroFillVirtualDiskOperationCompleted;
        private System.Threading.SendOrPostCallback ZeroFillVirtualDisk_TaskOperationCompleted;
        /// <summary>
        /// These last four keep the lower-case first letter of their operation names, since each
        /// field name is the operation name followed by OperationCompleted.
        /// </summary>
        private System.Threading.SendOrPostCallback setCustomValueOperationCompleted;
        private System.Threading.SendOrPostCallback unregisterVServiceOperationCompleted;
        private System.Threading.SendOrPostCallback unregisterVService_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback updateNetworkIpConfigOperationCompleted;

        /// <summary>
        /// Document/literal with wrapped parameters: the request is one element named after the
        /// operation in the urn:vim25 namespace, with _this, name and spec as its children. The
        /// response is read from the same namespace. The first attribute argument is the SOAPAction
        /// value sent with the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateClusterEx(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec) {
            // Invoke is given the operation name and the arguments in the order CreateClusterEx
            // declares them. The values are matched to those parameters by position, so the array
            // order must stay _this, name, spec.
            object[] results = this.Invoke("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec});
            // results[0] holds the deserialized returnval element. A null there comes back as a
            // null reference, and any other type throws InvalidCastException.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Relays a finished asynchronous DisableSecondaryVM_Task call. arg must be an
        /// InvokeCompletedEventArgs, or the cast below throws InvalidCastException.
        /// </summary>
        private void OnDisableSecondaryVM_TaskOperationCompleted(object arg) {
            // Without a handler attached, nothing is built or raised and the completion is
            // dropped.
            if ((this.DisableSecondaryVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged. Reading Result
                // on the new args throws if Error is set or Cancelled is true, so handlers should
                // test those first.
                this.DisableSecondaryVM_TaskCompleted(this, new DisableSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    /// <summary>
    /// Operations whose delegate takes the plain AsyncCompletedEventArgs, like this one, give
    /// handlers only Error, Cancelled and UserState, with no Result to read.
    /// </summary>
    public delegate void AcknowledgeAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Handlers of this kind get args with a typed Result. Reading that Result is the point where a
    /// failure or cancellation turns into an exception.
    /// </summary>
    public delegate void AcquireCimServicesTicketCompletedEventHandler(object sender, AcquireCimServicesTicketCompletedEventArgs e);

    public partial class AcquireCimServicesTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Holds the whole response array as it was given. Only element 0 is read, and the array is
        /// neither copied nor length-checked.
        /// </summary>
        private object[] results;
        /// <summary>
        /// Internal, so only code in this assembly creates these args. The base constructor stores
        /// exception, cancelled and userState, which become Error, Cancelled and UserState.
        /// </summary>
        internal AcquireCimServicesTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RaiseExceptionIfNecessary throws TargetInvocationException wrapping Error when Error is
        /// set, otherwise InvalidOperationException when Cancelled is true. Only a clean completion
        /// reaches the cast, so results is never indexed after a failure, whatever that array then
        /// holds.
        /// </summary>
        public HostServiceTicket Result { get { this.RaiseExceptionIfNecessary(); return ((HostServiceTicket)(this.results[0])); } }
    }

    public delegate void AcquireCloneTicketCompletedEventHandler(object sender, AcquireCloneTicketCompletedEventArgs e);

    public partial class AcquireCloneTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireCloneTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A null element comes back as a null string rather than throwing. A non-string element
        /// throws InvalidCastException, but only after the error and cancel checks have passed.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void AcquireLocalTicketCompletedEventHandler(object sender, AcquireLocalTicketCompletedEventArgs e);

    public partial class AcquireLocalTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireLocalTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The same guard order applies here as everywhere in this file: the error and cancel
        /// checks run before results is touched. Reading Result after a failed call therefore
        /// throws instead of returning an object.
        /// </summary>
        public SessionManagerLocalTicket Result { get { this.RaiseExceptionIfNecessary(); return ((SessionManagerLocalTicket)(this.results[0])); } }
    }

    public delegate void AcquireMksTicketCompletedEventHandler(object sender, AcquireMksTicketCompletedEventArgs e);

    public partial class AcquireMksTicketCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AcquireMksTicketCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A null results[0] gives a null VirtualMachineMksTicket, so handlers that use its members
        /// must check for null themselves.
        /// </summary>
        public VirtualMachineMksTicket Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineMksTicket)(this.results[0])); } }
    }

    public delegate void AddAuthorizationRoleCompletedEventHandler(object sender, AddAuthorizationRoleCompletedEventArgs e);

    public partial class AddAuthorizationRoleCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddAuthorizationRoleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The cast unboxes. A null element throws NullReferenceException, and a boxed value of
        /// another type, say a long 7, throws InvalidCastException instead of converting to 7.
        /// </summary>
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public delegate void AddCustomFieldDefCompletedEventHandler(object sender, AddCustomFieldDefCompletedEventArgs e);

    public partial class AddCustomFieldDefCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddCustomFieldDefCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CustomFieldDef comes back as a single object, and a null element gives a null Result.
        /// </summary>
        public CustomFieldDef Result { get { this.RaiseExceptionIfNecessary(); return ((CustomFieldDef)(this.results[0])); } }
    }

    public delegate void AddHostCompletedEventHandler(object sender, AddHostCompletedEventArgs e);

    public partial class AddHostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddHostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// AddHost and AddHost_Task both return a ManagedObjectReference, yet each has its own args
        /// class and delegate.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// This is a different delegate type from AddHostCompletedEventHandler even though both Results
    /// are ManagedObjectReference. A method whose parameter is AddHostCompletedEventArgs cannot
    /// bind here, though one taking AsyncCompletedEventArgs can bind to both through parameter
    /// contravariance.
    /// </summary>
    public delegate void AddHost_TaskCompletedEventHandler(object sender, AddHost_TaskCompletedEventArgs e);

    public partial class AddHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Reading Result without first checking e.Error and e.Cancelled is allowed, but it throws
        /// in those cases. Testing the flags avoids exception handling inside the handler.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// AddInternetScsiSendTargets has no typed args, so a handler learns the outcome only from
    /// Error and Cancelled. AddInternetScsiStaticTargets below works the same way.
    /// </summary>
    public delegate void AddInternetScsiSendTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddInternetScsiStaticTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddLicenseCompletedEventHandler(object sender, AddLicenseCompletedEventArgs e);

    public partial class AddLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// LicenseManagerLicenseInfo is also the Result type of DecodeLicense,
        /// UpdateAssignedLicense and UpdateLicense below, each through its own args class.
        /// </summary>
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    public delegate void AddPortGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AddServiceConsoleVirtualNicCompletedEventHandler(object sender, AddServiceConsoleVirtualNicCompletedEventArgs e);

    public partial class AddServiceConsoleVirtualNicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddServiceConsoleVirtualNicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// AddServiceConsoleVirtualNic and AddVirtualNic both give a string Result. An error or
        /// cancellation throws before the string cast is reached.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void AddStandaloneHostCompletedEventHandler(object sender, AddStandaloneHostCompletedEventArgs e);

    public partial class AddStandaloneHostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddStandaloneHostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// AddStandaloneHost mirrors AddHost: a ManagedObjectReference, with a null element passed
        /// through as null.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void AddStandaloneHost_TaskCompletedEventHandler(object sender, AddStandaloneHost_TaskCompletedEventArgs e);

    public partial class AddStandaloneHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddStandaloneHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The Task form has the same Result type as AddStandaloneHost but its own delegate, so
        /// handlers are not interchangeable unless they take the base args type.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void AddVirtualNicCompletedEventHandler(object sender, AddVirtualNicCompletedEventArgs e);

    public partial class AddVirtualNicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal AddVirtualNicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// From AddVirtualSwitch down to BackupFirmwareConfiguration, every delegate takes the plain
    /// AsyncCompletedEventArgs, so none of these handlers gets a Result.
    /// </summary>
    public delegate void AddVirtualSwitchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AnswerVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ApplianceLeaseAbortCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ApplianceLeaseCompleteCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ApplianceLeaseProgressCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ApplyRecommendationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AssignUserToGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AttachVmfsExtentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AutoStartPowerOffCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void AutoStartPowerOnCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void BackupFirmwareConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// BrowseDiagnosticLog is the first typed delegate after that run of result-less ones.
    /// </summary>
    public delegate void BrowseDiagnosticLogCompletedEventHandler(object sender, BrowseDiagnosticLogCompletedEventArgs e);

    public partial class BrowseDiagnosticLogCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal BrowseDiagnosticLogCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DiagnosticManagerLogHeader is returned as one object, and a null element gives null.
        /// </summary>
        public DiagnosticManagerLogHeader Result { get { this.RaiseExceptionIfNecessary(); return ((DiagnosticManagerLogHeader)(this.results[0])); } }
    }

    /// <summary>
    /// CancelTask, CancelWaitForUpdates and ChangeOwner carry no typed result, so their handlers
    /// inspect only Error and Cancelled.
    /// </summary>
    public delegate void CancelTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CancelWaitForUpdatesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ChangeOwnerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckCompatibilityCompletedEventHandler(object sender, CheckCompatibilityCompletedEventArgs e);

    public partial class CheckCompatibilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckCompatibilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// This is an array cast. results[0] must be a CheckResult[], or an array of a type derived
        /// from CheckResult by array covariance. A null element gives a null array, so test it
        /// before iterating.
        /// </summary>
        public CheckResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((CheckResult[])(this.results[0])); } }
    }

    public delegate void CheckCompatibility_TaskCompletedEventHandler(object sender, CheckCompatibility_TaskCompletedEventArgs e);

    public partial class CheckCompatibility_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckCompatibility_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The Task form returns a ManagedObjectReference where CheckCompatibility returns
        /// CheckResult[], so the two handlers read different Result types.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CheckCustomizationResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CheckForUpdatesCompletedEventHandler(object sender, CheckForUpdatesCompletedEventArgs e);

    public partial class CheckForUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckForUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// UpdateSet is the same Result type as WaitForUpdates near the end, delivered through a
        /// separate args class.
        /// </summary>
        public UpdateSet Result { get { this.RaiseExceptionIfNecessary(); return ((UpdateSet)(this.results[0])); } }
    }

    public delegate void CheckLicenseFeatureCompletedEventHandler(object sender, CheckLicenseFeatureCompletedEventArgs e);

    public partial class CheckLicenseFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckLicenseFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes a bool. A null element throws NullReferenceException, since there is no false
        /// default to fall back on.
        /// </summary>
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public delegate void CheckMigrateCompletedEventHandler(object sender, CheckMigrateCompletedEventArgs e);

    public partial class CheckMigrateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckMigrateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CheckMigrate returns the same CheckResult[] type as CheckCompatibility and
        /// CheckRelocate, and a null element gives a null array.
        /// </summary>
        public CheckResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((CheckResult[])(this.results[0])); } }
    }

    public delegate void CheckMigrate_TaskCompletedEventHandler(object sender, CheckMigrate_TaskCompletedEventArgs e);

    public partial class CheckMigrate_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckMigrate_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The Task form gives a single ManagedObjectReference rather than the CheckResult[] of
        /// CheckMigrate.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CheckRelocateCompletedEventHandler(object sender, CheckRelocateCompletedEventArgs e);

    public partial class CheckRelocateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CheckRelocateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CheckRelocate yields CheckResult[] here, while CheckRelocate_Task just below takes the
        /// plain args and has no Result at all.
        /// </summary>
        public CheckResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((CheckResult[])(this.results[0])); } }
    }

    /// <summary>
    /// Unlike CheckMigrate_Task and CheckCompatibility_Task, this Task delegate takes plain
    /// AsyncCompletedEventArgs, so its handlers receive no ManagedObjectReference.
    /// </summary>
    public delegate void CheckRelocate_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CloneSessionCompletedEventHandler(object sender, CloneSessionCompletedEventArgs e);

    public partial class CloneSessionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneSessionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// UserSession is also returned by ImpersonateUser, Login and LoginBySSPI, each through its
        /// own args class.
        /// </summary>
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public delegate void CloneVMCompletedEventHandler(object sender, CloneVMCompletedEventArgs e);

    public partial class CloneVMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CloneVM and CloneVM_Task both cast to ManagedObjectReference. A cancelled call throws
        /// InvalidOperationException before the cast runs.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CloneVM_TaskCompletedEventHandler(object sender, CloneVM_TaskCompletedEventArgs e);

    public partial class CloneVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The Task form's Result type matches CloneVM's, but a handler typed for one args class
        /// cannot be attached to the other's delegate.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CloneVServiceCompletedEventHandler(object sender, CloneVServiceCompletedEventArgs e);

    public partial class CloneVServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CloneVService and its Task form follow the CloneVM pair: one ManagedObjectReference
        /// each, with null passed through as null.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CloneVService_TaskCompletedEventHandler(object sender, CloneVService_TaskCompletedEventArgs e);

    public partial class CloneVService_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloneVService_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CloseInventoryViewFolderCompletedEventHandler(object sender, CloseInventoryViewFolderCompletedEventArgs e);

    public partial class CloseInventoryViewFolderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CloseInventoryViewFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Gives an array of references. A null element gives null, and inside a non-null array
        /// individual entries may still be null.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void ClusterProfileUpdateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ComplianceManagerCheckComplianceCompletedEventHandler(object sender, ComplianceManagerCheckComplianceCompletedEventArgs e);

    public partial class ComplianceManagerCheckComplianceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComplianceManagerCheckComplianceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileComplianceResult[] is also the Result type of
        /// ComplianceManagerQueryComplianceStatus and ProfileCheckCompliance, each through its own
        /// args class.
        /// </summary>
        public ProfileComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileComplianceResult[])(this.results[0])); } }
    }

    public delegate void ComplianceManagerCheckCompliance_TaskCompletedEventHandler(object sender, ComplianceManagerCheckCompliance_TaskCompletedEventArgs e);

    public partial class ComplianceManagerCheckCompliance_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComplianceManagerCheckCompliance_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The Task form gives a single ManagedObjectReference rather than the compliance array of
        /// the plain call.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ComplianceManagerClearComplianceStatus has no typed args, so success is signalled only by
    /// Error being null and Cancelled false.
    /// </summary>
    public delegate void ComplianceManagerClearComplianceStatusCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ComplianceManagerQueryComplianceStatusCompletedEventHandler(object sender, ComplianceManagerQueryComplianceStatusCompletedEventArgs e);

    public partial class ComplianceManagerQueryComplianceStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComplianceManagerQueryComplianceStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ProfileComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileComplianceResult[])(this.results[0])); } }
    }

    public delegate void ComplianceManagerQueryExpressionMetadataCompletedEventHandler(object sender, ComplianceManagerQueryExpressionMetadataCompletedEventArgs e);

    public partial class ComplianceManagerQueryExpressionMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComplianceManagerQueryExpressionMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileExpressionMetadata[]: error and cancellation are checked first, so the cast runs
        /// only on a completed call.
        /// </summary>
        public ProfileExpressionMetadata[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileExpressionMetadata[])(this.results[0])); } }
    }

    public delegate void ComputeDiskPartitionInfoCompletedEventHandler(object sender, ComputeDiskPartitionInfoCompletedEventArgs e);

    public partial class ComputeDiskPartitionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComputeDiskPartitionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ComputeDiskPartitionInfo and its ForResize form both return a single
        /// HostDiskPartitionInfo, whereas RetrieveDiskPartitionInfo further down returns an array
        /// of that type.
        /// </summary>
        public HostDiskPartitionInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskPartitionInfo)(this.results[0])); } }
    }

    public delegate void ComputeDiskPartitionInfoForResizeCompletedEventHandler(object sender, ComputeDiskPartitionInfoForResizeCompletedEventArgs e);

    public partial class ComputeDiskPartitionInfoForResizeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ComputeDiskPartitionInfoForResizeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDiskPartitionInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskPartitionInfo)(this.results[0])); } }
    }

    /// <summary>
    /// ConfigureDatastorePrincipal, ConfigureLicenseSource and CopyDatastoreFile carry no typed
    /// result.
    /// </summary>
    public delegate void ConfigureDatastorePrincipalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ConfigureLicenseSourceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CopyDatastoreFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// CopyDatastoreFile_Task has a typed ManagedObjectReference Result even though
    /// CopyDatastoreFile just above has none.
    /// </summary>
    public delegate void CopyDatastoreFile_TaskCompletedEventHandler(object sender, CopyDatastoreFile_TaskCompletedEventArgs e);

    public partial class CopyDatastoreFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CopyDatastoreFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CopyVirtualDiskCompletedEventHandler(object sender, CopyVirtualDiskCompletedEventArgs e);

    public partial class CopyVirtualDiskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CopyVirtualDiskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CopyVirtualDisk's Result is a string, not a reference. Its Task form below returns a
        /// ManagedObjectReference.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void CopyVirtualDisk_TaskCompletedEventHandler(object sender, CopyVirtualDisk_TaskCompletedEventArgs e);

    public partial class CopyVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CopyVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateAlarmCompletedEventHandler(object sender, CreateAlarmCompletedEventArgs e);

    public partial class CreateAlarmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateAlarmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateAlarm gives one ManagedObjectReference, and null passes through unchanged.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateChildVMCompletedEventHandler(object sender, CreateChildVMCompletedEventArgs e);

    public partial class CreateChildVMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateChildVMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateChildVM and its Task form both cast to ManagedObjectReference, each behind its own
        /// error and cancel checks.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateChildVM_TaskCompletedEventHandler(object sender, CreateChildVM_TaskCompletedEventArgs e);

    public partial class CreateChildVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateChildVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// CreateCluster carries no Result, whereas CreateClusterEx just below has a typed
    /// ManagedObjectReference.
    /// </summary>
    public delegate void CreateClusterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateClusterExCompletedEventHandler(object sender, CreateClusterExCompletedEventArgs e);

    public partial class CreateClusterExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateClusterExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// This is the asynchronous counterpart of the synchronous CreateClusterEx above. It gives
        /// the same ManagedObjectReference that method returns, read from results[0] once the error
        /// and cancel checks pass.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateCollectorForEventsCompletedEventHandler(object sender, CreateCollectorForEventsCompletedEventArgs e);

    public partial class CreateCollectorForEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateCollectorForEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateCollectorForEvents and CreateCollectorForTasks both return one
        /// ManagedObjectReference through separate args classes.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateCollectorForTasksCompletedEventHandler(object sender, CreateCollectorForTasksCompletedEventArgs e);

    public partial class CreateCollectorForTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateCollectorForTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateContainerViewCompletedEventHandler(object sender, CreateContainerViewCompletedEventArgs e);

    public partial class CreateContainerViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateContainerViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateContainerView gives one reference, and a null element stays null.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateDatacenterCompletedEventHandler(object sender, CreateDatacenterCompletedEventArgs e);

    public partial class CreateDatacenterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDatacenterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateDatacenter gives one ManagedObjectReference, cast only after a clean completion.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateDescriptorCompletedEventHandler(object sender, CreateDescriptorCompletedEventArgs e);

    public partial class CreateDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// OvfCreateDescriptorResult is one object, and a null element passes through as null.
        /// </summary>
        public OvfCreateDescriptorResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfCreateDescriptorResult)(this.results[0])); } }
    }

    /// <summary>
    /// CreateDiagnosticPartition carries no typed result.
    /// </summary>
    public delegate void CreateDiagnosticPartitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateFilterCompletedEventHandler(object sender, CreateFilterCompletedEventArgs e);

    public partial class CreateFilterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateFilterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateFilter gives a single reference, and reading it after a failure throws
        /// TargetInvocationException wrapping the error.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// CreateFolder and CreateGroup carry no typed result, so handlers check only Error and
    /// Cancelled.
    /// </summary>
    public delegate void CreateFolderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateImportSpecCompletedEventHandler(object sender, CreateImportSpecCompletedEventArgs e);

    public partial class CreateImportSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateImportSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// OvfCreateImportSpecResult is one object, and a null element gives null.
        /// </summary>
        public OvfCreateImportSpecResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfCreateImportSpecResult)(this.results[0])); } }
    }

    public delegate void CreateInventoryViewCompletedEventHandler(object sender, CreateInventoryViewCompletedEventArgs e);

    public partial class CreateInventoryViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateInventoryViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateInventoryView, CreateListView and CreateListViewFromView each return one
        /// reference, while ModifyListView and ResetListView further down return arrays.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateListViewCompletedEventHandler(object sender, CreateListViewCompletedEventArgs e);

    public partial class CreateListViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateListViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateListViewFromViewCompletedEventHandler(object sender, CreateListViewFromViewCompletedEventArgs e);

    public partial class CreateListViewFromViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateListViewFromViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateLocalDatastoreCompletedEventHandler(object sender, CreateLocalDatastoreCompletedEventArgs e);

    public partial class CreateLocalDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateLocalDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateLocalDatastore and CreateNasDatastore both return one ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateNasDatastoreCompletedEventHandler(object sender, CreateNasDatastoreCompletedEventArgs e);

    public partial class CreateNasDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateNasDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// CreatePerfInterval carries no typed result.
    /// </summary>
    public delegate void CreatePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateProfileCompletedEventHandler(object sender, CreateProfileCompletedEventArgs e);

    public partial class CreateProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateProfile gives one reference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateResourcePoolCompletedEventHandler(object sender, CreateResourcePoolCompletedEventArgs e);

    public partial class CreateResourcePoolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateResourcePoolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateResourcePool gives one reference, and a null element gives null.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateScheduledTaskCompletedEventHandler(object sender, CreateScheduledTaskCompletedEventArgs e);

    public partial class CreateScheduledTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateScheduledTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateScheduledTask gives one reference, cast after the error and cancel checks.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateScreenshotCompletedEventHandler(object sender, CreateScreenshotCompletedEventArgs e);

    public partial class CreateScreenshotCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateScreenshotCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateScreenshot returns a string here, but its Task form returns a
        /// ManagedObjectReference, so code moving between the two must change the Result type it
        /// expects.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void CreateScreenshot_TaskCompletedEventHandler(object sender, CreateScreenshot_TaskCompletedEventArgs e);

    public partial class CreateScreenshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateScreenshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateSecondaryVMCompletedEventHandler(object sender, CreateSecondaryVMCompletedEventArgs e);

    public partial class CreateSecondaryVMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSecondaryVMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The plain form returns FaultToleranceSecondaryOpResult, while the Task form below
        /// returns a ManagedObjectReference.
        /// </summary>
        public FaultToleranceSecondaryOpResult Result { get { this.RaiseExceptionIfNecessary(); return ((FaultToleranceSecondaryOpResult)(this.results[0])); } }
    }

    public delegate void CreateSecondaryVM_TaskCompletedEventHandler(object sender, CreateSecondaryVM_TaskCompletedEventArgs e);

    public partial class CreateSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateSnapshotCompletedEventHandler(object sender, CreateSnapshotCompletedEventArgs e);

    public partial class CreateSnapshotCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSnapshotCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateSnapshot and its Task form share the ManagedObjectReference Result type.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateSnapshot_TaskCompletedEventHandler(object sender, CreateSnapshot_TaskCompletedEventArgs e);

    public partial class CreateSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateTaskCompletedEventHandler(object sender, CreateTaskCompletedEventArgs e);

    public partial class CreateTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateTask returns a single TaskInfo, unlike ReadNextTasks and ReadPreviousTasks, which
        /// return TaskInfo[].
        /// </summary>
        public TaskInfo Result { get { this.RaiseExceptionIfNecessary(); return ((TaskInfo)(this.results[0])); } }
    }

    /// <summary>
    /// CreateUser, CreateVM and CreateVM_Task carry no typed result. This Task form differs from
    /// CreateSnapshot_Task, which has one.
    /// </summary>
    public delegate void CreateUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateVM_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CreateVServiceCompletedEventHandler(object sender, CreateVServiceCompletedEventArgs e);

    public partial class CreateVServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateVService gives one reference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateVirtualDiskCompletedEventHandler(object sender, CreateVirtualDiskCompletedEventArgs e);

    public partial class CreateVirtualDiskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVirtualDiskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateVirtualDisk returns a string, and its Task form below returns a
        /// ManagedObjectReference.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void CreateVirtualDisk_TaskCompletedEventHandler(object sender, CreateVirtualDisk_TaskCompletedEventArgs e);

    public partial class CreateVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CreateVmfsDatastoreCompletedEventHandler(object sender, CreateVmfsDatastoreCompletedEventArgs e);

    public partial class CreateVmfsDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CreateVmfsDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CreateVmfsDatastore gives one reference, while ExpandVmfsDatastore and
        /// ExtendVmfsDatastore further down do the same through their own classes.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void CurrentTimeCompletedEventHandler(object sender, CurrentTimeCompletedEventArgs e);

    public partial class CurrentTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CurrentTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// System.DateTime is a value type, so the cast unboxes: a null element throws
        /// NullReferenceException rather than giving a default date. QueryDateTime behaves the same
        /// way.
        /// </summary>
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }

    public delegate void CustomizationSpecItemToXmlCompletedEventHandler(object sender, CustomizationSpecItemToXmlCompletedEventArgs e);

    public partial class CustomizationSpecItemToXmlCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CustomizationSpecItemToXmlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A null element gives a null string. Any other non-string type throws
        /// InvalidCastException.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// CustomizeVM carries no Result, while CustomizeVM_Task below returns a
    /// ManagedObjectReference.
    /// </summary>
    public delegate void CustomizeVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void CustomizeVM_TaskCompletedEventHandler(object sender, CustomizeVM_TaskCompletedEventArgs e);

    public partial class CustomizeVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal CustomizeVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// DVPortgroupReconfigure and DVSAddPortgroups carry no typed result.
    /// </summary>
    public delegate void DVPortgroupReconfigureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSAddPortgroupsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSFetchKeyOfPortsCompletedEventHandler(object sender, DVSFetchKeyOfPortsCompletedEventArgs e);

    public partial class DVSFetchKeyOfPortsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSFetchKeyOfPortsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A null element gives a null array. The array is handed out as is, so a handler that
        /// changes it changes the array these args hold.
        /// </summary>
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void DVSFetchPortsCompletedEventHandler(object sender, DVSFetchPortsCompletedEventArgs e);

    public partial class DVSFetchPortsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSFetchPortsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DistributedVirtualPort[], with a null element passed through as null.
        /// </summary>
        public DistributedVirtualPort[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualPort[])(this.results[0])); } }
    }

    public delegate void DVSManagerQueryAvailableSwitchSpecCompletedEventHandler(object sender, DVSManagerQueryAvailableSwitchSpecCompletedEventArgs e);

    public partial class DVSManagerQueryAvailableSwitchSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerQueryAvailableSwitchSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DistributedVirtualSwitchProductSpec[]. DVSManagerQueryCompatibleHostSpec below returns
        /// the same array type.
        /// </summary>
        public DistributedVirtualSwitchProductSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualSwitchProductSpec[])(this.results[0])); } }
    }

    public delegate void DVSManagerQueryCompatibleHostCompletedEventHandler(object sender, DVSManagerQueryCompatibleHostCompletedEventArgs e);

    public partial class DVSManagerQueryCompatibleHostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerQueryCompatibleHostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// An array of references. Its entries, not just the array, may be null.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void DVSManagerQueryCompatibleHostSpecCompletedEventHandler(object sender, DVSManagerQueryCompatibleHostSpecCompletedEventArgs e);

    public partial class DVSManagerQueryCompatibleHostSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerQueryCompatibleHostSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public DistributedVirtualSwitchProductSpec[] Result { get { this.RaiseExceptionIfNecessary(); return ((DistributedVirtualSwitchProductSpec[])(this.results[0])); } }
    }

    public delegate void DVSManagerQueryDvsConfigTargetCompletedEventHandler(object sender, DVSManagerQueryDvsConfigTargetCompletedEventArgs e);

    public partial class DVSManagerQueryDvsConfigTargetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerQueryDvsConfigTargetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DVSManagerDvsConfigTarget is one object, and a null element gives null.
        /// </summary>
        public DVSManagerDvsConfigTarget Result { get { this.RaiseExceptionIfNecessary(); return ((DVSManagerDvsConfigTarget)(this.results[0])); } }
    }

    public delegate void DVSManagerQueryOverlayClassCompletedEventHandler(object sender, DVSManagerQueryOverlayClassCompletedEventArgs e);

    public partial class DVSManagerQueryOverlayClassCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerQueryOverlayClassCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void DVSManagerQuerySwitchByUuidCompletedEventHandler(object sender, DVSManagerQuerySwitchByUuidCompletedEventArgs e);

    public partial class DVSManagerQuerySwitchByUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSManagerQuerySwitchByUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DVSManagerQuerySwitchByUuid gives a single reference rather than an array.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// DVSMerge carries no result, while DVSMerge_Task below returns a ManagedObjectReference.
    /// </summary>
    public delegate void DVSMergeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSMerge_TaskCompletedEventHandler(object sender, DVSMerge_TaskCompletedEventArgs e);

    public partial class DVSMerge_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSMerge_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void DVSMovePortCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSQueryUsedVlanIdCompletedEventHandler(object sender, DVSQueryUsedVlanIdCompletedEventArgs e);

    public partial class DVSQueryUsedVlanIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSQueryUsedVlanIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// int[] is a reference type, so unlike the int Result of AddAuthorizationRole a null
        /// element gives a null array instead of throwing. The elements themselves are plain ints.
        /// </summary>
        public int[] Result { get { this.RaiseExceptionIfNecessary(); return ((int[])(this.results[0])); } }
    }

    /// <summary>
    /// DVSReconfigure and DVSReconfigureOverlayInstance carry no result, but DVSReconfigure_Task
    /// below does.
    /// </summary>
    public delegate void DVSReconfigureCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSReconfigureOverlayInstanceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSReconfigure_TaskCompletedEventHandler(object sender, DVSReconfigure_TaskCompletedEventArgs e);

    public partial class DVSReconfigure_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVSReconfigure_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// DVSRectifyHost, DVSRefreshPortState, DVSUpdateCapability and DVShostModulePreInstall carry
    /// no typed result. The Task form of the last one does.
    /// </summary>
    public delegate void DVSRectifyHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSRefreshPortStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVSUpdateCapabilityCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVShostModulePreInstallCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DVShostModulePreInstall_TaskCompletedEventHandler(object sender, DVShostModulePreInstall_TaskCompletedEventArgs e);

    public partial class DVShostModulePreInstall_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DVShostModulePreInstall_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void DecodeLicenseCompletedEventHandler(object sender, DecodeLicenseCompletedEventArgs e);

    public partial class DecodeLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DecodeLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DecodeLicense shares its Result type with AddLicense.
        /// </summary>
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    /// <summary>
    /// DefragmentAllDisks and DefragmentVirtualDisk carry no result, while
    /// DefragmentVirtualDisk_Task below does.
    /// </summary>
    public delegate void DefragmentAllDisksCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DefragmentVirtualDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DefragmentVirtualDisk_TaskCompletedEventHandler(object sender, DefragmentVirtualDisk_TaskCompletedEventArgs e);

    public partial class DefragmentVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DefragmentVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// From DeleteCustomizationSpec to DeleteVirtualDisk, no delegate has typed args. That includes
    /// DeleteDatastoreFile_Task.
    /// </summary>
    public delegate void DeleteCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteDatastoreFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteDatastoreFile_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteVirtualDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DeleteVirtualDisk_TaskCompletedEventHandler(object sender, DeleteVirtualDisk_TaskCompletedEventArgs e);

    public partial class DeleteVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DeleteVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DeleteVirtualDisk_Task returns a ManagedObjectReference even though
        /// DeleteDatastoreFile_Task above carries none.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// From DeselectVnic to DestroyView, every delegate takes plain AsyncCompletedEventArgs.
    /// </summary>
    public delegate void DeselectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyChildrenCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyNetworkCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyPropertyFilterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DestroyViewCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void Destroy_TaskCompletedEventHandler(object sender, Destroy_TaskCompletedEventArgs e);

    public partial class Destroy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Destroy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Destroy_Task is the only Destroy variant here with a typed Result.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void DisableFeatureCompletedEventHandler(object sender, DisableFeatureCompletedEventArgs e);

    public partial class DisableFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisableFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes a bool, so a null element throws NullReferenceException. EnableFeature below has
        /// the same shape.
        /// </summary>
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    /// <summary>
    /// DisableHyperThreading through DisableSecondaryVM carry no typed result.
    /// </summary>
    public delegate void DisableHyperThreadingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DisableMultipathPathCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DisableRulesetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DisableSecondaryVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// Its args class is the one OnDisableSecondaryVM_TaskOperationCompleted constructs from an
    /// InvokeCompletedEventArgs.
    /// </summary>
    public delegate void DisableSecondaryVM_TaskCompletedEventHandler(object sender, DisableSecondaryVM_TaskCompletedEventArgs e);

    public partial class DisableSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        /// <summary>
        /// Called from the relay above with Results, Error, Cancelled and UserState taken straight
        /// from InvokeCompletedEventArgs.
        /// </summary>
        internal DisableSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// A failed or cancelled call arriving through the relay throws here, before results is
        /// indexed.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void DisconnectHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void DisconnectHost_TaskCompletedEventHandler(object sender, DisconnectHost_TaskCompletedEventArgs e);

    public partial class DisconnectHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DisconnectHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DisconnectHost_Task has a typed reference, while DisconnectHost just above has none.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void DoesCustomizationSpecExistCompletedEventHandler(object sender, DoesCustomizationSpecExistCompletedEventArgs e);

    public partial class DoesCustomizationSpecExistCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DoesCustomizationSpecExistCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes a bool. There is no false default, since a null element throws
        /// NullReferenceException.
        /// </summary>
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public delegate void DuplicateCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnableFeatureCompletedEventHandler(object sender, EnableFeatureCompletedEventArgs e);

    public partial class EnableFeatureCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnableFeatureCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same shape as DisableFeature: a bool unboxed from results[0] after the error and cancel
        /// checks.
        /// </summary>
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    /// <summary>
    /// EnableHyperThreading through EnterMaintenanceMode carry no typed result. That includes
    /// EnableSecondaryVM_Task, unlike CreateSecondaryVM_Task.
    /// </summary>
    public delegate void EnableHyperThreadingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnableMultipathPathCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnableRulesetCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnableSecondaryVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnableSecondaryVM_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnterMaintenanceModeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void EnterMaintenanceMode_TaskCompletedEventHandler(object sender, EnterMaintenanceMode_TaskCompletedEventArgs e);

    public partial class EnterMaintenanceMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal EnterMaintenanceMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// EnterMaintenanceMode_Task and ExitMaintenanceMode_Task each return one reference, while
        /// their plain forms carry none.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ExitMaintenanceModeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ExitMaintenanceMode_TaskCompletedEventHandler(object sender, ExitMaintenanceMode_TaskCompletedEventArgs e);

    public partial class ExitMaintenanceMode_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExitMaintenanceMode_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ExpandVmfsDatastoreCompletedEventHandler(object sender, ExpandVmfsDatastoreCompletedEventArgs e);

    public partial class ExpandVmfsDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExpandVmfsDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ExpandVmfsDatastore gives one reference, but ExpandVmfsExtent just below carries none.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ExpandVmfsExtentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ExportVServiceCompletedEventHandler(object sender, ExportVServiceCompletedEventArgs e);

    public partial class ExportVServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportVServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ExportVService and ExportVm each return one reference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ExportVmCompletedEventHandler(object sender, ExportVmCompletedEventArgs e);

    public partial class ExportVmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExportVmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ExtendVirtualDisk carries no result, but its Task form below does.
    /// </summary>
    public delegate void ExtendVirtualDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ExtendVirtualDisk_TaskCompletedEventHandler(object sender, ExtendVirtualDisk_TaskCompletedEventArgs e);

    public partial class ExtendVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtendVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ExtendVmfsDatastoreCompletedEventHandler(object sender, ExtendVmfsDatastoreCompletedEventArgs e);

    public partial class ExtendVmfsDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtendVmfsDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ExtendVmfsDatastore gives one reference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ExtractOvfEnvironmentCompletedEventHandler(object sender, ExtractOvfEnvironmentCompletedEventArgs e);

    public partial class ExtractOvfEnvironmentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ExtractOvfEnvironmentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ExtractOvfEnvironment returns a string, and null passes through as null.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void FindAllByDnsNameCompletedEventHandler(object sender, FindAllByDnsNameCompletedEventArgs e);

    public partial class FindAllByDnsNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAllByDnsNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The FindAll lookups return arrays of references, while the FindBy lookups below return
        /// single ones. A null element gives null in either case.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void FindAllByIpCompletedEventHandler(object sender, FindAllByIpCompletedEventArgs e);

    public partial class FindAllByIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAllByIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void FindAllByUuidCompletedEventHandler(object sender, FindAllByUuidCompletedEventArgs e);

    public partial class FindAllByUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindAllByUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void FindByDatastorePathCompletedEventHandler(object sender, FindByDatastorePathCompletedEventArgs e);

    public partial class FindByDatastorePathCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByDatastorePathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// FindByDatastorePath through FindChild each give one ManagedObjectReference, and a null
        /// element is returned as null rather than throwing.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FindByDnsNameCompletedEventHandler(object sender, FindByDnsNameCompletedEventArgs e);

    public partial class FindByDnsNameCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByDnsNameCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FindByInventoryPathCompletedEventHandler(object sender, FindByInventoryPathCompletedEventArgs e);

    public partial class FindByInventoryPathCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByInventoryPathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FindByIpCompletedEventHandler(object sender, FindByIpCompletedEventArgs e);

    public partial class FindByIpCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByIpCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FindByUuidCompletedEventHandler(object sender, FindByUuidCompletedEventArgs e);

    public partial class FindByUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindByUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FindChildCompletedEventHandler(object sender, FindChildCompletedEventArgs e);

    public partial class FindChildCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindChildCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FindExtensionCompletedEventHandler(object sender, FindExtensionCompletedEventArgs e);

    public partial class FindExtensionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FindExtensionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Extension is one object, and a null element gives null.
        /// </summary>
        public Extension Result { get { this.RaiseExceptionIfNecessary(); return ((Extension)(this.results[0])); } }
    }

    public delegate void FolderCreateDVSCompletedEventHandler(object sender, FolderCreateDVSCompletedEventArgs e);

    public partial class FolderCreateDVSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FolderCreateDVSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// FolderCreateDVS gives one reference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void FormatVmfsCompletedEventHandler(object sender, FormatVmfsCompletedEventArgs e);

    public partial class FormatVmfsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal FormatVmfsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostVmfsVolume is one object, cast only after a clean completion.
        /// </summary>
        public HostVmfsVolume Result { get { this.RaiseExceptionIfNecessary(); return ((HostVmfsVolume)(this.results[0])); } }
    }

    public delegate void GenerateLogBundlesCompletedEventHandler(object sender, GenerateLogBundlesCompletedEventArgs e);

    public partial class GenerateLogBundlesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateLogBundlesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The plain form returns DiagnosticManagerBundleInfo[], while the Task form below returns
        /// a single reference.
        /// </summary>
        public DiagnosticManagerBundleInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((DiagnosticManagerBundleInfo[])(this.results[0])); } }
    }

    public delegate void GenerateLogBundles_TaskCompletedEventHandler(object sender, GenerateLogBundles_TaskCompletedEventArgs e);

    public partial class GenerateLogBundles_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GenerateLogBundles_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void GetAlarmCompletedEventHandler(object sender, GetAlarmCompletedEventArgs e);

    public partial class GetAlarmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAlarmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// GetAlarm returns an array of references rather than a single one.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void GetAlarmActionsEnabledCompletedEventHandler(object sender, GetAlarmActionsEnabledCompletedEventArgs e);

    public partial class GetAlarmActionsEnabledCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAlarmActionsEnabledCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes a bool, so a null element throws NullReferenceException.
        /// </summary>
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    public delegate void GetAlarmStateCompletedEventHandler(object sender, GetAlarmStateCompletedEventArgs e);

    public partial class GetAlarmStateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetAlarmStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// AlarmState[], with a null element passed through as a null array.
        /// </summary>
        public AlarmState[] Result { get { this.RaiseExceptionIfNecessary(); return ((AlarmState[])(this.results[0])); } }
    }

    public delegate void GetCustomizationSpecCompletedEventHandler(object sender, GetCustomizationSpecCompletedEventArgs e);

    public partial class GetCustomizationSpecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetCustomizationSpecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// CustomizationSpecItem is the same Result type as XmlToCustomizationSpecItem near the
        /// end.
        /// </summary>
        public CustomizationSpecItem Result { get { this.RaiseExceptionIfNecessary(); return ((CustomizationSpecItem)(this.results[0])); } }
    }

    public delegate void GetPublicKeyCompletedEventHandler(object sender, GetPublicKeyCompletedEventArgs e);

    public partial class GetPublicKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetPublicKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// GetPublicKey returns a string.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    /// <summary>
    /// HostProfileApply carries no result, while HostProfileApply_Task below returns a reference.
    /// </summary>
    public delegate void HostProfileApplyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HostProfileApply_TaskCompletedEventHandler(object sender, HostProfileApply_TaskCompletedEventArgs e);

    public partial class HostProfileApply_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostProfileApply_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void HostProfileCreateDefaultProfileCompletedEventHandler(object sender, HostProfileCreateDefaultProfileCompletedEventArgs e);

    public partial class HostProfileCreateDefaultProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostProfileCreateDefaultProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileApplyProfile is one object.
        /// </summary>
        public ProfileApplyProfile Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileApplyProfile)(this.results[0])); } }
    }

    public delegate void HostProfileExecuteCompletedEventHandler(object sender, HostProfileExecuteCompletedEventArgs e);

    public partial class HostProfileExecuteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostProfileExecuteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileHostExecuteResult is one object, cast after the error and cancel checks.
        /// </summary>
        public ProfileHostExecuteResult Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileHostExecuteResult)(this.results[0])); } }
    }

    public delegate void HostProfileQueryProfileMetadataCompletedEventHandler(object sender, HostProfileQueryProfileMetadataCompletedEventArgs e);

    public partial class HostProfileQueryProfileMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HostProfileQueryProfileMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileProfileMetadata[], and a null element gives a null array.
        /// </summary>
        public ProfileProfileMetadata[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileProfileMetadata[])(this.results[0])); } }
    }

    /// <summary>
    /// HostProfileUpdate and HostProfileUpdateReferenceHost carry no typed result.
    /// </summary>
    public delegate void HostProfileUpdateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void HostProfileUpdateReferenceHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ImpersonateUserCompletedEventHandler(object sender, ImpersonateUserCompletedEventArgs e);

    public partial class ImpersonateUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ImpersonateUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ImpersonateUser returns a UserSession, like Login and CloneSession.
        /// </summary>
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public delegate void ImportApplianceCompletedEventHandler(object sender, ImportApplianceCompletedEventArgs e);

    public partial class ImportApplianceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ImportApplianceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ImportAppliance gives one reference.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// InflateVirtualDisk carries no result, but its Task form below does.
    /// </summary>
    public delegate void InflateVirtualDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void InflateVirtualDisk_TaskCompletedEventHandler(object sender, InflateVirtualDisk_TaskCompletedEventArgs e);

    public partial class InflateVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InflateVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// InstallHostPatch carries no result, but its Task form below does.
    /// </summary>
    public delegate void InstallHostPatchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void InstallHostPatch_TaskCompletedEventHandler(object sender, InstallHostPatch_TaskCompletedEventArgs e);

    public partial class InstallHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InstallHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// LogUserEvent carries no typed result.
    /// </summary>
    public delegate void LogUserEventCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void LoginCompletedEventHandler(object sender, LoginCompletedEventArgs e);

    public partial class LoginCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Login and LoginBySSPI both return UserSession through separate args classes.
        /// </summary>
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    public delegate void LoginBySSPICompletedEventHandler(object sender, LoginBySSPICompletedEventArgs e);

    public partial class LoginBySSPICompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal LoginBySSPICompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public UserSession Result { get { this.RaiseExceptionIfNecessary(); return ((UserSession)(this.results[0])); } }
    }

    /// <summary>
    /// Logout, MakeDirectory and MakePrimaryVM carry no typed result.
    /// </summary>
    public delegate void LogoutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MakeDirectoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MakePrimaryVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MakePrimaryVM_TaskCompletedEventHandler(object sender, MakePrimaryVM_TaskCompletedEventArgs e);

    public partial class MakePrimaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MakePrimaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// MarkAsTemplate, MarkAsVirtualMachine, MergePermissions and MigrateVM carry no typed result.
    /// MigrateVM_Task below does.
    /// </summary>
    public delegate void MarkAsTemplateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MarkAsVirtualMachineCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MergePermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MigrateVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MigrateVM_TaskCompletedEventHandler(object sender, MigrateVM_TaskCompletedEventArgs e);

    public partial class MigrateVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MigrateVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void ModifyListViewCompletedEventHandler(object sender, ModifyListViewCompletedEventArgs e);

    public partial class ModifyListViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ModifyListViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ModifyListView returns an array of references, unlike CreateListView's single one.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    /// <summary>
    /// MountToolsInstaller and MoveDatastoreFile carry no result, while MoveDatastoreFile_Task
    /// below does.
    /// </summary>
    public delegate void MountToolsInstallerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveDatastoreFileCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveDatastoreFile_TaskCompletedEventHandler(object sender, MoveDatastoreFile_TaskCompletedEventArgs e);

    public partial class MoveDatastoreFile_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveDatastoreFile_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// MoveHostInto carries no result, but its Task form does.
    /// </summary>
    public delegate void MoveHostIntoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveHostInto_TaskCompletedEventHandler(object sender, MoveHostInto_TaskCompletedEventArgs e);

    public partial class MoveHostInto_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveHostInto_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// MoveInto, MoveIntoFolder, MoveIntoFolder_Task and MoveIntoResourcePool carry no typed
    /// result. MoveInto_Task below does.
    /// </summary>
    public delegate void MoveIntoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveIntoFolderCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveIntoFolder_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveIntoResourcePoolCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void MoveInto_TaskCompletedEventHandler(object sender, MoveInto_TaskCompletedEventArgs e);

    public partial class MoveInto_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveInto_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void MoveVirtualDiskCompletedEventHandler(object sender, MoveVirtualDiskCompletedEventArgs e);

    public partial class MoveVirtualDiskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveVirtualDiskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// MoveVirtualDisk returns a string, while its Task form returns a reference.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void MoveVirtualDisk_TaskCompletedEventHandler(object sender, MoveVirtualDisk_TaskCompletedEventArgs e);

    public partial class MoveVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal MoveVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void OpenInventoryViewFolderCompletedEventHandler(object sender, OpenInventoryViewFolderCompletedEventArgs e);

    public partial class OpenInventoryViewFolderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal OpenInventoryViewFolderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// OpenInventoryViewFolder returns an array of references, like CloseInventoryViewFolder.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    /// <summary>
    /// OverwriteCustomizationSpec carries no typed result.
    /// </summary>
    public delegate void OverwriteCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ParseDescriptorCompletedEventHandler(object sender, ParseDescriptorCompletedEventArgs e);

    public partial class ParseDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ParseDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// OvfParseDescriptorResult is one object.
        /// </summary>
        public OvfParseDescriptorResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfParseDescriptorResult)(this.results[0])); } }
    }

    /// <summary>
    /// PostEvent and PowerDownHostToStandBy carry no result, while PowerDownHostToStandBy_Task
    /// below does.
    /// </summary>
    public delegate void PostEventCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerDownHostToStandByCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerDownHostToStandBy_TaskCompletedEventHandler(object sender, PowerDownHostToStandBy_TaskCompletedEventArgs e);

    public partial class PowerDownHostToStandBy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerDownHostToStandBy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// PowerOffVM carries no result, and PowerOffVM_Task below returns one reference.
    /// </summary>
    public delegate void PowerOffVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerOffVM_TaskCompletedEventHandler(object sender, PowerOffVM_TaskCompletedEventArgs e);

    public partial class PowerOffVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOffVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// PowerOffVService carries no result, but its Task form does.
    /// </summary>
    public delegate void PowerOffVServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerOffVService_TaskCompletedEventHandler(object sender, PowerOffVService_TaskCompletedEventArgs e);

    public partial class PowerOffVService_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOffVService_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void PowerOnMultiVMCompletedEventHandler(object sender, PowerOnMultiVMCompletedEventArgs e);

    public partial class PowerOnMultiVMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnMultiVMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// PowerOnMultiVM returns ClusterPowerOnVmResult, while its Task form below returns a
        /// reference.
        /// </summary>
        public ClusterPowerOnVmResult Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterPowerOnVmResult)(this.results[0])); } }
    }

    public delegate void PowerOnMultiVM_TaskCompletedEventHandler(object sender, PowerOnMultiVM_TaskCompletedEventArgs e);

    public partial class PowerOnMultiVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnMultiVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// PowerOnVM carries no result, and PowerOnVM_Task below returns one reference.
    /// </summary>
    public delegate void PowerOnVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerOnVM_TaskCompletedEventHandler(object sender, PowerOnVM_TaskCompletedEventArgs e);

    public partial class PowerOnVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// PowerOnVService carries no result, but its Task form does.
    /// </summary>
    public delegate void PowerOnVServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerOnVService_TaskCompletedEventHandler(object sender, PowerOnVService_TaskCompletedEventArgs e);

    public partial class PowerOnVService_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerOnVService_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// PowerUpHostFromStandBy carries no result, but its Task form does.
    /// </summary>
    public delegate void PowerUpHostFromStandByCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PowerUpHostFromStandBy_TaskCompletedEventHandler(object sender, PowerUpHostFromStandBy_TaskCompletedEventArgs e);

    public partial class PowerUpHostFromStandBy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PowerUpHostFromStandBy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ProfileAssociate carries no typed result.
    /// </summary>
    public delegate void ProfileAssociateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ProfileCheckComplianceCompletedEventHandler(object sender, ProfileCheckComplianceCompletedEventArgs e);

    public partial class ProfileCheckComplianceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ProfileCheckComplianceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileCheckCompliance returns ProfileComplianceResult[], while its Task form below
        /// returns a single reference.
        /// </summary>
        public ProfileComplianceResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfileComplianceResult[])(this.results[0])); } }
    }

    public delegate void ProfileCheckCompliance_TaskCompletedEventHandler(object sender, ProfileCheckCompliance_TaskCompletedEventArgs e);

    public partial class ProfileCheckCompliance_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ProfileCheckCompliance_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ProfileDestroy and ProfileDissociate carry no typed result.
    /// </summary>
    public delegate void ProfileDestroyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ProfileDissociateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ProfileExportProfileCompletedEventHandler(object sender, ProfileExportProfileCompletedEventArgs e);

    public partial class ProfileExportProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ProfileExportProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfileExportProfile returns a string, and null passes through as null.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void ProfileFindAssociatedProfileCompletedEventHandler(object sender, ProfileFindAssociatedProfileCompletedEventArgs e);

    public partial class ProfileFindAssociatedProfileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ProfileFindAssociatedProfileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// An array of references, whose entries may be null inside a non-null array.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void ProfileQueryPolicyMetadataCompletedEventHandler(object sender, ProfileQueryPolicyMetadataCompletedEventArgs e);

    public partial class ProfileQueryPolicyMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ProfileQueryPolicyMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProfilePolicyMetadata[], cast only after a clean completion.
        /// </summary>
        public ProfilePolicyMetadata[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProfilePolicyMetadata[])(this.results[0])); } }
    }

    /// <summary>
    /// PromoteDisks and PromoteDisks_Task carry no typed result.
    /// </summary>
    public delegate void PromoteDisksCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void PromoteDisks_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryAssignedLicensesCompletedEventHandler(object sender, QueryAssignedLicensesCompletedEventArgs e);

    public partial class QueryAssignedLicensesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAssignedLicensesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// LicenseAssignmentManagerLicenseAssignment[], and a null element gives a null array.
        /// </summary>
        public LicenseAssignmentManagerLicenseAssignment[] Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseAssignmentManagerLicenseAssignment[])(this.results[0])); } }
    }

    public delegate void QueryAvailableDisksForVmfsCompletedEventHandler(object sender, QueryAvailableDisksForVmfsCompletedEventArgs e);

    public partial class QueryAvailableDisksForVmfsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailableDisksForVmfsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostScsiDisk[], handed out as the same array these args hold.
        /// </summary>
        public HostScsiDisk[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostScsiDisk[])(this.results[0])); } }
    }

    public delegate void QueryAvailablePartitionCompletedEventHandler(object sender, QueryAvailablePartitionCompletedEventArgs e);

    public partial class QueryAvailablePartitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailablePartitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostDiagnosticPartition[], and a null element gives a null array.
        /// </summary>
        public HostDiagnosticPartition[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiagnosticPartition[])(this.results[0])); } }
    }

    public delegate void QueryAvailablePerfMetricCompletedEventHandler(object sender, QueryAvailablePerfMetricCompletedEventArgs e);

    public partial class QueryAvailablePerfMetricCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailablePerfMetricCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// PerfMetricId[], cast after the error and cancel checks.
        /// </summary>
        public PerfMetricId[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfMetricId[])(this.results[0])); } }
    }

    public delegate void QueryAvailableTimeZonesCompletedEventHandler(object sender, QueryAvailableTimeZonesCompletedEventArgs e);

    public partial class QueryAvailableTimeZonesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryAvailableTimeZonesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostDateTimeSystemTimeZone[], and a null element gives null.
        /// </summary>
        public HostDateTimeSystemTimeZone[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDateTimeSystemTimeZone[])(this.results[0])); } }
    }

    public delegate void QueryBootDevicesCompletedEventHandler(object sender, QueryBootDevicesCompletedEventArgs e);

    public partial class QueryBootDevicesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryBootDevicesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostBootDeviceInfo is one object.
        /// </summary>
        public HostBootDeviceInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostBootDeviceInfo)(this.results[0])); } }
    }

    public delegate void QueryCandidateVnicCompletedEventHandler(object sender, QueryCandidateVnicCompletedEventArgs e);

    public partial class QueryCandidateVnicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryCandidateVnicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// QueryCandidateVnic and QuerySelectedVnic both return HostVirtualNic[].
        /// </summary>
        public HostVirtualNic[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostVirtualNic[])(this.results[0])); } }
    }

    public delegate void QueryChangedDiskAreasCompletedEventHandler(object sender, QueryChangedDiskAreasCompletedEventArgs e);

    public partial class QueryChangedDiskAreasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryChangedDiskAreasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DiskChangeInfo is one object.
        /// </summary>
        public DiskChangeInfo Result { get { this.RaiseExceptionIfNecessary(); return ((DiskChangeInfo)(this.results[0])); } }
    }

    public delegate void QueryConfigOptionCompletedEventHandler(object sender, QueryConfigOptionCompletedEventArgs e);

    public partial class QueryConfigOptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigOptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// VirtualMachineConfigOption is a single object, while QueryConfigOptionDescriptor below
        /// returns an array of descriptors.
        /// </summary>
        public VirtualMachineConfigOption Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConfigOption)(this.results[0])); } }
    }

    public delegate void QueryConfigOptionDescriptorCompletedEventHandler(object sender, QueryConfigOptionDescriptorCompletedEventArgs e);

    public partial class QueryConfigOptionDescriptorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigOptionDescriptorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VirtualMachineConfigOptionDescriptor[] Result { get { this.RaiseExceptionIfNecessary(); return ((VirtualMachineConfigOptionDescriptor[])(this.results[0])); } }
    }

    public delegate void QueryConfigTargetCompletedEventHandler(object sender, QueryConfigTargetCompletedEventArgs e);

    public partial class QueryConfigTargetCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConfigTargetCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ConfigTarget is one object.
        /// </summary>
        public ConfigTarget Result { get { this.RaiseExceptionIfNecessary(); return ((ConfigTarget)(this.results[0])); } }
    }

    public delegate void QueryConnectionInfoCompletedEventHandler(object sender, QueryConnectionInfoCompletedEventArgs e);

    public partial class QueryConnectionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryConnectionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// QueryConnectionInfo and QueryHostConnectionInfo both return HostConnectInfo.
        /// </summary>
        public HostConnectInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostConnectInfo)(this.results[0])); } }
    }

    public delegate void QueryDateTimeCompletedEventHandler(object sender, QueryDateTimeCompletedEventArgs e);

    public partial class QueryDateTimeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDateTimeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DateTime unboxing, as in CurrentTime: a null element throws NullReferenceException.
        /// </summary>
        public System.DateTime Result { get { this.RaiseExceptionIfNecessary(); return ((System.DateTime)(this.results[0])); } }
    }

    public delegate void QueryDescriptionsCompletedEventHandler(object sender, QueryDescriptionsCompletedEventArgs e);

    public partial class QueryDescriptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryDescriptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// DiagnosticManagerLogDescriptor[], and a null element gives a null array.
        /// </summary>
        public DiagnosticManagerLogDescriptor[] Result { get { this.RaiseExceptionIfNecessary(); return ((DiagnosticManagerLogDescriptor[])(this.results[0])); } }
    }

    public delegate void QueryEventsCompletedEventHandler(object sender, QueryEventsCompletedEventArgs e);

    public partial class QueryEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// QueryEvents, ReadNextEvents, ReadPreviousEvents and ValidateMigration all return
        /// Event[].
        /// </summary>
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    /// <summary>
    /// QueryFirmwareConfigUploadURL has no typed args, so no Result is readable from its handler.
    /// </summary>
    public delegate void QueryFirmwareConfigUploadURLCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryHostConnectionInfoCompletedEventHandler(object sender, QueryHostConnectionInfoCompletedEventArgs e);

    public partial class QueryHostConnectionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryHostConnectionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostConnectInfo Result { get { this.RaiseExceptionIfNecessary(); return ((HostConnectInfo)(this.results[0])); } }
    }

    public delegate void QueryLicenseSourceAvailabilityCompletedEventHandler(object sender, QueryLicenseSourceAvailabilityCompletedEventArgs e);

    public partial class QueryLicenseSourceAvailabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryLicenseSourceAvailabilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// LicenseAvailabilityInfo[], and a null element gives null.
        /// </summary>
        public LicenseAvailabilityInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseAvailabilityInfo[])(this.results[0])); } }
    }

    public delegate void QueryLicenseUsageCompletedEventHandler(object sender, QueryLicenseUsageCompletedEventArgs e);

    public partial class QueryLicenseUsageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryLicenseUsageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// LicenseUsageInfo is one object.
        /// </summary>
        public LicenseUsageInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseUsageInfo)(this.results[0])); } }
    }

    public delegate void QueryMemoryOverheadCompletedEventHandler(object sender, QueryMemoryOverheadCompletedEventArgs e);

    public partial class QueryMemoryOverheadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMemoryOverheadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes a long. A null element throws NullReferenceException, and a boxed int such as 5
        /// throws InvalidCastException rather than widening to 5.
        /// </summary>
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public delegate void QueryMemoryOverheadExCompletedEventHandler(object sender, QueryMemoryOverheadExCompletedEventArgs e);

    public partial class QueryMemoryOverheadExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryMemoryOverheadExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Same long unboxing as QueryMemoryOverhead, with the same exceptions for a null or int
        /// element.
        /// </summary>
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }

    public delegate void QueryNetworkHintCompletedEventHandler(object sender, QueryNetworkHintCompletedEventArgs e);

    public partial class QueryNetworkHintCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryNetworkHintCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// PhysicalNicHintInfo[], and a null element gives a null array.
        /// </summary>
        public PhysicalNicHintInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PhysicalNicHintInfo[])(this.results[0])); } }
    }

    public delegate void QueryOptionsCompletedEventHandler(object sender, QueryOptionsCompletedEventArgs e);

    public partial class QueryOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// OptionValue[], handed out as the same array these args hold.
        /// </summary>
        public OptionValue[] Result { get { this.RaiseExceptionIfNecessary(); return ((OptionValue[])(this.results[0])); } }
    }

    /// <summary>
    /// QueryPartitionCreateDesc carries no typed result, while QueryPartitionCreateOptions below
    /// does.
    /// </summary>
    public delegate void QueryPartitionCreateDescCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void QueryPartitionCreateOptionsCompletedEventHandler(object sender, QueryPartitionCreateOptionsCompletedEventArgs e);

    public partial class QueryPartitionCreateOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPartitionCreateOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostDiagnosticPartitionCreateOption[].
        /// </summary>
        public HostDiagnosticPartitionCreateOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiagnosticPartitionCreateOption[])(this.results[0])); } }
    }

    public delegate void QueryPathSelectionPolicyOptionsCompletedEventHandler(object sender, QueryPathSelectionPolicyOptionsCompletedEventArgs e);

    public partial class QueryPathSelectionPolicyOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPathSelectionPolicyOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostPathSelectionPolicyOption[], and a null element gives null.
        /// </summary>
        public HostPathSelectionPolicyOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostPathSelectionPolicyOption[])(this.results[0])); } }
    }

    public delegate void QueryPerfCompletedEventHandler(object sender, QueryPerfCompletedEventArgs e);

    public partial class QueryPerfCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// PerfEntityMetricBase[]. By array covariance, an array of a derived element type also
        /// passes this cast.
        /// </summary>
        public PerfEntityMetricBase[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfEntityMetricBase[])(this.results[0])); } }
    }

    public delegate void QueryPerfCompositeCompletedEventHandler(object sender, QueryPerfCompositeCompletedEventArgs e);

    public partial class QueryPerfCompositeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCompositeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// PerfCompositeMetric is one object.
        /// </summary>
        public PerfCompositeMetric Result { get { this.RaiseExceptionIfNecessary(); return ((PerfCompositeMetric)(this.results[0])); } }
    }

    public delegate void QueryPerfCounterCompletedEventHandler(object sender, QueryPerfCounterCompletedEventArgs e);

    public partial class QueryPerfCounterCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCounterCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// QueryPerfCounter and QueryPerfCounterByLevel both return PerfCounterInfo[] through
        /// separate args classes.
        /// </summary>
        public PerfCounterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfCounterInfo[])(this.results[0])); } }
    }

    public delegate void QueryPerfCounterByLevelCompletedEventHandler(object sender, QueryPerfCounterByLevelCompletedEventArgs e);

    public partial class QueryPerfCounterByLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfCounterByLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public PerfCounterInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((PerfCounterInfo[])(this.results[0])); } }
    }

    public delegate void QueryPerfProviderSummaryCompletedEventHandler(object sender, QueryPerfProviderSummaryCompletedEventArgs e);

    public partial class QueryPerfProviderSummaryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryPerfProviderSummaryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// PerfProviderSummary is one object.
        /// </summary>
        public PerfProviderSummary Result { get { this.RaiseExceptionIfNecessary(); return ((PerfProviderSummary)(this.results[0])); } }
    }

    public delegate void QuerySelectedVnicCompletedEventHandler(object sender, QuerySelectedVnicCompletedEventArgs e);

    public partial class QuerySelectedVnicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QuerySelectedVnicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostVirtualNic[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostVirtualNic[])(this.results[0])); } }
    }

    public delegate void QueryStorageArrayTypePolicyOptionsCompletedEventHandler(object sender, QueryStorageArrayTypePolicyOptionsCompletedEventArgs e);

    public partial class QueryStorageArrayTypePolicyOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryStorageArrayTypePolicyOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostStorageArrayTypePolicyOption[].
        /// </summary>
        public HostStorageArrayTypePolicyOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostStorageArrayTypePolicyOption[])(this.results[0])); } }
    }

    public delegate void QuerySupportedFeaturesCompletedEventHandler(object sender, QuerySupportedFeaturesCompletedEventArgs e);

    public partial class QuerySupportedFeaturesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QuerySupportedFeaturesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// LicenseFeatureInfo[], and a null element gives null.
        /// </summary>
        public LicenseFeatureInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseFeatureInfo[])(this.results[0])); } }
    }

    public delegate void QueryTargetCapabilitiesCompletedEventHandler(object sender, QueryTargetCapabilitiesCompletedEventArgs e);

    public partial class QueryTargetCapabilitiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryTargetCapabilitiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostCapability is one object.
        /// </summary>
        public HostCapability Result { get { this.RaiseExceptionIfNecessary(); return ((HostCapability)(this.results[0])); } }
    }

    public delegate void QueryUnownedFilesCompletedEventHandler(object sender, QueryUnownedFilesCompletedEventArgs e);

    public partial class QueryUnownedFilesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryUnownedFilesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// string[], handed out as the same array these args hold.
        /// </summary>
        public string[] Result { get { this.RaiseExceptionIfNecessary(); return ((string[])(this.results[0])); } }
    }

    public delegate void QueryVMotionCompatibilityCompletedEventHandler(object sender, QueryVMotionCompatibilityCompletedEventArgs e);

    public partial class QueryVMotionCompatibilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVMotionCompatibilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostVMotionCompatibility[]. QueryVMotionCompatibilityEx below returns CheckResult[]
        /// instead.
        /// </summary>
        public HostVMotionCompatibility[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostVMotionCompatibility[])(this.results[0])); } }
    }

    public delegate void QueryVMotionCompatibilityExCompletedEventHandler(object sender, QueryVMotionCompatibilityExCompletedEventArgs e);

    public partial class QueryVMotionCompatibilityExCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVMotionCompatibilityExCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// QueryVMotionCompatibilityEx returns CheckResult[], while its Task form below returns a
        /// single reference.
        /// </summary>
        public CheckResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((CheckResult[])(this.results[0])); } }
    }

    public delegate void QueryVMotionCompatibilityEx_TaskCompletedEventHandler(object sender, QueryVMotionCompatibilityEx_TaskCompletedEventArgs e);

    public partial class QueryVMotionCompatibilityEx_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVMotionCompatibilityEx_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void QueryVirtualDiskFragmentationCompletedEventHandler(object sender, QueryVirtualDiskFragmentationCompletedEventArgs e);

    public partial class QueryVirtualDiskFragmentationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVirtualDiskFragmentationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes an int, so a null element throws NullReferenceException.
        /// </summary>
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }

    public delegate void QueryVirtualDiskGeometryCompletedEventHandler(object sender, QueryVirtualDiskGeometryCompletedEventArgs e);

    public partial class QueryVirtualDiskGeometryCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVirtualDiskGeometryCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// HostDiskDimensionsChs is one object.
        /// </summary>
        public HostDiskDimensionsChs Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskDimensionsChs)(this.results[0])); } }
    }

    public delegate void QueryVirtualDiskUuidCompletedEventHandler(object sender, QueryVirtualDiskUuidCompletedEventArgs e);

    public partial class QueryVirtualDiskUuidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVirtualDiskUuidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// QueryVirtualDiskUuid returns a string.
        /// </summary>
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }

    public delegate void QueryVmfsDatastoreCreateOptionsCompletedEventHandler(object sender, QueryVmfsDatastoreCreateOptionsCompletedEventArgs e);

    public partial class QueryVmfsDatastoreCreateOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsDatastoreCreateOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// The create, expand and extend option queries all return VmfsDatastoreOption[] through
        /// separate args classes.
        /// </summary>
        public VmfsDatastoreOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsDatastoreOption[])(this.results[0])); } }
    }

    public delegate void QueryVmfsDatastoreExpandOptionsCompletedEventHandler(object sender, QueryVmfsDatastoreExpandOptionsCompletedEventArgs e);

    public partial class QueryVmfsDatastoreExpandOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsDatastoreExpandOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VmfsDatastoreOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsDatastoreOption[])(this.results[0])); } }
    }

    public delegate void QueryVmfsDatastoreExtendOptionsCompletedEventHandler(object sender, QueryVmfsDatastoreExtendOptionsCompletedEventArgs e);

    public partial class QueryVmfsDatastoreExtendOptionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal QueryVmfsDatastoreExtendOptionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public VmfsDatastoreOption[] Result { get { this.RaiseExceptionIfNecessary(); return ((VmfsDatastoreOption[])(this.results[0])); } }
    }

    public delegate void ReadNextEventsCompletedEventHandler(object sender, ReadNextEventsCompletedEventArgs e);

    public partial class ReadNextEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadNextEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    public delegate void ReadNextTasksCompletedEventHandler(object sender, ReadNextTasksCompletedEventArgs e);

    public partial class ReadNextTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadNextTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ReadNextTasks and ReadPreviousTasks return TaskInfo[], while the event readers return
        /// Event[].
        /// </summary>
        public TaskInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((TaskInfo[])(this.results[0])); } }
    }

    public delegate void ReadPreviousEventsCompletedEventHandler(object sender, ReadPreviousEventsCompletedEventArgs e);

    public partial class ReadPreviousEventsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadPreviousEventsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    public delegate void ReadPreviousTasksCompletedEventHandler(object sender, ReadPreviousTasksCompletedEventArgs e);

    public partial class ReadPreviousTasksCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReadPreviousTasksCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public TaskInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((TaskInfo[])(this.results[0])); } }
    }

    /// <summary>
    /// RebootGuest and RebootHost carry no result, while RebootHost_Task below does.
    /// </summary>
    public delegate void RebootGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RebootHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RebootHost_TaskCompletedEventHandler(object sender, RebootHost_TaskCompletedEventArgs e);

    public partial class RebootHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RebootHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void RecommendHostsForSecondaryVMCompletedEventHandler(object sender, RecommendHostsForSecondaryVMCompletedEventArgs e);

    public partial class RecommendHostsForSecondaryVMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RecommendHostsForSecondaryVMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ClusterDasHostRecommendation[] for the plain form, while the Task form below returns a
        /// reference.
        /// </summary>
        public ClusterDasHostRecommendation[] Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterDasHostRecommendation[])(this.results[0])); } }
    }

    public delegate void RecommendHostsForSecondaryVM_TaskCompletedEventHandler(object sender, RecommendHostsForSecondaryVM_TaskCompletedEventArgs e);

    public partial class RecommendHostsForSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RecommendHostsForSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void RecommendHostsForVmCompletedEventHandler(object sender, RecommendHostsForVmCompletedEventArgs e);

    public partial class RecommendHostsForVmCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RecommendHostsForVmCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ClusterHostRecommendation[], a different element type from the secondary-VM
        /// recommendation above.
        /// </summary>
        public ClusterHostRecommendation[] Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterHostRecommendation[])(this.results[0])); } }
    }

    /// <summary>
    /// ReconfigVM carries no result, but ReconfigVM_Task below does.
    /// </summary>
    public delegate void ReconfigVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigVM_TaskCompletedEventHandler(object sender, ReconfigVM_TaskCompletedEventArgs e);

    public partial class ReconfigVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ReconfigureAlarm, ReconfigureAutostart and ReconfigureCluster carry no typed result.
    /// ReconfigureCluster_Task below does.
    /// </summary>
    public delegate void ReconfigureAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureAutostartCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureClusterCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureCluster_TaskCompletedEventHandler(object sender, ReconfigureCluster_TaskCompletedEventArgs e);

    public partial class ReconfigureCluster_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureCluster_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ReconfigureComputeResource carries no result, but its Task form does.
    /// </summary>
    public delegate void ReconfigureComputeResourceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureComputeResource_TaskCompletedEventHandler(object sender, ReconfigureComputeResource_TaskCompletedEventArgs e);

    public partial class ReconfigureComputeResource_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureComputeResource_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ReconfigureHostForDAS carries no result, but its Task form does.
    /// </summary>
    public delegate void ReconfigureHostForDASCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureHostForDAS_TaskCompletedEventHandler(object sender, ReconfigureHostForDAS_TaskCompletedEventArgs e);

    public partial class ReconfigureHostForDAS_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconfigureHostForDAS_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ReconfigurePort through ReconnectHost carry no typed result. ReconnectHost_Task below does.
    /// </summary>
    public delegate void ReconfigurePortCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureServiceConsoleReservationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureSnmpAgentCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconfigureVirtualMachineReservationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconnectHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReconnectHost_TaskCompletedEventHandler(object sender, ReconnectHost_TaskCompletedEventArgs e);

    public partial class ReconnectHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ReconnectHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// Refresh through RelocateVM carry no typed result. That includes RegisterVM_Task, unlike
    /// RelocateVM_Task below.
    /// </summary>
    public delegate void RefreshCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshDatastoreStorageInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshDateTimeSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshFirewallCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshHealthStatusSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshNetworkSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshRecommendationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshServicesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshStorageInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RefreshStorageSystemCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RegisterExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RegisterVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RegisterVM_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ReloadCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RelocateVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RelocateVM_TaskCompletedEventHandler(object sender, RelocateVM_TaskCompletedEventArgs e);

    public partial class RelocateVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RelocateVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RemoveAlarm and RemoveAllSnapshots carry no result, but RemoveAllSnapshots_Task below does.
    /// </summary>
    public delegate void RemoveAlarmCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveAllSnapshotsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveAllSnapshots_TaskCompletedEventHandler(object sender, RemoveAllSnapshots_TaskCompletedEventArgs e);

    public partial class RemoveAllSnapshots_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveAllSnapshots_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RemoveAssignedLicense through RemoveSecondaryVM carry no typed result.
    /// </summary>
    public delegate void RemoveAssignedLicenseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveAuthorizationRoleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveCustomFieldDefCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveEntityPermissionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveInternetScsiSendTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveInternetScsiStaticTargetsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveLicenseCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveLicenseLabelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemovePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemovePortGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveSecondaryVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveSecondaryVM_TaskCompletedEventHandler(object sender, RemoveSecondaryVM_TaskCompletedEventArgs e);

    public partial class RemoveSecondaryVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveSecondaryVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RemoveSecondaryVM_Task returns one reference, while its plain form carries none.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RemoveServiceConsoleVirtualNic and RemoveSnapshot carry no result, but RemoveSnapshot_Task
    /// below does.
    /// </summary>
    public delegate void RemoveServiceConsoleVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveSnapshot_TaskCompletedEventHandler(object sender, RemoveSnapshot_TaskCompletedEventArgs e);

    public partial class RemoveSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RemoveSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RemoveUser through RenameSnapshot carry no typed result. Rename_Task below does.
    /// </summary>
    public delegate void RemoveUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RemoveVirtualSwitchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RenameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RenameCustomFieldDefCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RenameCustomizationSpecCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RenameDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RenameSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void Rename_TaskCompletedEventHandler(object sender, Rename_TaskCompletedEventArgs e);

    public partial class Rename_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Rename_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RescanAllHba through ResetGuestInformation carry no typed result.
    /// </summary>
    public delegate void RescanAllHbaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RescanHbaCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RescanVmfsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetEntityPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetFirmwareToFactoryDefaultsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetGuestInformationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetListViewCompletedEventHandler(object sender, ResetListViewCompletedEventArgs e);

    public partial class ResetListViewCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResetListViewCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ResetListView returns an array of references, while ResetListViewFromView just below
        /// carries no result.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void ResetListViewFromViewCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    /// <summary>
    /// ResetSystemHealthInfo and ResetVM carry no result, but ResetVM_Task below does.
    /// </summary>
    public delegate void ResetSystemHealthInfoCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ResetVM_TaskCompletedEventHandler(object sender, ResetVM_TaskCompletedEventArgs e);

    public partial class ResetVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ResetVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RestartService, RestartServiceConsoleVirtualNic and RestoreFirmwareConfiguration carry no
    /// typed result.
    /// </summary>
    public delegate void RestartServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RestartServiceConsoleVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RestoreFirmwareConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RetrieveAllPermissionsCompletedEventHandler(object sender, RetrieveAllPermissionsCompletedEventArgs e);

    public partial class RetrieveAllPermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveAllPermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RetrieveAllPermissions, RetrieveEntityPermissions and RetrieveRolePermissions all return
        /// Permission[].
        /// </summary>
        public Permission[] Result { get { this.RaiseExceptionIfNecessary(); return ((Permission[])(this.results[0])); } }
    }

    public delegate void RetrieveDasAdvancedRuntimeInfoCompletedEventHandler(object sender, RetrieveDasAdvancedRuntimeInfoCompletedEventArgs e);

    public partial class RetrieveDasAdvancedRuntimeInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveDasAdvancedRuntimeInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ClusterDasAdvancedRuntimeInfo is one object.
        /// </summary>
        public ClusterDasAdvancedRuntimeInfo Result { get { this.RaiseExceptionIfNecessary(); return ((ClusterDasAdvancedRuntimeInfo)(this.results[0])); } }
    }

    public delegate void RetrieveDiskPartitionInfoCompletedEventHandler(object sender, RetrieveDiskPartitionInfoCompletedEventArgs e);

    public partial class RetrieveDiskPartitionInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveDiskPartitionInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RetrieveDiskPartitionInfo returns an array, unlike the single HostDiskPartitionInfo of
        /// ComputeDiskPartitionInfo.
        /// </summary>
        public HostDiskPartitionInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDiskPartitionInfo[])(this.results[0])); } }
    }

    public delegate void RetrieveEntityPermissionsCompletedEventHandler(object sender, RetrieveEntityPermissionsCompletedEventArgs e);

    public partial class RetrieveEntityPermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveEntityPermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Permission[] Result { get { this.RaiseExceptionIfNecessary(); return ((Permission[])(this.results[0])); } }
    }

    public delegate void RetrieveEntityScheduledTaskCompletedEventHandler(object sender, RetrieveEntityScheduledTaskCompletedEventArgs e);

    public partial class RetrieveEntityScheduledTaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveEntityScheduledTaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// RetrieveEntityScheduledTask returns an array of references.
        /// </summary>
        public ManagedObjectReference[] Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference[])(this.results[0])); } }
    }

    public delegate void RetrieveProductComponentsCompletedEventHandler(object sender, RetrieveProductComponentsCompletedEventArgs e);

    public partial class RetrieveProductComponentsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveProductComponentsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ProductComponentInfo[], and a null element gives null.
        /// </summary>
        public ProductComponentInfo[] Result { get { this.RaiseExceptionIfNecessary(); return ((ProductComponentInfo[])(this.results[0])); } }
    }

    public delegate void RetrievePropertiesCompletedEventHandler(object sender, RetrievePropertiesCompletedEventArgs e);

    public partial class RetrievePropertiesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrievePropertiesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ObjectContent[], handed out as the same array these args hold.
        /// </summary>
        public ObjectContent[] Result { get { this.RaiseExceptionIfNecessary(); return ((ObjectContent[])(this.results[0])); } }
    }

    public delegate void RetrieveRolePermissionsCompletedEventHandler(object sender, RetrieveRolePermissionsCompletedEventArgs e);

    public partial class RetrieveRolePermissionsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveRolePermissionsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public Permission[] Result { get { this.RaiseExceptionIfNecessary(); return ((Permission[])(this.results[0])); } }
    }

    public delegate void RetrieveServiceContentCompletedEventHandler(object sender, RetrieveServiceContentCompletedEventArgs e);

    public partial class RetrieveServiceContentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveServiceContentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ServiceContent is one object, cast after the error and cancel checks.
        /// </summary>
        public ServiceContent Result { get { this.RaiseExceptionIfNecessary(); return ((ServiceContent)(this.results[0])); } }
    }

    public delegate void RetrieveUserGroupsCompletedEventHandler(object sender, RetrieveUserGroupsCompletedEventArgs e);

    public partial class RetrieveUserGroupsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RetrieveUserGroupsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// UserSearchResult[], and a null element gives null.
        /// </summary>
        public UserSearchResult[] Result { get { this.RaiseExceptionIfNecessary(); return ((UserSearchResult[])(this.results[0])); } }
    }

    /// <summary>
    /// RevertToCurrentSnapshot carries no result, but its Task form does.
    /// </summary>
    public delegate void RevertToCurrentSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RevertToCurrentSnapshot_TaskCompletedEventHandler(object sender, RevertToCurrentSnapshot_TaskCompletedEventArgs e);

    public partial class RevertToCurrentSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RevertToCurrentSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RevertToSnapshot carries no result, but its Task form does.
    /// </summary>
    public delegate void RevertToSnapshotCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RevertToSnapshot_TaskCompletedEventHandler(object sender, RevertToSnapshot_TaskCompletedEventArgs e);

    public partial class RevertToSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal RevertToSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// RewindCollector and RunScheduledTask carry no typed result.
    /// </summary>
    public delegate void RewindCollectorCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void RunScheduledTaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ScanHostPatchCompletedEventHandler(object sender, ScanHostPatchCompletedEventArgs e);

    public partial class ScanHostPatchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ScanHostPatchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ScanHostPatch returns HostPatchManagerStatus[], while its Task form below returns a
        /// reference.
        /// </summary>
        public HostPatchManagerStatus[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostPatchManagerStatus[])(this.results[0])); } }
    }

    public delegate void ScanHostPatch_TaskCompletedEventHandler(object sender, ScanHostPatch_TaskCompletedEventArgs e);

    public partial class ScanHostPatch_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ScanHostPatch_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void SearchDatastoreCompletedEventHandler(object sender, SearchDatastoreCompletedEventArgs e);

    public partial class SearchDatastoreCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchDatastoreCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// SearchDatastore returns one HostDatastoreBrowserSearchResults, while
        /// SearchDatastoreSubFolders below returns an array of them.
        /// </summary>
        public HostDatastoreBrowserSearchResults Result { get { this.RaiseExceptionIfNecessary(); return ((HostDatastoreBrowserSearchResults)(this.results[0])); } }
    }

    public delegate void SearchDatastoreSubFoldersCompletedEventHandler(object sender, SearchDatastoreSubFoldersCompletedEventArgs e);

    public partial class SearchDatastoreSubFoldersCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchDatastoreSubFoldersCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public HostDatastoreBrowserSearchResults[] Result { get { this.RaiseExceptionIfNecessary(); return ((HostDatastoreBrowserSearchResults[])(this.results[0])); } }
    }

    public delegate void SearchDatastoreSubFolders_TaskCompletedEventHandler(object sender, SearchDatastoreSubFolders_TaskCompletedEventArgs e);

    public partial class SearchDatastoreSubFolders_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchDatastoreSubFolders_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Both datastore search Task forms return a single reference, whatever the plain forms
        /// return.
        /// </summary>
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    public delegate void SearchDatastore_TaskCompletedEventHandler(object sender, SearchDatastore_TaskCompletedEventArgs e);

    public partial class SearchDatastore_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SearchDatastore_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// SelectActivePartition, SelectVnic and SendTestNotification carry no typed result.
    /// </summary>
    public delegate void SelectActivePartitionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SelectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SendTestNotificationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SessionIsActiveCompletedEventHandler(object sender, SessionIsActiveCompletedEventArgs e);

    public partial class SessionIsActiveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SessionIsActiveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// Unboxes a bool, so a null element throws NullReferenceException.
        /// </summary>
        public bool Result { get { this.RaiseExceptionIfNecessary(); return ((bool)(this.results[0])); } }
    }

    /// <summary>
    /// SetAlarmActionsEnabled through ShrinkVirtualDisk carry no typed result.
    /// ShrinkVirtualDisk_Task below does.
    /// </summary>
    public delegate void SetAlarmActionsEnabledCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetCollectorPageSizeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetDisplayTopologyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetEntityPermissionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetFieldCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetLicenseEditionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetLocaleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetMultipathLunPolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetPublicKeyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetScreenResolutionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetTaskDescriptionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetTaskStateCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SetVirtualDiskUuidCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ShrinkVirtualDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ShrinkVirtualDisk_TaskCompletedEventHandler(object sender, ShrinkVirtualDisk_TaskCompletedEventArgs e);

    public partial class ShrinkVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ShrinkVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// ShutdownGuest and ShutdownHost carry no result, but ShutdownHost_Task below does.
    /// </summary>
    public delegate void ShutdownGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ShutdownHostCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ShutdownHost_TaskCompletedEventHandler(object sender, ShutdownHost_TaskCompletedEventArgs e);

    public partial class ShutdownHost_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ShutdownHost_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// StandbyGuest through SuspendVM carry no typed result. That includes the recording and
    /// replaying Task forms.
    /// </summary>
    public delegate void StandbyGuestCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StartRecordingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StartRecording_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StartReplayingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StartReplaying_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StartServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StopRecordingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StopRecording_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StopReplayingCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StopReplaying_TaskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void StopServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SuspendVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void SuspendVM_TaskCompletedEventHandler(object sender, SuspendVM_TaskCompletedEventArgs e);

    public partial class SuspendVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal SuspendVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// TerminateFaultTolerantVM carries no result, but its Task form does.
    /// </summary>
    public delegate void TerminateFaultTolerantVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void TerminateFaultTolerantVM_TaskCompletedEventHandler(object sender, TerminateFaultTolerantVM_TaskCompletedEventArgs e);

    public partial class TerminateFaultTolerantVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal TerminateFaultTolerantVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// TerminateSession through UnregisterAndDestroy carry no typed result.
    /// UnregisterAndDestroy_Task below does.
    /// </summary>
    public delegate void TerminateSessionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnassignUserFromGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UninstallServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnmountToolsInstallerCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnregisterAndDestroyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnregisterAndDestroy_TaskCompletedEventHandler(object sender, UnregisterAndDestroy_TaskCompletedEventArgs e);

    public partial class UnregisterAndDestroy_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UnregisterAndDestroy_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// UnregisterExtension and UnregisterVM carry no typed result.
    /// </summary>
    public delegate void UnregisterExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UnregisterVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateAssignedLicenseCompletedEventHandler(object sender, UpdateAssignedLicenseCompletedEventArgs e);

    public partial class UpdateAssignedLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateAssignedLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// UpdateAssignedLicense and UpdateLicense both return LicenseManagerLicenseInfo, like
        /// AddLicense.
        /// </summary>
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    /// <summary>
    /// UpdateAuthorizationRole through UpdateIpmi carry no typed result.
    /// </summary>
    public delegate void UpdateAuthorizationRoleCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateBootDeviceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateChildResourceConfigurationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateConsoleIpRouteConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateDateTimeCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateDateTimeConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateDefaultPolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateDiskPartitionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateDnsConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateExtensionCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiAdvancedOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiAliasCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiDigestPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiIPPropertiesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateInternetScsiNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateIpConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateIpRouteConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateIpmiCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateLicenseCompletedEventHandler(object sender, UpdateLicenseCompletedEventArgs e);

    public partial class UpdateLicenseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateLicenseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public LicenseManagerLicenseInfo Result { get { this.RaiseExceptionIfNecessary(); return ((LicenseManagerLicenseInfo)(this.results[0])); } }
    }

    /// <summary>
    /// UpdateLicenseLabel and UpdateLocalSwapDatastore carry no typed result.
    /// </summary>
    public delegate void UpdateLicenseLabelCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateLocalSwapDatastoreCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateNetworkConfigCompletedEventHandler(object sender, UpdateNetworkConfigCompletedEventArgs e);

    public partial class UpdateNetworkConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpdateNetworkConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// UpdateNetworkConfig is the one Update operation in this run with a typed Result,
        /// HostNetworkConfigResult.
        /// </summary>
        public HostNetworkConfigResult Result { get { this.RaiseExceptionIfNecessary(); return ((HostNetworkConfigResult)(this.results[0])); } }
    }

    /// <summary>
    /// UpdateOptions through UpgradeTools carry no typed result. UpgradeTools_Task below does.
    /// </summary>
    public delegate void UpdateOptionsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdatePassthruConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdatePerfIntervalCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdatePhysicalNicLinkSpeedCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdatePortGroupCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateProgressCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateScsiLunDisplayNameCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateServiceConsoleVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateServiceMessageCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateServicePolicyCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateSoftwareInternetScsiEnabledCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateSystemResourcesCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateUserCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateVServiceConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateVirtualNicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpdateVirtualSwitchCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpgradeToolsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpgradeTools_TaskCompletedEventHandler(object sender, UpgradeTools_TaskCompletedEventArgs e);

    public partial class UpgradeTools_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeTools_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// UpgradeVM carries no result, but UpgradeVM_Task below does.
    /// </summary>
    public delegate void UpgradeVMCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpgradeVM_TaskCompletedEventHandler(object sender, UpgradeVM_TaskCompletedEventArgs e);

    public partial class UpgradeVM_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal UpgradeVM_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// UpgradeVmLayout and UpgradeVmfs carry no typed result.
    /// </summary>
    public delegate void UpgradeVmLayoutCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void UpgradeVmfsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ValidateHostCompletedEventHandler(object sender, ValidateHostCompletedEventArgs e);

    public partial class ValidateHostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateHostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// OvfValidateHostResult is one object.
        /// </summary>
        public OvfValidateHostResult Result { get { this.RaiseExceptionIfNecessary(); return ((OvfValidateHostResult)(this.results[0])); } }
    }

    public delegate void ValidateMigrationCompletedEventHandler(object sender, ValidateMigrationCompletedEventArgs e);

    public partial class ValidateMigrationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ValidateMigrationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// ValidateMigration returns Event[], the same type as QueryEvents.
        /// </summary>
        public Event[] Result { get { this.RaiseExceptionIfNecessary(); return ((Event[])(this.results[0])); } }
    }

    /// <summary>
    /// The two VirtualNicManager selection operations carry no typed result.
    /// </summary>
    public delegate void VirtualNicManagerDeselectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void VirtualNicManagerSelectVnicCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void WaitForUpdatesCompletedEventHandler(object sender, WaitForUpdatesCompletedEventArgs e);

    public partial class WaitForUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal WaitForUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// WaitForUpdates returns an UpdateSet, the same type CheckForUpdates gives.
        /// </summary>
        public UpdateSet Result { get { this.RaiseExceptionIfNecessary(); return ((UpdateSet)(this.results[0])); } }
    }

    public delegate void XmlToCustomizationSpecItemCompletedEventHandler(object sender, XmlToCustomizationSpecItemCompletedEventArgs e);

    public partial class XmlToCustomizationSpecItemCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal XmlToCustomizationSpecItemCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        /// <summary>
        /// XmlToCustomizationSpecItem is the reverse of CustomizationSpecItemToXml: it gives a
        /// CustomizationSpecItem where that one gives a string.
        /// </summary>
        public CustomizationSpecItem Result { get { this.RaiseExceptionIfNecessary(); return ((CustomizationSpecItem)(this.results[0])); } }
    }

    /// <summary>
    /// ZeroFillVirtualDisk carries no result, but its Task form below does.
    /// </summary>
    public delegate void ZeroFillVirtualDiskCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void ZeroFillVirtualDisk_TaskCompletedEventHandler(object sender, ZeroFillVirtualDisk_TaskCompletedEventArgs e);

    public partial class ZeroFillVirtualDisk_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ZeroFillVirtualDisk_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// setCustomValue and unregisterVService carry no typed result, while unregisterVService_Task
    /// below does.
    /// </summary>
    public delegate void setCustomValueCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void unregisterVServiceCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    public delegate void unregisterVService_TaskCompletedEventHandler(object sender, unregisterVService_TaskCompletedEventArgs e);

    public partial class unregisterVService_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal unregisterVService_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public ManagedObjectReference Result { get { this.RaiseExceptionIfNecessary(); return ((ManagedObjectReference)(this.results[0])); } }
    }

    /// <summary>
    /// updateNetworkIpConfig carries no typed result, so its handlers read only Error, Cancelled
    /// and UserState.
    /// </summary>
    public delegate void updateNetworkIpConfigCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
}
