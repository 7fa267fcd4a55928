/*
 * Carries the new password for a virtual machine password change.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class ModifyVmPassword
    {
        public string NewPassword { get; set; }
    }
}
