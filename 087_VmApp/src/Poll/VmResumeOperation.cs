using Vim25Api;

namespace VmApp.Poll
{
    //// Class to perform resume action
    internal sealed class VmResumeOperation : VmOperation
    {
        //// Constructs a VmOperation holding the information to be sent to the service
        public VmResumeOperation(string vmId, string server, string username, string pw) : base(vmId, server, username, pw)
        {
        }

        //// Perform the action on VM in vCenter server
        protected override void DoWork(VimService svc, ServiceContent content)
        {
            var vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = this.VmId };
            // A suspended VM resumes when powered on. Null leaves the choice of host to the
            // server, as for start.
            ManagedObjectReference resumeTask = svc.PowerOnVM_Task(vmRef, null);
            this.WaitForTaskCompletion(svc, resumeTask, content);
        }
    }
}
