/*
 * A mailbox name and a parent folder, both strings and null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class UpdateExchangePfMailboxDto
    {
        public string PfMailboxName { get; set; }
        public string PfParentFolder { get; set; }
    }
}
