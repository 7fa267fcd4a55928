using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// A website's own certificate (PEM) and its private key.
    /// </summary>
    public partial class DedicatedSslDto
    {
        [Required]
        public string Certificate { get; set; }
        public string PrivateKey { get; set; }
    }
}
