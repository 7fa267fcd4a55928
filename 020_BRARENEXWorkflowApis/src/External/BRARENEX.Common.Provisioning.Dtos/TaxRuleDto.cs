/*
 * A tax rule: its name, two tax values each with a checked flag, flags for the invoice and for
 * default use, and integer-coded balance type and applicability.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class TaxRuleDto
    {
        public string TaxRuleName { get; set; }
        public decimal Tax1Values { get; set; }
        public bool Tax1Checked { get; set; }
        public decimal Tax2Values { get; set; }
        public bool Tax2Checked { get; set; }
        public bool ShowTax1OnInvoice { get; set; }
        public int TaxBalanceType { get; set; }
        public bool EnableForDefaultItems { get; set; }
        public int TaxApplicability { get; set; }
        public bool IsDefault { get; set; }
        public int ApiLoginId { get; set; }
    }
}
