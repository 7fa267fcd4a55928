#pragma warning disable 1591

namespace Vim25Api {
    using System.Web.Services;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Field-like event: the class keeps one delegate field behind it. That field stays null
        /// until a handler is added with +=, and becomes null again once the last handler is
        /// removed with -=, so code raising the event must check for null or use the ?. operator
        /// before invoking it.
        /// </summary>
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted;
        
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted;
        
        public event RescanVmfsCompletedEventHandler RescanVmfsCompleted;
        
        public event AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted;
        
        public event ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted;
        
        public event UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted;
        
        public event UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted;
        
        public event RescanHbaCompletedEventHandler RescanHbaCompleted;
        
        public event RescanAllHbaCompletedEventHandler RescanAllHbaCompleted;
        
        public event UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted;
        
        public event UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted;
        
        public event UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted;
        
        public event UpdateInternetScsiDigestPropertiesCompletedEventHandler UpdateInternetScsiDigestPropertiesCompleted;
        
        public event UpdateInternetScsiAdvancedOptionsCompletedEventHandler UpdateInternetScsiAdvancedOptionsCompleted;
        
        public event UpdateInternetScsiIPPropertiesCompletedEventHandler UpdateInternetScsiIPPropertiesCompleted;
        
        public event UpdateInternetScsiNameCompletedEventHandler UpdateInternetScsiNameCompleted;
        
        public event UpdateInternetScsiAliasCompletedEventHandler UpdateInternetScsiAliasCompleted;
        
        public event AddInternetScsiSendTargetsCompletedEventHandler AddInternetScsiSendTargetsCompleted;
        
        public event RemoveInternetScsiSendTargetsCompletedEventHandler RemoveInternetScsiSendTargetsCompleted;
        
        public event AddInternetScsiStaticTargetsCompletedEventHandler AddInternetScsiStaticTargetsCompleted;
        
        public event RemoveInternetScsiStaticTargetsCompletedEventHandler RemoveInternetScsiStaticTargetsCompleted;
        
        public event EnableMultipathPathCompletedEventHandler EnableMultipathPathCompleted;
        
        public event DisableMultipathPathCompletedEventHandler DisableMultipathPathCompleted;
        
        public event SetMultipathLunPolicyCompletedEventHandler SetMultipathLunPolicyCompleted;
        
        public event QueryPathSelectionPolicyOptionsCompletedEventHandler QueryPathSelectionPolicyOptionsCompleted;
        
        public event QueryStorageArrayTypePolicyOptionsCompletedEventHandler QueryStorageArrayTypePolicyOptionsCompleted;
        
        public event UpdateScsiLunDisplayNameCompletedEventHandler UpdateScsiLunDisplayNameCompleted;
        
        public event RefreshStorageSystemCompletedEventHandler RefreshStorageSystemCompleted;
        
        public event UpdateIpConfigCompletedEventHandler UpdateIpConfigCompleted;
        
        /// <summary>
        /// Adding the same handler twice makes it run twice per raise, and each -= removes only the
        /// last matching occurrence.
        /// </summary>
        public event SelectVnicCompletedEventHandler SelectVnicCompleted;
        
        public event DeselectVnicCompletedEventHandler DeselectVnicCompleted;
        
        public event QueryCandidateVnicCompletedEventHandler QueryCandidateVnicCompleted;
        
        public event QuerySelectedVnicCompletedEventHandler QuerySelectedVnicCompleted;
        
        /// <summary>
        /// Sharing part of a name with the shorter SelectVnicCompleted declared above gives no link
        /// between the two events, so a handler must be added to this event directly to be called
        /// by it.
        /// </summary>
        public event VirtualNicManagerSelectVnicCompletedEventHandler VirtualNicManagerSelectVnicCompleted;
        
        public event VirtualNicManagerDeselectVnicCompletedEventHandler VirtualNicManagerDeselectVnicCompleted;
        
        public event QueryOptionsCompletedEventHandler QueryOptionsCompleted;
        
        public event UpdateOptionsCompletedEventHandler UpdateOptionsCompleted;
        
        /// <summary>
        /// Kept separate from the _Task variant on the next declaration: the two events have
        /// different delegate types, so a handler attached to one is not called for the other, and
        /// each must be subscribed to on its own.
        /// </summary>
        public event ComplianceManagerCheckComplianceCompletedEventHandler ComplianceManagerCheckComplianceCompleted;
        
        public event ComplianceManagerCheckCompliance_TaskCompletedEventHandler ComplianceManagerCheckCompliance_TaskCompleted;
        
