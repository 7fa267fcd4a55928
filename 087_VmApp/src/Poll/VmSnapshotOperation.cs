using Vim25Api;

namespace VmApp.Poll
{
    //// Class to perform snapshot action
    internal sealed class VmSnapshotOperation : VmOperation
    {
        //// Constructs a VmOperation holding the information to be sent to the service
        public VmSnapshotOperation(string snName, string snDesc, string vmId, string server, string username, string pw)
            : base(vmId, server, username, pw)
        {
            this.SnapshotDesc = snDesc;
            this.SnapshotName = snName;
        }

        public string SnapshotName { get; private set; }

        public string SnapshotDesc { get; private set; }

        //// Perform the action on VM in vCenter server
        protected override void DoWork(VimService svc, ServiceContent content)
        {
            var vmRef = new ManagedObjectReference { type = "VirtualMachine", Value = this.VmId };
            // Every percent sign is doubled, so "50% done" is sent as "50%% done". A null name
            // throws here.
            string escapedName = SnapshotName.Replace("%", "%%");
            // The two true flags include the VM's memory and quiesce the guest file system.
            ManagedObjectReference taskRef = svc.CreateSnapshot_Task(vmRef, escapedName, SnapshotDesc, true, true);
            this.WaitForTaskCompletion(svc, taskRef, content);
        }
    }
}
