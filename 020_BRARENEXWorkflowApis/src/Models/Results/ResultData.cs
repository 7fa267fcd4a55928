namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ResultData
    {
        public BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto FirstOrDefault(object arg0) { throw new System.NotImplementedException(); }
        public BRARENEX.Workflow.Apis.Models.MailDomain.MailBoxDetailSelectDto FirstOrDefault() { throw new System.NotImplementedException(); }
        public object ClientId { get; set; }
    }
}
