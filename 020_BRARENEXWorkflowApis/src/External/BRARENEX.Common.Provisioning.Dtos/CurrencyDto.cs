namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencyDto
    {
        public bool IsFavourite { get; set; }
    }
}
