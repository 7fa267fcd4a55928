using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.ActiveDirectory
{
    /// <summary>
    /// Organizations to link to a trusted domain (IsAssociated) or to unlink from it.
    /// </summary>
    public partial class ActiveDirectoryTrustOrganizationListDto
    {
        public List<ActiveDirectoryTrustOrganizationDto> Organizations { get; set; } = new List<ActiveDirectoryTrustOrganizationDto>();
    }

    public class ActiveDirectoryTrustOrganizationDto
    {
        public int OrganizationId { get; set; }
        public bool IsAssociated { get; set; }
    }
}
