/*
 * Holds a virtualization server's default ZpCore user name and password as plain strings.
 */
namespace BRARENEX.Workflow.Apis.Models.IO
{
    public partial class VirtualizationServerDb
    {
        public string DefZpCoreUsername { get; set; }
        public string DefZpCorePassword { get; set; }
    }
}
