namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each event below is raised by the On...OperationCompleted handler of the matching
        /// ...Async method, once per call, and only if a handler is attached when the call
        /// finishes. With no handler attached, the call's result and any error are discarded. The
        /// handler is posted through the SendOrPostCallback given to InvokeAsync, so it runs on the
        /// synchronization context that was current when the call was started.
        /// </summary>
        public event CheckLicenseFeatureCompletedEventHandler CheckLicenseFeatureCompleted;
        /// <summary>
        /// Every async call of one operation on this instance raises the same event. The userState
        /// passed to the ...Async overload is the only way a handler can tell which call has
        /// finished.
        /// </summary>
        public event EnableFeatureCompletedEventHandler EnableFeatureCompleted;
        public event DisableFeatureCompletedEventHandler DisableFeatureCompleted;
        public event ConfigureLicenseSourceCompletedEventHandler ConfigureLicenseSourceCompleted;
        public event UpdateLicenseCompletedEventHandler UpdateLicenseCompleted;
        public event AddLicenseCompletedEventHandler AddLicenseCompleted;
        public event RemoveLicenseCompletedEventHandler RemoveLicenseCompleted;
        public event DecodeLicenseCompletedEventHandler DecodeLicenseCompleted;
        public event UpdateLicenseLabelCompletedEventHandler UpdateLicenseLabelCompleted;
        public event RemoveLicenseLabelCompletedEventHandler RemoveLicenseLabelCompleted;
        public event ReloadCompletedEventHandler ReloadCompleted;
        public event RenameCompletedEventHandler RenameCompleted;
        /// <summary>
        /// Rename and Rename_Task are separate SOAP operations with separate events, so a
        /// RenameCompleted handler never sees Rename_Task calls.
        /// </summary>
        public event Rename_TaskCompletedEventHandler Rename_TaskCompleted;
        public event DestroyCompletedEventHandler DestroyCompleted;
        /// <summary>
        /// Destroy and Destroy_Task are separate in the same way, and each reports only through its
        /// own event.
        /// </summary>
        public event Destroy_TaskCompletedEventHandler Destroy_TaskCompleted;
        public event updateNetworkIpConfigCompletedEventHandler updateNetworkIpConfigCompleted;
        public event DestroyNetworkCompletedEventHandler DestroyNetworkCompleted;
        public event ValidateHostCompletedEventHandler ValidateHostCompleted;
        public event ParseDescriptorCompletedEventHandler ParseDescriptorCompleted;
        public event CreateImportSpecCompletedEventHandler CreateImportSpecCompleted;
        public event CreateDescriptorCompletedEventHandler CreateDescriptorCompleted;
        public event QueryPerfProviderSummaryCompletedEventHandler QueryPerfProviderSummaryCompleted;
        public event QueryAvailablePerfMetricCompletedEventHandler QueryAvailablePerfMetricCompleted;
        public event QueryPerfCounterCompletedEventHandler QueryPerfCounterCompleted;
        public event QueryPerfCounterByLevelCompletedEventHandler QueryPerfCounterByLevelCompleted;
        public event QueryPerfCompletedEventHandler QueryPerfCompleted;
        public event QueryPerfCompositeCompletedEventHandler QueryPerfCompositeCompleted;
        public event CreatePerfIntervalCompletedEventHandler CreatePerfIntervalCompleted;
        public event RemovePerfIntervalCompletedEventHandler RemovePerfIntervalCompleted;
        public event UpdatePerfIntervalCompletedEventHandler UpdatePerfIntervalCompleted;
        public event UpdateConfigCompletedEventHandler UpdateConfigCompleted;
        public event MoveIntoResourcePoolCompletedEventHandler MoveIntoResourcePoolCompleted;
        public event UpdateChildResourceConfigurationCompletedEventHandler UpdateChildResourceConfigurationCompleted;
        public event CreateResourcePoolCompletedEventHandler CreateResourcePoolCompleted;
        public event DestroyChildrenCompletedEventHandler DestroyChildrenCompleted;
        public event CreateVServiceCompletedEventHandler CreateVServiceCompleted;
        public event FindAllByIpCompletedEventHandler FindAllByIpCompleted;
        public event CurrentTimeCompletedEventHandler CurrentTimeCompleted;
        public event RetrieveServiceContentCompletedEventHandler RetrieveServiceContentCompleted;
        public event ValidateMigrationCompletedEventHandler ValidateMigrationCompleted;
        public event QueryVMotionCompatibilityCompletedEventHandler QueryVMotionCompatibilityCompleted;
        public event RetrieveProductComponentsCompletedEventHandler RetrieveProductComponentsCompleted;
        public event UpdateServiceMessageCompletedEventHandler UpdateServiceMessageCompleted;
        public event LoginCompletedEventHandler LoginCompleted;
        public event LoginBySSPICompletedEventHandler LoginBySSPICompleted;
        public event LogoutCompletedEventHandler LogoutCompleted;
        public event AcquireLocalTicketCompletedEventHandler AcquireLocalTicketCompleted;
        public event TerminateSessionCompletedEventHandler TerminateSessionCompleted;
        public event SetLocaleCompletedEventHandler SetLocaleCompleted;
        public event ImpersonateUserCompletedEventHandler ImpersonateUserCompleted;
        public event SessionIsActiveCompletedEventHandler SessionIsActiveCompleted;
        public event AcquireCloneTicketCompletedEventHandler AcquireCloneTicketCompleted;
        public event CloneSessionCompletedEventHandler CloneSessionCompleted;
        public event CancelTaskCompletedEventHandler CancelTaskCompleted;
        public event UpdateProgressCompletedEventHandler UpdateProgressCompleted;
        public event SetTaskStateCompletedEventHandler SetTaskStateCompleted;
        public event SetTaskDescriptionCompletedEventHandler SetTaskDescriptionCompleted;
        public event ReadNextTasksCompletedEventHandler ReadNextTasksCompleted;
        public event ReadPreviousTasksCompletedEventHandler ReadPreviousTasksCompleted;
        public event CreateCollectorForTasksCompletedEventHandler CreateCollectorForTasksCompleted;
        public event CreateTaskCompletedEventHandler CreateTaskCompleted;
        public event RetrieveUserGroupsCompletedEventHandler RetrieveUserGroupsCompleted;
        public event CreateVirtualDiskCompletedEventHandler CreateVirtualDiskCompleted;
    }
}
