/*
 * Holds a required host header name and a port that starts at 80 unless the caller sets it.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class HostHeaderDto
    {
        [Required]
        public string HostHeaderName { get; set; }
        public int Port { get; set; } = 80;
    }
}
