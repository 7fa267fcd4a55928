namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class RecurringDurationDto
    {
        public object InjectFrom(BRARENEX.Common.Provisioning.Dtos.RecurringDurationEntityDto arg0) { throw new System.NotImplementedException(); }
        public object RecurringDurationId { get; set; }
        public object DisplayName { get; set; }
        public object Duration { get; set; }
        public object IsEditable { get; set; }
        public object IsEnabled { get; set; }
    }
}
