using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// An application pool of a website's server and how it runs.
    /// </summary>
    public partial class ApplicationPoolDto
    {
        [Required]
        public string ApplicationPoolName { get; set; }
        public string RuntimeVersion { get; set; }
        /// <summary>"Integrated" or "Classic".</summary>
        public string PipelineMode { get; set; }
        public bool Enable32Bit { get; set; }
        public string State { get; set; }
        public System.DateTime? LastRecycled { get; set; }
    }
}
