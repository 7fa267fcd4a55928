namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class FetchCloudMachinePasswordDto
    {
    }
}
