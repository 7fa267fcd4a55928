namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public partial class EmailContentSearchDto
    {
        public string DomainQ { get; set; }
        public string Url { get; set; }
        public object Status { get; set; }
        public object PackageName { get; set; }
        public string WebAdminEp { get; set; }
        public string WebMailEp { get; set; }
        public object AplicationPoolType { get; set; }
    }
}
