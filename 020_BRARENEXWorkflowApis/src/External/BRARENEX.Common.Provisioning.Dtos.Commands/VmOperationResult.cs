namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public partial class VmOperationResult
    {
    }
}
