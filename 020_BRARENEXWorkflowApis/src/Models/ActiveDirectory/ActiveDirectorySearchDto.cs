/*
 * Holds the display name used by a search over Active Directory domains.
 */
namespace BRARENEX.Workflow.Apis.Models.ActiveDirectory
{
    public partial class ActiveDirectorySearchDto
    {
        public string DisplayName { get; set; }
    }
}
