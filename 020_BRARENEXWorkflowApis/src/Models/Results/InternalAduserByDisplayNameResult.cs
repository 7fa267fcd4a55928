namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class InternalAduserByDisplayNameResult
    {
        public object ApiUserId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.ADUserId ADUserId { get; set; }
    }
}
