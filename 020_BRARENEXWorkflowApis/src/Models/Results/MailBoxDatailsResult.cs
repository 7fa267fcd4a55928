namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MailBoxDatailsResult
    {
        public BRARENEX.Workflow.Apis.Models.Results.ResultData Result { get; set; }
    }
}
