namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class ModifyVmPassword
    {
        public object NewPassword { get; set; }
    }
}
