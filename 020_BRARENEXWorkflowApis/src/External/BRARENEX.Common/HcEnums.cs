namespace BRARENEX.Common
{
    public static partial class HcEnums
    {
        public static BRARENEX.Workflow.Apis.Models.Results.HcOperationStatus HcOperationStatus { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.HcServerType HcServerType { get; set; }
        public static object ServerTypeId { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.HcProviderType HcProviderType { get; set; }
        public static BRARENEX.Workflow.Apis.Models.Results.HcRsServerOperation HcRsServerOperation { get; set; }
    }
}
