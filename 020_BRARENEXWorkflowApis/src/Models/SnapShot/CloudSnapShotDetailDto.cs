namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class CloudSnapShotDetailDto
    {
        public string Name { get; set; }
        public string SnapShotName { get; set; }
    }
}
