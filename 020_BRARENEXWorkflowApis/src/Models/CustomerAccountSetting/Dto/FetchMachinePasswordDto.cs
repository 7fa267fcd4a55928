/*
 * Holds a machine's newGuestPassword as a single text value.
 */
namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class FetchMachinePasswordDto
    {
        public string newGuestPassword { get; set; }
    }
}
