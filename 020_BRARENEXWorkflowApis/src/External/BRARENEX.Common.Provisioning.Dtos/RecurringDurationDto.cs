namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class RecurringDurationDto
    {
        public int RecurringDurationId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
        /// <summary>The length of the period, in months.</summary>
        public int Duration { get; set; }
        public bool IsEditable { get; set; }
        public bool IsEnabled { get; set; }
        /// <summary>What the duration is for ("Plan", "Resource", ...).</summary>
        public string RecurringType { get; set; }
    }
}
