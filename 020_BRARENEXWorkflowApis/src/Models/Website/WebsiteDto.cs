using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Website
{
    /// <summary>
    /// A website of a customer on a web server, with the settings it is made with.
    /// </summary>
    public partial class WebsiteDto
    {
        public int Id { get; set; }
        [Required]
        public string WebsiteName { get; set; }
        [Range(1, int.MaxValue)]
        public int ServerId { get; set; }
        public int OwnerId { get; set; }
        public string DocumentRoot { get; set; }
        /// <summary>e.g. "php", "aspnet", "static".</summary>
        public string ApplicationFramework { get; set; }
        public string IpAddress { get; set; }
        /// <summary>"Started" or "Stopped".</summary>
        public string Status { get; set; }
        public bool StatsEnabled { get; set; }
        /// <summary>The system user the site's files belong to.</summary>
        public string SystemUserName { get; set; }
    }
}
