namespace BRARENEX.Workflow.Apis.Models.LogRotation
{
    public partial class LogRotationDto
    {
    }
}
