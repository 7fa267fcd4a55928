namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class CloudSnapShotDetailDto
    {
        public object Name { get; set; }
        public object SnapShotName { get; set; }
    }
}
