namespace VmApp.TreeItems
{
    /// <summary>
    /// What a tree item shows: the roll-up colour of a server, datacenter or host, or the power
    /// state of a VM.
    /// </summary>
    public enum VmObjectState
    {
        Gray,
        Green,
        Yellow,
        Red,
        Suspended
    }

    public enum VmOperationEnum
    {
        None,
        Start,
        Stop,
        Restart,
        Snapshot,
        Suspend,
        Resume
    }
}
