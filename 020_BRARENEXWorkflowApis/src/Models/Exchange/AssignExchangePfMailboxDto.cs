/*
 * A user id with a list of names. The list starts null.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class AssignExchangePfMailboxDto
    {
        public int UserId { get; set; }
        public System.Collections.Generic.List<string> PfMailboxNames { get; set; }
    }
}
