/*
 * An Office 365 offer: its id, name and region.
 */
namespace BRARENEX.Workflow.Apis.Models.Office365
{
    public partial class Office365OffersDto
    {
        public string OfferId { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
    }
}
