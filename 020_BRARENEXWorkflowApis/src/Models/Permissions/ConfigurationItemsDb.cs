/*
 * A stored configuration item: a user's value for one configuration, with its row id.
 */
namespace BRARENEX.Workflow.Apis.Models.Permissions
{
    public partial class ConfigurationItemsDb
    {
        public string Value { get; set; }
        public int ConfigurationId { get; set; }
        public int Id { get; set; }
        public int UserId { get; set; }
    }
}
