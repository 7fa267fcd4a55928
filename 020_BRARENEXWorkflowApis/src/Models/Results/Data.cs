namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Data
    {
        public object Items { get; set; }
    }
}
