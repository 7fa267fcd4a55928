/*
 * Adds a country name filter to the country search.
 */
namespace BRARENEX.Provisioning.Endpoints
{
    public partial class CountrySearchDto
    {
        public string Name { get; set; }
    }
}
