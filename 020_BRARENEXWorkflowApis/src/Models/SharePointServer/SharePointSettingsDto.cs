/*
 * Holds a SharePoint host name with a user name and password for it.
 */
namespace BRARENEX.Workflow.Apis.Models.SharePointServer
{
    public partial class SharePointSettingsDto
    {
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
