namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OutlookAnywhereSettingsList
    {
        public int Count { get; set; }
    }
}
