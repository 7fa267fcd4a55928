using Vim25Api;

namespace VmApp.Poll
{
    //// Class to perform Restart action
    internal sealed class VmRestartOperation : VmOperation
    {
        //// Constructs a VmOperation holding the information to be sent to the service
        public VmRestartOperation(string vmId, string server, string username, string pw) : base(vmId, server, username, pw)
        {
        }

        //// Perform the action on VM in vCenter server
        protected override void DoWork(VimService svc, ServiceContent content)
        {
            var vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = this.VmId };
            // ResetVM_Task is a hard reset, not a guest reboot. The returned task is waited on
            // before Finished or Failed is raised.
            ManagedObjectReference resetTask = svc.ResetVM_Task(vmRef);
            this.WaitForTaskCompletion(svc, resetTask, content);
        }
    }
}
