using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Shared
{
    /// <summary>
    /// Settings items to save.
    /// </summary>
    public class ConfigurationItemsInputDto
    {
        public List<ConfigurationItemDto> ConfigurationItems { get; set; } = new List<ConfigurationItemDto>();
    }

    /// <summary>
    /// One setting: which configuration it sets, its value, and the stored setting it replaces.
    /// </summary>
    public class ConfigurationItemDto
    {
        public int ConfigurationId { get; set; }
        public int? ConfigurationSettingId { get; set; }
        public string Value { get; set; }
    }
}
