/*
 * A website name, a node id and an application type, none of them checked.
 */
namespace BRARENEX.Workflow.Apis.Models.Emails
{
    public partial class MailForWebsiteCreationDto
    {
        public string WebsiteName { get; set; }
        public int NodeId { get; set; }
        public string ApplicationType { get; set; }
    }
}
