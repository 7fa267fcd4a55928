namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class UserBillingSettingsResult
    {
        public string Logo { get; set; }
    }
}
