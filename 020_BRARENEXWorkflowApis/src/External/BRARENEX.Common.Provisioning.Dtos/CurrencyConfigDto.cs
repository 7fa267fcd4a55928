namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencyConfigDto
    {
        public object CurrencyId { get; set; }
        public object ApiLoginId { get; set; }
    }
}
