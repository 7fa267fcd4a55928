namespace BRARENEX.Workflow.Apis.Models.Resource
{
    /// <summary>
    /// An operating system family machines of a component are built on.
    /// </summary>
    public partial class BaseOsTypeDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }
        /// <summary>"Windows" or "Linux".</summary>
        public string OsFamily { get; set; }
        public string ComponentName { get; set; }
        public bool IsEnabled { get; set; } = true;
    }
}
