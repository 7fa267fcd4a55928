using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// A command a website runs on a schedule (cron syntax: "*/5 * * * *").
    /// </summary>
    public partial class CronJobDto
    {
        public int Id { get; set; }
        [Required]
        public string Schedule { get; set; }
        [Required]
        public string Command { get; set; }
        public bool Enabled { get; set; } = true;
    }
}
