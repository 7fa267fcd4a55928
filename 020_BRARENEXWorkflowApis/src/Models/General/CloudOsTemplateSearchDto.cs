namespace BRARENEX.Workflow.Apis.Models.General
{
    public partial class CloudOsTemplateSearchDto
    {
    }
}
