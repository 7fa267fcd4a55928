namespace BRARENEX.Workflow.Apis.Models.General
{
    /// <summary>
    /// An image of a cloud provider (Amazon or Azure) machines are created from.
    /// </summary>
    public partial class CloudOsTemplateDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
        /// <summary>The provider's name of the image (an AMI id, an Azure image URN).</summary>
        public string ImageName { get; set; }
        public bool IsLinux { get; set; }
        public int DiskSizeGb { get; set; }
    }
}
