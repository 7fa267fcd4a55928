using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// A shared certificate (the server's, under one of its host names) a website is served with.
    /// </summary>
    public partial class SslDto
    {
        public int Id { get; set; }
        [Required]
        public string HostName { get; set; }
    }
}
