namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ResourceTypes
    {
        public static object VirtualMachine { get; set; }
    }
}
