/*
 * Asks for an organization's SharePoint web templates in one locale.
 */
namespace BRARENEX.DAL.Models
{
    public partial class SharePointGetWebTemplateDto
    {
        public int OrganizationId { get; set; }
        public string LocaleId { get; set; }
    }
}
