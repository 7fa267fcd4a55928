/*
 * Carries a single list of ids, null until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class UpdateExchangeDLAdminDto
    {
        public System.Collections.Generic.List<int> IdList { get; set; }
    }
}
