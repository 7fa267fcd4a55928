/*
 * Carries a domain's LockStatus text and the EmailEPPCode switch.
 */
namespace BRARENEX.Workflow.Apis.Models.Common
{
    public partial class DomainLockStatusDto
    {
        public string LockStatus { get; set; }
        public bool EmailEPPCode { get; set; }
    }
}
