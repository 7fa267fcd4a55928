/*
 * Wraps a list of snapshot details, which stays null until it is assigned.
 */
namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class SnapShotControllerDto
    {
        public System.Collections.Generic.List<CloudSnapShotDetailDto> SnapShots { get; set; }
    }
}
