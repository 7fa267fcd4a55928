namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CloudOsTemplate
    {
        public object Id { get; set; }
    }
}
