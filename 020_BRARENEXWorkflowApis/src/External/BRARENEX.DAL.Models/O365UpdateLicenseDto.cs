/*
 * Carries the license names of an Office 365 license update.
 */
namespace BRARENEX.DAL.Models
{
    public partial class O365UpdateLicenseDto
    {
        public System.Collections.Generic.List<string> Licenses { get; set; }
    }
}
