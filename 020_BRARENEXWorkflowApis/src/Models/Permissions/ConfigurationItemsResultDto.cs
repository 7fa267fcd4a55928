namespace BRARENEX.Workflow.Apis.Models.Permissions
{
    /// <summary>
    /// A setting as it is shown: which configuration, its name, value and description.
    /// </summary>
    public class ConfigurationItemsResultDto
    {
        public int Id { get; set; }
        public int ConfigurationId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
