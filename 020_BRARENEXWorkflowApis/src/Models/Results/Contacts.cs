namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Contacts
    {
        public string RegistrantContactType { get; set; }
        public object TechnicalContact { get; set; }
        public object AdministrativeContact { get; set; }
        public object RegistrantContact { get; set; }
    }
}
