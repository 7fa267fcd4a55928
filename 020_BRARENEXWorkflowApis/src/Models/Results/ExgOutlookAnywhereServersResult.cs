namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExgOutlookAnywhereServersResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.OutlookAnywhereSettingsList OutlookAnywhereSettingsList { get; set; }
    }
}
