/*
 * Holds the virtual machine resource type id, settable and shared process-wide.
 */
namespace BRARENEX.Workflow.Apis.Mappers
{
    public static partial class ResourceTypes
    {
        public static int VirtualMachine { get; set; }
    }
}
