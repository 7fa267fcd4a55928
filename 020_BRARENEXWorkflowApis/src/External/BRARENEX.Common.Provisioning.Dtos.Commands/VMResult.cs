namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class VMResult
    {
        public object Id { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ProvisioningSubnet ProvisioningSubnet { get; set; }
        public object InternalIp { get; set; }
        public object CreationDate { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerRole ServerRole { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ServerData Server { get; set; }
        public object DisplayName { get; set; }
        public object IsLock { get; set; }
        public object PasswordExpiryDate { get; set; }
        public object Password { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.OsTemplateData OsTemplate { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.LimitsData Limits { get; set; }
        public object DataStores { get; set; }
        public object VirtualMachineId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.VirtualizationServer VirtualizationServer { get; set; }
        public object IsBound { get; set; }
        public object VirtualMachineMetaData { get; set; }
    }
}
