namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class HcServerType
    {
        public object VirtualMachine { get; set; }
        public object PhysicalVmHost { get; set; }
        public object MultiOsVmHost { get; set; }
    }
}
