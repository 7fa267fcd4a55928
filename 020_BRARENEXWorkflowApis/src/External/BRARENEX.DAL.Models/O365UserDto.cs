/*
 * Carries one Office 365 user: sign-in name and password, first and last name, kind, whether
 * active or default, its organization and license names.
 */
namespace BRARENEX.DAL.Models
{
    public partial class O365UserDto
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsDefaultUser { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsExchangeOnPrimise { get; set; }
        public string UserType { get; set; }
        public bool IsActive { get; set; }
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public System.Collections.Generic.List<string> Licenses { get; set; }
    }
}
