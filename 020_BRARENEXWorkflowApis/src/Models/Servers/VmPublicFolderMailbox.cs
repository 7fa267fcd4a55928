/*
 * Carries only the name of a virtual machine public folder mailbox.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class VmPublicFolderMailbox
    {
        public string Name { get; set; }
    }
}
