namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class StopWatchHelper
    {
        public StopWatchHelper(object info, int arg1) { }
        public StopWatchHelper(object info) { }
    }
}
