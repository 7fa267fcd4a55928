/*
 * Search filters for hosted content: a domain query, a URL, a status, a package name, two endpoint
 * strings and an application pool type. All are free-form text and null when not given.
 */
namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public partial class EmailContentSearchDto
    {
        public string DomainQ { get; set; }
        public string Url { get; set; }
        public string Status { get; set; }
        public string PackageName { get; set; }
        public string WebAdminEp { get; set; }
        public string WebMailEp { get; set; }
        public string AplicationPoolType { get; set; }
    }
}
