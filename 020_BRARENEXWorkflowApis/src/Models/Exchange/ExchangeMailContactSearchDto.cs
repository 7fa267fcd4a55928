/*
 * An organization id plus AccessiblePlaces, a list of ints that is null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangeMailContactSearchDto
    {
        public int OrganizationId { get; set; }
        public System.Collections.Generic.List<int> AccessiblePlaces { get; set; }
    }
}
