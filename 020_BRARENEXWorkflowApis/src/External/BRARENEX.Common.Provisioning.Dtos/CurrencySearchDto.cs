namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencySearchDto
    {
        public object IsFavourite { get; set; }
    }
}
