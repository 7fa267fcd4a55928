namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Resource
    {
        public object ResourceGuid { get; set; }
    }
}
