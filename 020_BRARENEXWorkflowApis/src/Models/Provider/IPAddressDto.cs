/*
 * Carries one IP address string, which data-annotation validation requires to be present.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class IPAddressDto
    {
        [Required]
        public string IpAddress { get; set; }
    }
}
