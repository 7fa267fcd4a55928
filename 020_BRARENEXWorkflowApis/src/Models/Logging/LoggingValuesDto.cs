namespace BRARENEX.Workflow.Apis.Models.Logging
{
    public partial class LoggingValuesDto
    {
    }
}
