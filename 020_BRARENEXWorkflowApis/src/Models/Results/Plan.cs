namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Plan
    {
        public object DisplayName { get; set; }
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
    }
}
