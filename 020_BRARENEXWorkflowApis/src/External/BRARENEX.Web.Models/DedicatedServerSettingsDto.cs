namespace BRARENEX.Web.Models
{
    public partial class DedicatedServerSettingsDto
    {
    }
}
