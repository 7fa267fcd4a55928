using Vim25Api;

namespace VmApp.Poll
{
    //// Class to perform start action
    internal sealed class VmStartOperation : VmOperation
    {
        //// Constructs a VmOperation holding the information to be sent to the service
        public VmStartOperation(string vmId, string server, string username, string pw) : base(vmId, server, username, pw)
        {
        }

        //// Perform the action on VM in vCenter server
        protected override void DoWork(VimService svc, ServiceContent content)
        {
            var vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = this.VmId };
            // Null for the host lets the server choose where to power on. The task is followed to
            // completion before Finished or Failed.
            ManagedObjectReference powerOnTask = svc.PowerOnVM_Task(vmRef, null);
            this.WaitForTaskCompletion(svc, powerOnTask, content);
        }
    }
}
