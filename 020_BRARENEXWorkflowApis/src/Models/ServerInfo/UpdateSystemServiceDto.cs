/*
 * Names the system service to update; validation rejects a missing or empty name.
 */
namespace BRARENEX.Workflow.Apis.Models.ServerInfo
{
    public partial class UpdateSystemServiceDto
    {
        [System.ComponentModel.DataAnnotations.Required]
        public string ServiceName { get; set; }
    }
}
