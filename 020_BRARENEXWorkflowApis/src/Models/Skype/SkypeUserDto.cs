/*
 * Describes a Skype user: SIP address, display name, organization and enabled flag. It also holds
 * the optional SIP domain, registrar pool and line URI, and a result code and message for the
 * user.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserDto
    {
        public int? SkypeSipDomainId { get; set; }
        public string SkypeSipDomainName { get; set; }
        /// <summary>
        /// Matches SkypeUserTypes numbers through ToInt: OnlyInOrgServer gives 1, MixedServersUser
        /// gives 2.
        /// </summary>
        public int UserType { get; set; }
        public int? SkypeRegistrarPoolId { get; set; }
        public string SkypeRegistrarPoolName { get; set; }
        public int ResultCode { get; set; }
        public string ResultMessage { get; set; }
        public int? LineUriId { get; set; }
        public string Extension { get; set; }
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string SipAddress { get; set; }
        public int OrganizationId { get; set; }
        public bool IsEnabled { get; set; }
    }
}
