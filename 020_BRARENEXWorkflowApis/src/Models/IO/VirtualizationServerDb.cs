namespace BRARENEX.Workflow.Apis.Models.IO
{
    public partial class VirtualizationServerDb
    {
        public object DefZpCoreUsername { get; set; }
        public object DefZpCorePassword { get; set; }
    }
}
