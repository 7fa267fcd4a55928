/*
 * Pairs a currency id with an API login id.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencyConfigDto
    {
        public int CurrencyId { get; set; }
        public int ApiLoginId { get; set; }
    }
}
