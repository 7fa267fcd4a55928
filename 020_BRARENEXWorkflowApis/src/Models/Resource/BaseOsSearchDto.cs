namespace BRARENEX.Workflow.Apis.Models.Resource
{
    public partial class BaseOsSearchDto
    {
    }
}
