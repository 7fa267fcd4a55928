/*
 * Wraps SharePoint roles in a list that starts empty rather than null.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public class SharePointRoleListDto
    {
        public List<SharePointRoleDto> Roles { get; set; } = new List<SharePointRoleDto>();
    }
}
