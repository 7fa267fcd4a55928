namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public partial class DatabaseUserSearchDto
    {
    }
}
