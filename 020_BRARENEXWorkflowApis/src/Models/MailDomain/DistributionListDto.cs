/*
 * A distribution list: its display name and five entry slots.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class DistributionListDto
    {
        /// <summary>
        /// These are five fixed slots, not a list; an unused slot stays null.
        /// </summary>
        public string ListItem1 { get; set; }
        public string ListItem2 { get; set; }
        public string ListItem3 { get; set; }
        public string ListItem4 { get; set; }
        public string ListItem5 { get; set; }
        public string DisplayName { get; set; }
    }
}
