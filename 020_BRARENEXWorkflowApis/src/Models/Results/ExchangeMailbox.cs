namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExchangeMailbox
    {
        public object OrgAddLimit { get; set; }
        public object NoQouteForMailbox { get; set; }
    }
}
