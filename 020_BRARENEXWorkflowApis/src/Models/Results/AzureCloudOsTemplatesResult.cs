namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AzureCloudOsTemplatesResult
    {
        public object CloudOsTemplates { get; set; }
        public int TotalRecords { get; set; }
    }
}
