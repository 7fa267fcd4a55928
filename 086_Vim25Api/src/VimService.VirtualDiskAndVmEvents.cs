/*
 * Declares, on a partial SOAP client class, one public event per remote operation, named after
 * operations on virtual disks, snapshots, virtual machines and their guests. Each event is typed
 * by its own handler delegate, so the signature a subscriber must supply differs from event to
 * event. Nothing in these declarations raises an event. Each one only stores the handlers that
 * callers attach. Many operations appear twice, once plain and once with a _Task suffix, and the
 * two events of a pair are independent: attaching to one does not attach to the other.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// CreateVirtualDisk appears only in its _Task form here. Most operations that follow have
        /// both a plain and a _Task event, and a handler must be attached to each separately.
        /// </summary>
        public event CreateVirtualDisk_TaskCompletedEventHandler CreateVirtualDisk_TaskCompleted;
        
        /// <summary>
        /// As a field-like event, each holds its handlers in a compiler-generated delegate field.
        /// That field is null until the first handler is attached and returns to null when the last
        /// is removed, so any code that raises one has to check for null first.
        /// </summary>
        public event DeleteVirtualDiskCompletedEventHandler DeleteVirtualDiskCompleted;
        
        public event DeleteVirtualDisk_TaskCompletedEventHandler DeleteVirtualDisk_TaskCompleted;
        
        public event MoveVirtualDiskCompletedEventHandler MoveVirtualDiskCompleted;
        
        public event MoveVirtualDisk_TaskCompletedEventHandler MoveVirtualDisk_TaskCompleted;
        
        public event CopyVirtualDiskCompletedEventHandler CopyVirtualDiskCompleted;
        
        public event CopyVirtualDisk_TaskCompletedEventHandler CopyVirtualDisk_TaskCompleted;
        
        public event ExtendVirtualDiskCompletedEventHandler ExtendVirtualDiskCompleted;
        
        public event ExtendVirtualDisk_TaskCompletedEventHandler ExtendVirtualDisk_TaskCompleted;
        
        /// <summary>
        /// QueryVirtualDiskFragmentation has no _Task partner. Neither do the SetVirtualDiskUuid,
        /// QueryVirtualDiskUuid, QueryVirtualDiskGeometry and RefreshStorageInfo events further
        /// down.
        /// </summary>
        public event QueryVirtualDiskFragmentationCompletedEventHandler QueryVirtualDiskFragmentationCompleted;
        
        public event DefragmentVirtualDiskCompletedEventHandler DefragmentVirtualDiskCompleted;
        
        public event DefragmentVirtualDisk_TaskCompletedEventHandler DefragmentVirtualDisk_TaskCompleted;
        
        public event ShrinkVirtualDiskCompletedEventHandler ShrinkVirtualDiskCompleted;
        
        public event ShrinkVirtualDisk_TaskCompletedEventHandler ShrinkVirtualDisk_TaskCompleted;
        
        public event InflateVirtualDiskCompletedEventHandler InflateVirtualDiskCompleted;
        
        public event InflateVirtualDisk_TaskCompletedEventHandler InflateVirtualDisk_TaskCompleted;
        
        public event ZeroFillVirtualDiskCompletedEventHandler ZeroFillVirtualDiskCompleted;
        
        public event ZeroFillVirtualDisk_TaskCompletedEventHandler ZeroFillVirtualDisk_TaskCompleted;
        
        public event SetVirtualDiskUuidCompletedEventHandler SetVirtualDiskUuidCompleted;
        
        public event QueryVirtualDiskUuidCompletedEventHandler QueryVirtualDiskUuidCompleted;
        
        public event QueryVirtualDiskGeometryCompletedEventHandler QueryVirtualDiskGeometryCompleted;
        
        public event RefreshStorageInfoCompletedEventHandler RefreshStorageInfoCompleted;
        
        /// <summary>
        /// From CreateSnapshot through UpgradeVM, every operation again has both a plain and a
        /// _Task event.
        /// </summary>
        public event CreateSnapshotCompletedEventHandler CreateSnapshotCompleted;
        
        public event CreateSnapshot_TaskCompletedEventHandler CreateSnapshot_TaskCompleted;
        
        public event RevertToCurrentSnapshotCompletedEventHandler RevertToCurrentSnapshotCompleted;
        
        public event RevertToCurrentSnapshot_TaskCompletedEventHandler RevertToCurrentSnapshot_TaskCompleted;
        
        public event RemoveAllSnapshotsCompletedEventHandler RemoveAllSnapshotsCompleted;
        
        public event RemoveAllSnapshots_TaskCompletedEventHandler RemoveAllSnapshots_TaskCompleted;
        
        public event ReconfigVMCompletedEventHandler ReconfigVMCompleted;
        
        public event ReconfigVM_TaskCompletedEventHandler ReconfigVM_TaskCompleted;
        
        public event UpgradeVMCompletedEventHandler UpgradeVMCompleted;
        
        public event UpgradeVM_TaskCompletedEventHandler UpgradeVM_TaskCompleted;
        
        /// <summary>
        /// ExtractOvfEnvironment stands alone, while each power operation after it comes as a plain
        /// and _Task pair.
        /// </summary>
        public event ExtractOvfEnvironmentCompletedEventHandler ExtractOvfEnvironmentCompleted;
        
        public event PowerOnVMCompletedEventHandler PowerOnVMCompleted;
        
        public event PowerOnVM_TaskCompletedEventHandler PowerOnVM_TaskCompleted;
        
        public event PowerOffVMCompletedEventHandler PowerOffVMCompleted;
        
        public event PowerOffVM_TaskCompletedEventHandler PowerOffVM_TaskCompleted;
        
        public event SuspendVMCompletedEventHandler SuspendVMCompleted;
        
        public event SuspendVM_TaskCompletedEventHandler SuspendVM_TaskCompleted;
        
        public event ResetVMCompletedEventHandler ResetVMCompleted;
        
        public event ResetVM_TaskCompletedEventHandler ResetVM_TaskCompleted;
        
        /// <summary>
        /// ShutdownGuest, RebootGuest, StandbyGuest and AnswerVM each have a single event with no
        /// _Task variant.
        /// </summary>
        public event ShutdownGuestCompletedEventHandler ShutdownGuestCompleted;
        
        public event RebootGuestCompletedEventHandler RebootGuestCompleted;
        
        public event StandbyGuestCompletedEventHandler StandbyGuestCompleted;
        
        public event AnswerVMCompletedEventHandler AnswerVMCompleted;
        
        public event CustomizeVMCompletedEventHandler CustomizeVMCompleted;
        
        public event CustomizeVM_TaskCompletedEventHandler CustomizeVM_TaskCompleted;
        
        /// <summary>
        /// CheckCustomizationSpec has only a plain event, unlike CustomizeVM above it and the
        /// MigrateVM, RelocateVM and CloneVM pairs below.
        /// </summary>
        public event CheckCustomizationSpecCompletedEventHandler CheckCustomizationSpecCompleted;
        
        public event MigrateVMCompletedEventHandler MigrateVMCompleted;
        
        public event MigrateVM_TaskCompletedEventHandler MigrateVM_TaskCompleted;
        
        public event RelocateVMCompletedEventHandler RelocateVMCompleted;
        
        public event RelocateVM_TaskCompletedEventHandler RelocateVM_TaskCompleted;
        
        public event CloneVMCompletedEventHandler CloneVMCompleted;
        
        public event CloneVM_TaskCompletedEventHandler CloneVM_TaskCompleted;
        
        /// <summary>
        /// ExportVm is spelled with a lowercase "m", unlike the "VM" names around it, and
        /// subscribers must use that exact spelling. From here through UnmountToolsInstaller each
        /// operation has one event.
        /// </summary>
        public event ExportVmCompletedEventHandler ExportVmCompleted;
        
        public event MarkAsTemplateCompletedEventHandler MarkAsTemplateCompleted;
        
        public event MarkAsVirtualMachineCompletedEventHandler MarkAsVirtualMachineCompleted;
        
        public event UnregisterVMCompletedEventHandler UnregisterVMCompleted;
        
        public event ResetGuestInformationCompletedEventHandler ResetGuestInformationCompleted;
        
        public event MountToolsInstallerCompletedEventHandler MountToolsInstallerCompleted;
        
        public event UnmountToolsInstallerCompletedEventHandler UnmountToolsInstallerCompleted;
        
        /// <summary>
        /// UpgradeTools is paired with a _Task event. AcquireMksTicket, SetScreenResolution and
        /// DefragmentAllDisks after it are not.
        /// </summary>
        public event UpgradeToolsCompletedEventHandler UpgradeToolsCompleted;
        
        public event UpgradeTools_TaskCompletedEventHandler UpgradeTools_TaskCompleted;
        
        public event AcquireMksTicketCompletedEventHandler AcquireMksTicketCompleted;
        
        public event SetScreenResolutionCompletedEventHandler SetScreenResolutionCompleted;
        
        public event DefragmentAllDisksCompletedEventHandler DefragmentAllDisksCompleted;
        
        /// <summary>
        /// The CreateSecondaryVM, RecommendHostsForSecondaryVM and RemoveSecondaryVM operations
        /// each have both forms.
        /// </summary>
        public event CreateSecondaryVMCompletedEventHandler CreateSecondaryVMCompleted;
        
        public event CreateSecondaryVM_TaskCompletedEventHandler CreateSecondaryVM_TaskCompleted;
        
        public event RecommendHostsForSecondaryVMCompletedEventHandler RecommendHostsForSecondaryVMCompleted;
        
        public event RecommendHostsForSecondaryVM_TaskCompletedEventHandler RecommendHostsForSecondaryVM_TaskCompleted;
        
        public event RemoveSecondaryVMCompletedEventHandler RemoveSecondaryVMCompleted;
        
        /// <summary>
        /// The order in which events are declared has no effect on behavior, so a new event can be
        /// placed anywhere in the class body.
        /// </summary>
        public event RemoveSecondaryVM_TaskCompletedEventHandler RemoveSecondaryVM_TaskCompleted;
    }
}
