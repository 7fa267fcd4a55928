using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Website
{
    /// <summary>
    /// A website the web server holds that the panel is to take over for an owner.
    /// </summary>
    public partial class ImportWebsiteDto
    {
        [Required]
        public string DisplayName { get; set; }
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
    }
}
