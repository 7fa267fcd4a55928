namespace BRARENEX.Workflow.Apis.Common.Constants
{
    /// <summary>
    /// States of a cloud machine (the provider's state codes).
    /// </summary>
    public enum VmCloudStateEnum
    {
        Unknown = -1,
        Stopped = 80,
        Running = 16
    }
}
