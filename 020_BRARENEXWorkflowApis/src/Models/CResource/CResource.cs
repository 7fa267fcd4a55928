namespace BRARENEX.Workflow.Apis.Models.CResource
{
    public partial class CResource
    {
    }
}