        public event ComplianceManagerQueryComplianceStatusCompletedEventHandler ComplianceManagerQueryComplianceStatusCompleted;
        
        public event ComplianceManagerClearComplianceStatusCompletedEventHandler ComplianceManagerClearComplianceStatusCompleted;
        
        public event ComplianceManagerQueryExpressionMetadataCompletedEventHandler ComplianceManagerQueryExpressionMetadataCompleted;
        
        public event ProfileDestroyCompletedEventHandler ProfileDestroyCompleted;
        
        public event ProfileAssociateCompletedEventHandler ProfileAssociateCompleted;
        
        public event ProfileDissociateCompletedEventHandler ProfileDissociateCompleted;
        
        public event ProfileCheckComplianceCompletedEventHandler ProfileCheckComplianceCompleted;
        
        /// <summary>
        /// As with the compliance pair above, this _Task event and ProfileCheckComplianceCompleted
        /// are unrelated delegates as far as the language is concerned, so hearing from both takes
        /// two subscriptions.
        /// </summary>
        public event ProfileCheckCompliance_TaskCompletedEventHandler ProfileCheckCompliance_TaskCompleted;
        
        public event ProfileExportProfileCompletedEventHandler ProfileExportProfileCompleted;
        
        public event CreateProfileCompletedEventHandler CreateProfileCompleted;
        
        public event ProfileQueryPolicyMetadataCompletedEventHandler ProfileQueryPolicyMetadataCompleted;
        
        public event ProfileFindAssociatedProfileCompletedEventHandler ProfileFindAssociatedProfileCompleted;
        
        public event ClusterProfileUpdateCompletedEventHandler ClusterProfileUpdateCompleted;
        
        public event HostProfileUpdateReferenceHostCompletedEventHandler HostProfileUpdateReferenceHostCompleted;
        
        public event HostProfileUpdateCompletedEventHandler HostProfileUpdateCompleted;
        
        public event HostProfileExecuteCompletedEventHandler HostProfileExecuteCompleted;
        
        public event HostProfileApplyCompletedEventHandler HostProfileApplyCompleted;
        
        /// <summary>
        /// Like the other _Task pairs in this block, this event is independent of
        /// HostProfileApplyCompleted just above, and a handler attached to one is never invoked
        /// through the other.
        /// </summary>
        public event HostProfileApply_TaskCompletedEventHandler HostProfileApply_TaskCompleted;
        
        public event HostProfileQueryProfileMetadataCompletedEventHandler HostProfileQueryProfileMetadataCompleted;
        
        public event HostProfileCreateDefaultProfileCompletedEventHandler HostProfileCreateDefaultProfileCompleted;
        
        /// <summary>
        /// Code outside VimService can only add or remove handlers on this event and on the others
        /// here. Only code inside the class can invoke an event or replace its stored delegate.
        /// </summary>
        public event RemoveScheduledTaskCompletedEventHandler RemoveScheduledTaskCompleted;
        
        public event ReconfigureScheduledTaskCompletedEventHandler ReconfigureScheduledTaskCompleted;
        
        public event RunScheduledTaskCompletedEventHandler RunScheduledTaskCompleted;
        
        public event CreateScheduledTaskCompletedEventHandler CreateScheduledTaskCompleted;
        
        public event RetrieveEntityScheduledTaskCompletedEventHandler RetrieveEntityScheduledTaskCompleted;
        
        /// <summary>
        /// Several handlers can be attached to one event. When it is raised they run in the order
        /// they were added, on the thread that raises it, and an exception thrown by one stops the
        /// ones after it from running.
        /// </summary>
        public event OpenInventoryViewFolderCompletedEventHandler OpenInventoryViewFolderCompleted;
        
        public event CloseInventoryViewFolderCompletedEventHandler CloseInventoryViewFolderCompleted;
        
        public event ModifyListViewCompletedEventHandler ModifyListViewCompleted;
        
        public event ResetListViewCompletedEventHandler ResetListViewCompleted;
        
        public event ResetListViewFromViewCompletedEventHandler ResetListViewFromViewCompleted;
        
        public event DestroyViewCompletedEventHandler DestroyViewCompleted;
        
        /// <summary>
        /// Because VimService is partial, these events merge into one type with every other
        /// declaration of the class, and a name repeated across those declarations makes
        /// compilation fail.
        /// </summary>
        public event CreateInventoryViewCompletedEventHandler CreateInventoryViewCompleted;
    }
}

#pragma warning restore 1591
