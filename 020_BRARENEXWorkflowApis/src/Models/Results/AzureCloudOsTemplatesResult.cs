namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AzureCloudOsTemplatesResult
    {
        public object CloudOsTemplates { get; set; }
        public object TotalRecords { get; set; }
    }
}
