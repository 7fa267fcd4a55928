namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencyDto
    {
        public object IsFavourite { get; set; }
    }
}
