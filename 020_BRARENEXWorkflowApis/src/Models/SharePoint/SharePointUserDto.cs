namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointUserDto
    {
        public object OrganizationId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.UserName UserName { get; set; }
        public object CreatedBy { get; set; }
    }
}
