namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointRoleListDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.Roles Roles { get; set; }
    }
}
