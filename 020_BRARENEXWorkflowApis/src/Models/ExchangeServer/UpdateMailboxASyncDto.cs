/*
 * Holds the name of the ActiveSync mailbox policy to assign.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdateMailboxASyncDto
    {
        public string ActiveSyncMailboxPolicy { get; set; }
    }
}
