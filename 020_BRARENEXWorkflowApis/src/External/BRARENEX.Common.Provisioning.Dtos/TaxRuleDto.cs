namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class TaxRuleDto
    {
        public object TaxRuleName { get; set; }
        public object Tax1Values { get; set; }
        public object Tax1Checked { get; set; }
        public object Tax2Values { get; set; }
        public object Tax2Checked { get; set; }
        public object ShowTax1OnInvoice { get; set; }
        public object TaxBalanceType { get; set; }
        public object EnableForDefaultItems { get; set; }
        public object TaxApplicability { get; set; }
        public object IsDefault { get; set; }
        public object ApiLoginId { get; set; }
    }
}
