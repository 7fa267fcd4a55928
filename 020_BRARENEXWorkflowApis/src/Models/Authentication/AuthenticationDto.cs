using System.ComponentModel.DataAnnotations;

namespace BRARENEX.Workflow.Apis.Models.Authentication
{
    /// <summary>
    /// The credentials a token is asked for with.
    /// </summary>
    public class AuthenticationDto
    {
        [Required]
        public string UserName { get; set; }
        [Required]
        public string Password { get; set; }
    }
}
