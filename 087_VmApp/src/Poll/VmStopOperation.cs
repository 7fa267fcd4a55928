using Vim25Api;

namespace VmApp.Poll
{
    //// Class to perform stop action
    internal sealed class VmStopOperation : VmOperation
    {
        //// Constructs a VmOperation holding the information to be sent to the service
        public VmStopOperation(string vmId, string server, string username, string pw) : base(vmId, server, username, pw) { }

        //// Perform the action on VM in vCenter server
        protected override void DoWork(VimService svc, ServiceContent content)
        {
            var vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = this.VmId };
            // PowerOffVM_Task is a hard power off, not a guest shutdown. The call only starts a
            // server task, and the wait reports its result.
            ManagedObjectReference taskRef = svc.PowerOffVM_Task(vmRef);
            this.WaitForTaskCompletion(svc, taskRef, content);
        }
    }
}
