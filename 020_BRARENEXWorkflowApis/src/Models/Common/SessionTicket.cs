namespace BRARENEX.Workflow.Apis.Models.Common
{
    public static partial class SessionTicket
    {
        public static BRARENEX.Workflow.Apis.Models.Results.Reseller Reseller { get; set; }
    }
}
