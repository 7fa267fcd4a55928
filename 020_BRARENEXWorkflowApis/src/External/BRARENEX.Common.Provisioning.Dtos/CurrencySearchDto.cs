/*
 * Carries an IsFavourite search flag, which defaults to false.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public partial class CurrencySearchDto
    {
        public bool IsFavourite { get; set; }
    }
}
