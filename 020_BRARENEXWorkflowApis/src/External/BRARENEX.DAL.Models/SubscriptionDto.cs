/*
 * Models a cloud subscription record whose nested settings and validation list start out non-null,
 * so readers need no null check unless a caller assigns null.
 */
using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Office365;

namespace BRARENEX.DAL.Models
{
    /// <summary>
    /// A cloud subscription an organization deploys to: where (region, resource group), with what
    /// credentials, and how it validated.
    /// </summary>
    public class SubscriptionDto
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Vendor { get; set; }
        public string SubscriptionId { get; set; }
        public string TenantId { get; set; }
        public string AppClientId { get; set; }
        public string AppClientSecret { get; set; }
        public string ResourceGroup { get; set; }
        public string Region { get; set; }
        public string Provisioner { get; set; }
        public string SubscriptionNotes { get; set; }
        /// <summary>
        /// Starts as a new Office365ServerRole rather than null.
        /// </summary>
        public Office365ServerRole CspSettings { get; set; } = new Office365ServerRole();
        /// <summary>
        /// Starts empty; each entry is one ValidationSummary whose SubscriptionId and
        /// OrganizationId point back to a subscription.
        /// </summary>
        public List<ValidationSummary> SubscriptionValidations { get; set; } = new List<ValidationSummary>();
        public bool IsActive { get; set; }
    }
}
