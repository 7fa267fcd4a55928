using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class VirtualDirectoryDto
    {
        [Required]
        public string VirtualDirectoryName { get; set; }
        /// <summary>The folder it serves, under the site's root.</summary>
        public string Path { get; set; }
        public string ApplicationPoolName { get; set; }
    }
}
