/*
 * Describes one stored snapshot: its id, two names, the virtual machine it belongs to by id, and
 * its creation time.
 */
namespace BRARENEX.Workflow.Apis.Models.SnapShot
{
    public partial class CloudSnapShotDetailDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SnapShotName { get; set; }
        public int VirtualMachineId { get; set; }
        /// <summary>
        /// Not nullable, so it reads DateTime.MinValue when left unset.
        /// </summary>
        public System.DateTime CreatedOn { get; set; }
    }
}
