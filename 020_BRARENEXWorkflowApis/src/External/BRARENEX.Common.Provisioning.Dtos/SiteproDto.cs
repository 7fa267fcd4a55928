namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class SiteproDto
    {
    }
}
