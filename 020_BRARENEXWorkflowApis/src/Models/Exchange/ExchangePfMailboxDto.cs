/*
 * A mailbox name, a parent folder, a user id and a permission level, the level kept as free text.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class ExchangePfMailboxDto
    {
        public string PfMailboxName { get; set; }
        public string PfParentFolder { get; set; }
        public int UserId { get; set; }
        public string PermissionLevel { get; set; }
    }
}
