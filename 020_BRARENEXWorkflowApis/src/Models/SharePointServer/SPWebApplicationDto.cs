namespace BRARENEX.Workflow.Apis.Models.SharePointServer
{
    /// <summary>
    /// A web application of a SharePoint farm and the sites of it a user sees.
    /// </summary>
    public class SPWebApplicationDto
    {
        public int SharePointWebApplicationID { get; set; }
        public string SharePointWebApplicationName { get; set; }
        public string Url { get; set; }
        public System.Collections.Generic.List<BRARENEX.DAL.Entities.SharepointSitesDto> SharepointSites { get; set; } = new System.Collections.Generic.List<BRARENEX.DAL.Entities.SharepointSitesDto>();
    }
}
