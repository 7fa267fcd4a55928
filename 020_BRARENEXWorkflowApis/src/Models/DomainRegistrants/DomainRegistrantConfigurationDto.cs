using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.DomainRegistrants
{
    /// <summary>
    /// How the panel reaches a registrar (a new registrar when RegistrantId is 0).
    /// </summary>
    public partial class DomainRegistrantConfigurationDto
    {
        public int RegistrantId { get; set; }
        [Required]
        public string Name { get; set; }
        [Required]
        public string ApiUrl { get; set; }
        public string UserName { get; set; }
        public string ApiKey { get; set; }
    }
}
