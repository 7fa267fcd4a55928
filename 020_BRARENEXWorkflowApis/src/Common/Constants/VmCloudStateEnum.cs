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

    public static class VmCloudStateEnumExtensions
    {
        /// <summary>The state as the cloud machine answers show it ("Running").</summary>
        public static string ToCloudDto(this VmCloudStateEnum state) => state.ToString();
    }
}
