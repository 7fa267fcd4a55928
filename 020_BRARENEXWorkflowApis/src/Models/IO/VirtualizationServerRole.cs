namespace BRARENEX.Workflow.Apis.Models.IO
{
    public static partial class VirtualizationServerRole
    {
        public static object VirtualMachine { get; set; }
    }
}
