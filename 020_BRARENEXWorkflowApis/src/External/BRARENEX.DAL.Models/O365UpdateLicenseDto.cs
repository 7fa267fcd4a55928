namespace BRARENEX.DAL.Models
{
    public partial class O365UpdateLicenseDto
    {
    }
}
