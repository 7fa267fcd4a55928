namespace BRARENEX.Workflow.Apis.Models.Permissions
{
    public partial class ConfigurationItemsDb
    {
        public object Value { get; set; }
        public object ConfigurationId { get; set; }
        public object Id { get; set; }
        public object UserId { get; set; }
    }
}
