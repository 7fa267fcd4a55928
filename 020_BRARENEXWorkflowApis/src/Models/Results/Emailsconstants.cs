namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Emailsconstants
    {
        public object PanelEmailsView { get; set; }
        public object ViewEmails { get; set; }
        public object DeleteAllEmails { get; set; }
    }
}
