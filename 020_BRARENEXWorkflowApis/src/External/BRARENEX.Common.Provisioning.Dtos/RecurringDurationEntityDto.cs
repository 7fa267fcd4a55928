namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class RecurringDurationEntityDto
    {
    }
}
