/*
 * A user's billing profile within an organization, with a name, an address and active and default
 * flags.
 */
namespace BRARENEX.Workflow.Apis.Models.BillingConfig
{
    public partial class BillingProfileDto
    {
        public int Id { get; set; }
        public int OrgId { get; set; }
        public int UserId { get; set; }
        public string ProfileName { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// A new profile starts active unless the caller sets false.
        /// </summary>
        public bool IsActive { get; set; } = true;
        public bool IsDefault { get; set; }
    }
}
