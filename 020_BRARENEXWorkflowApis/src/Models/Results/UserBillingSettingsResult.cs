namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserBillingSettingsResult
    {
        public object Logo { get; set; }
    }
}
