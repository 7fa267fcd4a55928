namespace BRARENEX.Workflow.Apis.Models.ActiveDirectory
{
    /// <summary>
    /// A trusted Active Directory domain and how it is reached.
    /// </summary>
    public partial class ActiveDirectoryDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string DomainName { get; set; }
        /// <summary>The domain controller the panel connects to.</summary>
        public string HostName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
