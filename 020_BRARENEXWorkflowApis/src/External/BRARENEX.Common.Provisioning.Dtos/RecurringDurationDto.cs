namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class RecurringDurationDto
    {
        public int RecurringDurationId { get; set; }
        public string DisplayName { get; set; }
        public int Duration { get; set; }
        public bool IsEditable { get; set; }
        public bool IsEnabled { get; set; }
    }
}
