/*
 * Pairs an API user id with an AD user id that is nullable, so it can be left unset.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class InternalAduserByDisplayNameResult
    {
        public int ApiUserId { get; set; }
        public int? ADUserId { get; set; }
    }
}
