/*
 * Records one validation task of a subscription: its description, result, action, subscription and
 * organization.
 */
using System;

namespace BRARENEX.DAL.Models
{
    public partial class ValidationSummary
    {
        public string Task { get; set; }
        public string Description { get; set; }
        public string Result { get; set; }
        public int SubscriptionId { get; set; }
        public int OrganizationId { get; set; }
        public string Action { get; set; }
    }
}
