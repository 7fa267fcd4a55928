namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class RegisteredDomainDetailsResult
    {
        public string DateExpires { get; set; }
    }
}
