/*
 * Describes a parked domain by its id and its name; validation requires the name.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class ParkedDomainDto
    {
        public int Id { get; set; }
        [Required]
        public string ParkedDomainName { get; set; }
    }
}
