namespace BRARENEX.Workflow.Apis.Models
{
    public partial class VirtualMachine
    {
    }
}
