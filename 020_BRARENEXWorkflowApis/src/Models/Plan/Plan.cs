namespace BRARENEX.Workflow.Apis.Models.Plan
{
    /// <summary>
    /// A package (plan) a provider sells, with the options that decide how it may be sold.
    /// </summary>
    public class Plan
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public int OwnerId { get; set; }
        public bool IsManageCharges { get; set; }
        public bool IsAddNew { get; set; }
        public bool IsCopy { get; set; }
        public bool IsKit { get; set; }
        public bool IsCustomApplicationCredit { get; set; }
        public bool IsPrepaid { get; set; }
        public bool IsRoleOfAustraliaWaver { get; set; }
        public bool IsNonPreferredProvider { get; set; }
        public bool IsFixedRate { get; set; }
        public bool IsPackageManual { get; set; }
        public bool IsFreeFormCatalogue { get; set; }
        public int LineItemsCount { get; set; }
        /// <summary>Whether the asking user may edit it (set per request).</summary>
        public bool IsEditable { get; set; }
        /// <summary>Whether a sold item uses it (set per request).</summary>
        public bool UsedInList { get; set; }

        /// <summary>The plan as the given user sees it: editable only by its owner.</summary>
        public Plan ApplyUserPreset(int apiUserId)
        {
            IsEditable = IsEditable && (OwnerId == 0 || OwnerId == apiUserId);
            return this;
        }
    }
}
