namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class SnapShotControllerDto
    {
        public object SnapShots { get; set; }
    }
}
