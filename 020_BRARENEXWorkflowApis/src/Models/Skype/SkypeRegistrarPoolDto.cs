/*
 * Holds a Skype registrar pool's id and FQDN, with a user count that may be null.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeRegistrarPoolDto
    {
        public int Id { get; set; }
        public string Fqdn { get; set; }
        public int? SkypeUsersNumber { get; set; }
    }
}
