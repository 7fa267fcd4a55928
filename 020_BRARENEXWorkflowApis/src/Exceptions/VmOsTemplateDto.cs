using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Exceptions
{
    /// <summary>
    /// An operating system template virtual machines are created from.
    /// </summary>
    public partial class VmOsTemplateDto
    {
        public int Id { get; set; }
        [Required]
        public string DisplayName { get; set; }
        /// <summary>The template's name on the virtualization servers.</summary>
        public string SystemName { get; set; }
        /// <summary>"windows" or "linux".</summary>
        public string OsType { get; set; }
        public string Version { get; set; }
        public string Bit { get; set; }
    }
}
