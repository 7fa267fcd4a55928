namespace BRARENEX.Web.Models
{
    public partial class DedicatedServerSettingsDto
    {
        public int UserId { get; set; }
        public int ServerId { get; set; }
        /// <summary>Whether new sign-ups of others are kept off the customer's dedicated server.</summary>
        public bool DisAllowNewSignup { get; set; }
    }
}
