using Vim25Api;

namespace VmApp.Poll
{
    //// Class to perform suspend action
    internal sealed class VmSuspendOperation : VmOperation
    {
        //// Constructs a VmOperation holding the information to be sent to the service
        public VmSuspendOperation(string vmId, string server, string username, string pw) : base(vmId, server, username, pw)
        {
        }

        //// Perform the action on VM in vCenter server
        protected override void DoWork(VimService svc, ServiceContent content)
        {
            var vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = this.VmId };
            // Suspending keeps the VM's memory state and stops it. The returned task is waited on
            // before Finished or Failed is raised.
            ManagedObjectReference suspendTask = svc.SuspendVM_Task(vmRef);
            this.WaitForTaskCompletion(svc, suspendTask, content);
        }
    }
}
