using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.LogRotation
{
    /// <summary>
    /// How an owner's website logs are rotated: how often, how many are kept, and whether old ones
    /// are compressed.
    /// </summary>
    public partial class LogRotationDto
    {
        public string DisplayName { get; set; }
        /// <summary>"daily", "weekly" or "monthly".</summary>
        [Required]
        [RegularExpression("daily|weekly|monthly")]
        public string Frequency { get; set; }
        [Range(1, 365)]
        public int KeepFiles { get; set; } = 7;
        public bool Compress { get; set; }
    }
}
