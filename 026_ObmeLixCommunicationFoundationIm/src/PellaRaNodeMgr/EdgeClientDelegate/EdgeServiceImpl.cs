namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EdgeServiceImplHttpSoap11EndpointBinding", Namespace="http://webservice.edge.pellara.ca.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseVSpherePolicy))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(patchInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(replicationDestination))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(virtualization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(jobScript))]
    public partial class EdgeServiceImpl : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback getDefaultUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback validateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAppInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPreferenceInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVersionInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback validateUserByUUIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInvalidHostOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvokeFullPellaRaSyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvokeIncPellaRaSyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback unRegisterBranchServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback enumBranchServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkPellaRaNodeManageStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsSrmProbeDoneOperationCompleted;
        
        private System.Threading.SendOrPostCallback SrmProbeNowOperationCompleted;
        
        private System.Threading.SendOrPostCallback SrmProbeNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback NodeDeleteProbeNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback InvokeGetSrmInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getServerListOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DSyncXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DSyncActiveLogXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBackupConfigurationXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback reportBackupConfigurationXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DSyncJobStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback promoteEmailToEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DEndSyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DStartSyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DSyncVMInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DSyncArchiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback D2DSyncVCMOperationCompleted;
        
        private System.Threading.SendOrPostCallback isManagedByEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback createWorkFlowOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBackupPoliciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBackupPolicyByWorkFlowIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBackupPolicyByWorkFlowStepIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBackupPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSourceGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getWorkFlowStepByWorkFlowIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getWorkFlowsOperationCompleted;
        
        private System.Threading.SendOrPostCallback removeWorkFlowOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateWorkFlowOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConnectPellaRaOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetServerTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback MarkPellaraManageStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPellaraManageStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGDBServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPellaraVersionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsPellaraBranchOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManagedEdgeServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback isLocalHostOperationCompleted;
        
        private System.Threading.SendOrPostCallback getASBUSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getD2DSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGlobalASBUSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGlobalD2DSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGlobalSRMSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getGlobalNodeDeleteSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveASBUSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveD2DSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveGlobalASBUSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveGlobalD2DSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveGlobalSRMSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveGlobalNodeDeleteSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodeGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodeESXGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback createNewNodeGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteNodeOnlyOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteNodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteNodeGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteNodeESXGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteNodeESXGroupAndNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAutoDiscoverySettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveAutoDiscoverySettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodeFromDBOperationCompleted;
        
        private System.Threading.SendOrPostCallback startDeployOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLicenseTextOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodeGroupDetailForModificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryRemoteNodeInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback registerNodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback markNodeAsManagedOperationCompleted;
        
        private System.Threading.SendOrPostCallback importNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback importVMsOperationCompleted;
        
        private System.Threading.SendOrPostCallback validateAdminAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodeDetailInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateNodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesByGDBIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesByGroupAndTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesESXByGroupAndTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeletedNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getUUIDforD2DLoginOperationCompleted;
        
        private System.Threading.SendOrPostCallback tryConnectD2DOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRestorableNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback isVSphereConnectedOperationCompleted;
        
        private System.Threading.SendOrPostCallback importVMNodesFromVSphereOperationCompleted;
        
        private System.Threading.SendOrPostCallback importVMNodesFromVSphere_CancelOperationCompleted;
        
        private System.Threading.SendOrPostCallback importVMNodesFromVSphere_WithOverwritingConfirmedOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVSphereProxyInfoByHostIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEULAStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback setEULAStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateNewNodeGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeployTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback setDeployTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteDeployTargetsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVMNodeESXSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveVMNodeESXSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getServersOperationCompleted;
        
        private System.Threading.SendOrPostCallback setNodesAsManagedOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelDiscoveryOperationCompleted;
        
        private System.Threading.SendOrPostCallback addADSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteADSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getADSourceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateADSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDiscoveryMonitorOperationCompleted;
        
        private System.Threading.SendOrPostCallback discoverNodeFromADOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDiscoveredNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback hideDiscoverdNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVMVirtualMachineListOperationCompleted;
        
        private System.Threading.SendOrPostCallback addEsxSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteEsxSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEsxSourceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateEsxSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelEsxDiscoveryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEsxNodeListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDiscoveredVMsOperationCompleted;
        
        private System.Threading.SendOrPostCallback hideDiscoverdVMsOperationCompleted;
        
        private System.Threading.SendOrPostCallback discoverNodeFromESXOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEsxDiscoveryMonitorOperationCompleted;
        
        private System.Threading.SendOrPostCallback getLogListOperationCompleted;
        
        private System.Threading.SendOrPostCallback addLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPreferenceConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDatabaseConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback setDatabaseConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback testSQLServerOperationCompleted;
        
        private System.Threading.SendOrPostCallback setDatabaseConfigurationWithSchemaCreationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEmailServerSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveEmailServerSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEmailTemplateSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveEmailTemplateSettingOperationCompleted;
        
        private System.Threading.SendOrPostCallback setPreferenceConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEdgeAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveEdgeAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback getDeployD2DSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveDeployD2DSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCmConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback setCmConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBackupPolicySummariesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getInfoOfHostWhoIsUsingPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback createPolicyEditSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback deletePolicyEditSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveBackupPolicyGeneralInfoIntoSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback createBackupPolicyFromEditSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBackupPolicyFromEditSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback loadBackupPolicyIntoEditSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback loadBackupPolicyGeneralInfoFromSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback deletePoliciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getParsedBackupPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback assignPolicyToNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback removePolicyFromNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback redeployPolicyToNodesOperationCompleted;
        
        private System.Threading.SendOrPostCallback redeployPolicyExOperationCompleted;
        
        private System.Threading.SendOrPostCallback doPolicyDeploymentNowOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesByPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesWithGroupInfoByPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesWhoIsUsingPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesWhoCanBeAssignedWithPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateD2DInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesWhoIsUsingPolicy4VMOperationCompleted;
        
        private System.Threading.SendOrPostCallback getNodesWhoCanBeAssignedWithPolicy4VMOperationCompleted;
        
        private System.Threading.SendOrPostCallback regEdgeToProxyOperationCompleted;
        
        private System.Threading.SendOrPostCallback createBackupPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateBackupPolicyOperationCompleted;
        
        private System.Threading.SendOrPostCallback EdgeD2DReSyncOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateRegInfoToD2DOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRegInfoFromD2DOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateRegInfoToProxyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUpdateSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUpdateSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback testDownloadServerConnnectionEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEdgeUpdateSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetEdgeUpdateSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPatchManagerStatusEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPatchInfoesEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback installPatchEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitAPMRequestEdgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SubmitAPMRequestD2DOperationCompleted;
        
        private System.Threading.SendOrPostCallback getComponentStatusListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getComponentInformationListOperationCompleted;
        
        private System.Threading.SendOrPostCallback addLicenseKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback unBindLicensesOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkLicenseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback isReportOkOperationCompleted;
        
        private System.Threading.SendOrPostCallback isCMOkOperationCompleted;
        
        private System.Threading.SendOrPostCallback isVCMOkOperationCompleted;
        
        private System.Threading.SendOrPostCallback isVSphereOkOperationCompleted;
        
        private System.Threading.SendOrPostCallback getVMNodesFromVSphereOperationCompleted;
        
        private System.Threading.SendOrPostCallback flashChangeToProtocolOperationCompleted;
        
        private System.Threading.SendOrPostCallback setVMApplicationStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getManagedVMbyProxyOperationCompleted;
        
        public EdgeServiceImpl(string url) {
            this.Url = url;
        }
        
        public event getDefaultUserCompletedEventHandler getDefaultUserCompleted;
        
        public event validateUserCompletedEventHandler validateUserCompleted;
        
        public event getAppInformationCompletedEventHandler getAppInformationCompleted;
        
        public event getPreferenceInformationCompletedEventHandler getPreferenceInformationCompleted;
    }
}
