#pragma warning disable 1591

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class EdgeServiceImpl : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event getNodeGroupDetailForModificationCompletedEventHandler getNodeGroupDetailForModificationCompleted;

        /// <remarks/>
        public event queryRemoteNodeInfoCompletedEventHandler queryRemoteNodeInfoCompleted;

        /// <remarks/>
        public event registerNodeCompletedEventHandler registerNodeCompleted;

        /// <remarks/>
        public event markNodeAsManagedCompletedEventHandler markNodeAsManagedCompleted;

        /// <remarks/>
        public event importNodesCompletedEventHandler importNodesCompleted;

        /// <remarks/>
        public event importVMsCompletedEventHandler importVMsCompleted;

        /// <remarks/>
        public event validateAdminAccountCompletedEventHandler validateAdminAccountCompleted;

        /// <remarks/>
        public event getNodeDetailInformationCompletedEventHandler getNodeDetailInformationCompleted;

        /// <remarks/>
        public event updateNodeCompletedEventHandler updateNodeCompleted;

        /// <remarks/>
        public event getNodesByGDBIdCompletedEventHandler getNodesByGDBIdCompleted;

        /// <remarks/>
        public event getNodesByGroupAndTypeCompletedEventHandler getNodesByGroupAndTypeCompleted;

        /// <remarks/>
        public event getNodesESXByGroupAndTypeCompletedEventHandler getNodesESXByGroupAndTypeCompleted;

        /// <remarks/>
        public event getDeletedNodesCompletedEventHandler getDeletedNodesCompleted;

        /// <remarks/>
        public event getUUIDforD2DLoginCompletedEventHandler getUUIDforD2DLoginCompleted;

        /// <remarks/>
        public event tryConnectD2DCompletedEventHandler tryConnectD2DCompleted;

        /// <remarks/>
        public event getRestorableNodesCompletedEventHandler getRestorableNodesCompleted;

        /// <remarks/>
        public event isVSphereConnectedCompletedEventHandler isVSphereConnectedCompleted;

        /// <remarks/>
        public event importVMNodesFromVSphereCompletedEventHandler importVMNodesFromVSphereCompleted;

        /// <remarks/>
        public event importVMNodesFromVSphere_CancelCompletedEventHandler importVMNodesFromVSphere_CancelCompleted;

        /// <remarks/>
        public event importVMNodesFromVSphere_WithOverwritingConfirmedCompletedEventHandler importVMNodesFromVSphere_WithOverwritingConfirmedCompleted;

        /// <remarks/>
        public event getVSphereProxyInfoByHostIdCompletedEventHandler getVSphereProxyInfoByHostIdCompleted;

        /// <remarks/>
        public event getEULAStatusCompletedEventHandler getEULAStatusCompleted;

        /// <remarks/>
        public event setEULAStatusCompletedEventHandler setEULAStatusCompleted;

        /// <remarks/>
        public event updateNewNodeGroupCompletedEventHandler updateNewNodeGroupCompleted;

        /// <remarks/>
        public event getDeployTargetsCompletedEventHandler getDeployTargetsCompleted;

        /// <remarks/>
        public event setDeployTargetsCompletedEventHandler setDeployTargetsCompleted;

        /// <remarks/>
        public event deleteDeployTargetsCompletedEventHandler deleteDeployTargetsCompleted;

        /// <remarks/>
        public event getVMNodeESXSettingsCompletedEventHandler getVMNodeESXSettingsCompleted;

        /// <remarks/>
        public event saveVMNodeESXSettingsCompletedEventHandler saveVMNodeESXSettingsCompleted;

        /// <remarks/>
        public event getServersCompletedEventHandler getServersCompleted;

        /// <remarks/>
        public event setNodesAsManagedCompletedEventHandler setNodesAsManagedCompleted;

        /// <remarks/>
        public event cancelDiscoveryCompletedEventHandler cancelDiscoveryCompleted;

        /// <remarks/>
        public event addADSourceCompletedEventHandler addADSourceCompleted;

        /// <remarks/>
        public event deleteADSourceCompletedEventHandler deleteADSourceCompleted;

        /// <remarks/>
        public event getADSourceListCompletedEventHandler getADSourceListCompleted;

        /// <remarks/>
        public event updateADSourceCompletedEventHandler updateADSourceCompleted;

        /// <remarks/>
        public event getDiscoveryMonitorCompletedEventHandler getDiscoveryMonitorCompleted;

        /// <remarks/>
        public event discoverNodeFromADCompletedEventHandler discoverNodeFromADCompleted;

        /// <remarks/>
        public event getDiscoveredNodesCompletedEventHandler getDiscoveredNodesCompleted;

        /// <remarks/>
        public event hideDiscoverdNodesCompletedEventHandler hideDiscoverdNodesCompleted;

        /// <remarks/>
        public event getVMVirtualMachineListCompletedEventHandler getVMVirtualMachineListCompleted;

        /// <remarks/>
        public event addEsxSourceCompletedEventHandler addEsxSourceCompleted;

        /// <remarks/>
        public event deleteEsxSourceCompletedEventHandler deleteEsxSourceCompleted;

        /// <remarks/>
        public event getEsxSourceListCompletedEventHandler getEsxSourceListCompleted;

        /// <remarks/>
        public event updateEsxSourceCompletedEventHandler updateEsxSourceCompleted;

        /// <remarks/>
        public event cancelEsxDiscoveryCompletedEventHandler cancelEsxDiscoveryCompleted;

        /// <remarks/>
        public event getEsxNodeListCompletedEventHandler getEsxNodeListCompleted;

        /// <remarks/>
        public event getDiscoveredVMsCompletedEventHandler getDiscoveredVMsCompleted;

        /// <remarks/>
        public event hideDiscoverdVMsCompletedEventHandler hideDiscoverdVMsCompleted;

        /// <remarks/>
        public event discoverNodeFromESXCompletedEventHandler discoverNodeFromESXCompleted;

        /// <remarks/>
        public event getEsxDiscoveryMonitorCompletedEventHandler getEsxDiscoveryMonitorCompleted;

        /// <remarks/>
        public event getLogListCompletedEventHandler getLogListCompleted;

        /// <remarks/>
        public event addLogCompletedEventHandler addLogCompleted;

        /// <remarks/>
        public event getPreferenceConfigurationCompletedEventHandler getPreferenceConfigurationCompleted;

        /// <remarks/>
        public event getDatabaseConfigurationCompletedEventHandler getDatabaseConfigurationCompleted;

        /// <remarks/>
        public event setDatabaseConfigurationCompletedEventHandler setDatabaseConfigurationCompleted;

        /// <remarks/>
        public event testSQLServerCompletedEventHandler testSQLServerCompleted;

        /// <remarks/>
        public event setDatabaseConfigurationWithSchemaCreationCompletedEventHandler setDatabaseConfigurationWithSchemaCreationCompleted;

        /// <remarks/>
        public event getEmailServerSettingCompletedEventHandler getEmailServerSettingCompleted;

        /// <remarks/>
        public event saveEmailServerSettingCompletedEventHandler saveEmailServerSettingCompleted;

        /// <remarks/>
        public event getEmailTemplateSettingCompletedEventHandler getEmailTemplateSettingCompleted;

        /// <remarks/>
        public event saveEmailTemplateSettingCompletedEventHandler saveEmailTemplateSettingCompleted;

        /// <remarks/>
        public event setPreferenceConfigurationCompletedEventHandler setPreferenceConfigurationCompleted;

        /// <remarks/>
        public event getEdgeAccountCompletedEventHandler getEdgeAccountCompleted;

        /// <remarks/>
        public event saveEdgeAccountCompletedEventHandler saveEdgeAccountCompleted;

        /// <remarks/>
        public event getDeployD2DSettingsCompletedEventHandler getDeployD2DSettingsCompleted;

        /// <remarks/>
        public event saveDeployD2DSettingsCompletedEventHandler saveDeployD2DSettingsCompleted;

        /// <remarks/>
        public event getCmConfigurationCompletedEventHandler getCmConfigurationCompleted;

        /// <remarks/>
        public event setCmConfigurationCompletedEventHandler setCmConfigurationCompleted;

        /// <remarks/>
        public event getBackupPolicySummariesCompletedEventHandler getBackupPolicySummariesCompleted;

        /// <remarks/>
        public event getInfoOfHostWhoIsUsingPolicyCompletedEventHandler getInfoOfHostWhoIsUsingPolicyCompleted;

        /// <remarks/>
        public event createPolicyEditSessionCompletedEventHandler createPolicyEditSessionCompleted;
    }
}

#pragma warning restore 1591
