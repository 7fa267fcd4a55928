/*
 * Describes one organizational unit by its full distinguished name and also by its plain name.
 */
namespace BRARENEX.Workflow.Apis.Models.ActiveDirectory
{
    public partial class OrganizationalUnitDto
    {
        /// <summary>The unit's distinguished name ("OU=Sales,DC=example,DC=com").</summary>
        public string DistinguishedName { get; set; }
        public string Name { get; set; }
    }
}
