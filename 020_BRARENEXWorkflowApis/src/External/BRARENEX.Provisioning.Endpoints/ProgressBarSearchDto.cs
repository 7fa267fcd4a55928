namespace BRARENEX.Provisioning.Endpoints
{
    public partial class ProgressBarSearchDto
    {
    }
}
