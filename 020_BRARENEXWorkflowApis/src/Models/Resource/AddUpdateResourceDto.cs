namespace BRARENEX.Workflow.Apis.Models.Resource
{
    /// <summary>
    /// A resource (add-on) sold with the panel's services, as it is added, changed and read.
    /// </summary>
    public partial class AddUpdateResourceDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
        /// <summary>The kind of resource ("Disk", "Ram", "IpAddress", ...).</summary>
        public string ResourceType { get; set; }
        /// <summary>The component the resource adds to ("VirtualMachine", "Website", ...).</summary>
        public string ComponentName { get; set; }
        public decimal Price { get; set; }
        public bool IsActive { get; set; } = true;
        public int OwnerId { get; set; }
    }
}
