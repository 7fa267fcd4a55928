namespace BRARENEX.Workflow.Apis.Models.Permissions
{
    public partial class ConfigurationItemsResultDto
    {
    }
}
