/*
 * Searches one server's websites by name.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Website
{
    public partial class ImportWebsiteSearchDto
    {
        /// <summary>
        /// The Range attribute fails validation for 0 or any negative id, including a value that is
        /// simply omitted.
        /// </summary>
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
        public string WebsiteName { get; set; }
    }
}
