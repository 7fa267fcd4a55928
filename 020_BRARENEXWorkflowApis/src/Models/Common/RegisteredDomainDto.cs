namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class RegisteredDomainDto
    {
        public string RegContactType { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Contacts Contacts { get; set; }
        public object TechContact { get; set; }
        public object AdminContact { get; set; }
        public object RegContact { get; set; }
    }
}
