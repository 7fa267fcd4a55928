namespace BRARENEX.Workflow.Apis.Models.IO
{
    /// <summary>
    /// Roles of the servers whose storage the IO actions reach.
    /// </summary>
    public enum VirtualizationServerRole
    {
        VirtualMachine = 1,
        HostServer = 2,
        ProxyServer = 3
    }
}
