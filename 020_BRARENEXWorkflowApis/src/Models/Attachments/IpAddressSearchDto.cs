/*
 * Search options for IP addresses, with a flag marking a call made by a user.
 */
namespace BRARENEX.Workflow.Apis.Models.Attachments
{
    public partial class IpAddressSearchDto
    {
        public bool IsUserCall { get; set; }
    }
}
