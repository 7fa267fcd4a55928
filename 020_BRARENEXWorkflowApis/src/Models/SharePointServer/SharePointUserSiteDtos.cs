using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Shared;

namespace BRARENEX.Workflow.Apis.Models.SharePointServer
{
    /// <summary>A page of the caller's organization's web applications.</summary>
    public class SharePointUserWebApplicationListDto
    {
        public StatusDto Status { get; set; }
        public List<SPWebApplicationDto> SPWebApplication { get; set; } = new List<SPWebApplicationDto>();
        public int TotalItemsCount { get; set; }
    }

    /// <summary>Which page of web applications: Skip items, else page CurrentPage (from 1) of DisplayLength items.</summary>
    public class SharePointUserWebApplicationSearchDto
    {
        public int Skip { get; set; }
        public int CurrentPage { get; set; }
        public int DisplayLength { get; set; } = int.MaxValue;
    }

    /// <summary>Assigns the caller to a site (Assign true) or removes it.</summary>
    public class AssignSharePointWebApplicationDto
    {
        public int SiteId { get; set; }
        public bool Assign { get; set; }
    }
}
