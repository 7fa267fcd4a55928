using System;

namespace BRARENEX.DAL.Models
{
    public partial class ValidationSummary
    {
        public string Task { get; set; }
        public string Description { get; set; }
        public object Result { get; set; }
        public object SubscriptionId { get; set; }
        public object OrganizationId { get; set; }
        public string Action { get; set; }
    }
}
