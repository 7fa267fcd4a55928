/*
 * A recurring duration with an optional entity id, which stays null when it is not set.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class RecurringDurationEntityDto : RecurringDurationDto
    {
        public int? EntityId { get; set; }
    }
}
