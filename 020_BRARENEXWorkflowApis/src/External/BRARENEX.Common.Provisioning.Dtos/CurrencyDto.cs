namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencyDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Symbol { get; set; }
        /// <summary>What one unit of the panel's base currency is worth in this currency.</summary>
        public decimal ExchangeRate { get; set; }
        public bool IsFavourite { get; set; }
    }
}
