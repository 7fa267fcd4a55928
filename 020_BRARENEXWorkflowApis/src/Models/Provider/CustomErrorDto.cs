using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// The page a website answers an HTTP error code with.
    /// </summary>
    public partial class CustomErrorDto
    {
        public int WebsiteId { get; set; }
        [Range(400, 599)]
        public int StatusCode { get; set; }
        [Required]
        public string Path { get; set; }
    }
}
