namespace BRARENEX.Workflow.Apis.Models.DomainTLDs
{
    /// <summary>
    /// What a TLD's domain costs for a number of years.
    /// </summary>
    public partial class DomainTLDPricesDto
    {
        public string TLDName { get; set; }
        public int Years { get; set; }
        public decimal RegistrationPrice { get; set; }
        public decimal RenewalPrice { get; set; }
    }
}
