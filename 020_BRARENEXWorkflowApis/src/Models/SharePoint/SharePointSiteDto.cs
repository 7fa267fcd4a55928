namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    /// <summary>
    /// A SharePoint site of the panel and the user who owns it.
    /// </summary>
    public class SharePointSiteDto
    {
        public int SiteId { get; set; }
        public string Url { get; set; }
        public int OwnerId { get; set; }
    }

    /// <summary>
    /// A server a site runs on, and its type (ServerTypeNames).
    /// </summary>
    public class SiteServerDto
    {
        public int Id { get; set; }
        public int ServerTypeId { get; set; }
    }

    /// <summary>
    /// A setting (variable) of a server resource.
    /// </summary>
    public class ResourceAttributeDto
    {
        public string VariableName { get; set; }
        public string VariableValue { get; set; }
    }

    /// <summary>
    /// The organization (client) a user belongs to.
    /// </summary>
    public class UserOrganizationDto
    {
        public int ClientId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A SharePoint role a user may hold.
    /// </summary>
    public class SharePointRoleDto
    {
        public int RoleId { get; set; }
        public string Name { get; set; }
    }

    public static class SharePointUserNameExtensions
    {
        /// <summary>A user name with the sign-in domain: "ann" with "corp.example" gives "ann@corp.example"; a name with a domain is kept.</summary>
        public static string IdentifyUserNameDomain(this string userName, string domain)
        {
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(domain) || userName.Contains("@") || userName.Contains("\\"))
                return userName;
            return userName + "@" + domain;
        }
    }
}
