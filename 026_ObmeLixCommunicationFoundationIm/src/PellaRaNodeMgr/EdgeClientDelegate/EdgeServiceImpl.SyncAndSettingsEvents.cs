namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "EdgeServiceImplHttpSoap11EndpointBinding", Namespace = "http://webservice.edge.pellara.ca.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(virtualization))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseVSpherePolicy))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(patchInfo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(replicationDestination))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(jobScript))]
    public partial class EdgeServiceImpl : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public event getVersionInformationCompletedEventHandler getVersionInformationCompleted;
        public event validateUserByUUIDCompletedEventHandler validateUserByUUIDCompleted;
        public event GetInvalidHostCompletedEventHandler GetInvalidHostCompleted;
        public event InvokeFullPellaRaSyncCompletedEventHandler InvokeFullPellaRaSyncCompleted;
        public event InvokeIncPellaRaSyncCompletedEventHandler InvokeIncPellaRaSyncCompleted;
        public event unRegisterBranchServerCompletedEventHandler unRegisterBranchServerCompleted;
        public event enumBranchServerCompletedEventHandler enumBranchServerCompleted;
        public event checkPellaRaNodeManageStatusCompletedEventHandler checkPellaRaNodeManageStatusCompleted;
        public event IsSrmProbeDoneCompletedEventHandler IsSrmProbeDoneCompleted;
        public event SrmProbeNowCompletedEventHandler SrmProbeNowCompleted;
        public event SrmProbeNodesCompletedEventHandler SrmProbeNodesCompleted;
        public event NodeDeleteProbeNodesCompletedEventHandler NodeDeleteProbeNodesCompleted;
        public event InvokeGetSrmInfoCompletedEventHandler InvokeGetSrmInfoCompleted;
        public event getServerListCompletedEventHandler getServerListCompleted;
        public event D2DSyncXMLCompletedEventHandler D2DSyncXMLCompleted;
        public event D2DSyncActiveLogXMLCompletedEventHandler D2DSyncActiveLogXMLCompleted;
        public event getBackupConfigurationXMLCompletedEventHandler getBackupConfigurationXMLCompleted;
        public event reportBackupConfigurationXMLCompletedEventHandler reportBackupConfigurationXMLCompleted;
        public event D2DSyncJobStatusCompletedEventHandler D2DSyncJobStatusCompleted;
        public event promoteEmailToEdgeCompletedEventHandler promoteEmailToEdgeCompleted;
        public event D2DEndSyncCompletedEventHandler D2DEndSyncCompleted;
        public event D2DStartSyncCompletedEventHandler D2DStartSyncCompleted;
        public event D2DSyncVMInfoCompletedEventHandler D2DSyncVMInfoCompleted;
        public event D2DSyncArchiveCompletedEventHandler D2DSyncArchiveCompleted;
        public event D2DSyncVCMCompletedEventHandler D2DSyncVCMCompleted;
        public event isManagedByEdgeCompletedEventHandler isManagedByEdgeCompleted;
        public event createWorkFlowCompletedEventHandler createWorkFlowCompleted;
        public event getBackupPoliciesCompletedEventHandler getBackupPoliciesCompleted;
        public event getBackupPolicyByWorkFlowIdCompletedEventHandler getBackupPolicyByWorkFlowIdCompleted;
        public event getBackupPolicyByWorkFlowStepIdCompletedEventHandler getBackupPolicyByWorkFlowStepIdCompleted;
        public event getBackupPolicyCompletedEventHandler getBackupPolicyCompleted;
        public event getSourceGroupsCompletedEventHandler getSourceGroupsCompleted;
        public event getWorkFlowStepByWorkFlowIdCompletedEventHandler getWorkFlowStepByWorkFlowIdCompleted;
        public event getWorkFlowsCompletedEventHandler getWorkFlowsCompleted;
        public event removeWorkFlowCompletedEventHandler removeWorkFlowCompleted;
        public event updateWorkFlowCompletedEventHandler updateWorkFlowCompleted;
        public event ConnectPellaRaCompletedEventHandler ConnectPellaRaCompleted;
        public event GetServerTypeCompletedEventHandler GetServerTypeCompleted;
        public event MarkPellaraManageStatusCompletedEventHandler MarkPellaraManageStatusCompleted;
        public event GetPellaraManageStatusCompletedEventHandler GetPellaraManageStatusCompleted;
        public event getGDBServerCompletedEventHandler getGDBServerCompleted;
        public event getPellaraVersionInfoCompletedEventHandler getPellaraVersionInfoCompleted;
        public event IsPellaraBranchCompletedEventHandler IsPellaraBranchCompleted;
        public event GetManagedEdgeServerCompletedEventHandler GetManagedEdgeServerCompleted;
        public event isLocalHostCompletedEventHandler isLocalHostCompleted;
        public event getASBUSettingCompletedEventHandler getASBUSettingCompleted;
        public event getD2DSettingCompletedEventHandler getD2DSettingCompleted;
        public event getGlobalASBUSettingCompletedEventHandler getGlobalASBUSettingCompleted;
        public event getGlobalD2DSettingCompletedEventHandler getGlobalD2DSettingCompleted;
        public event getGlobalSRMSettingCompletedEventHandler getGlobalSRMSettingCompleted;
        public event getGlobalNodeDeleteSettingCompletedEventHandler getGlobalNodeDeleteSettingCompleted;
        public event saveASBUSettingCompletedEventHandler saveASBUSettingCompleted;
        public event saveD2DSettingCompletedEventHandler saveD2DSettingCompleted;
        public event saveGlobalASBUSettingCompletedEventHandler saveGlobalASBUSettingCompleted;
        public event saveGlobalD2DSettingCompletedEventHandler saveGlobalD2DSettingCompleted;
        public event saveGlobalSRMSettingCompletedEventHandler saveGlobalSRMSettingCompleted;
        public event saveGlobalNodeDeleteSettingCompletedEventHandler saveGlobalNodeDeleteSettingCompleted;
        public event getNodeGroupsCompletedEventHandler getNodeGroupsCompleted;
        public event getNodeESXGroupsCompletedEventHandler getNodeESXGroupsCompleted;
        public event getNodesByGroupCompletedEventHandler getNodesByGroupCompleted;
        public event createNewNodeGroupCompletedEventHandler createNewNodeGroupCompleted;
        public event deleteNodeOnlyCompletedEventHandler deleteNodeOnlyCompleted;
        public event deleteNodeCompletedEventHandler deleteNodeCompleted;
        public event deleteNodeGroupCompletedEventHandler deleteNodeGroupCompleted;
        public event deleteNodeESXGroupCompletedEventHandler deleteNodeESXGroupCompleted;
        public event deleteNodeESXGroupAndNodesCompletedEventHandler deleteNodeESXGroupAndNodesCompleted;
        public event getAutoDiscoverySettingsCompletedEventHandler getAutoDiscoverySettingsCompleted;
        public event saveAutoDiscoverySettingsCompletedEventHandler saveAutoDiscoverySettingsCompleted;
        public event getNodeFromDBCompletedEventHandler getNodeFromDBCompleted;
        public event startDeployCompletedEventHandler startDeployCompleted;
        public event getLicenseTextCompletedEventHandler getLicenseTextCompleted;
    }
}
