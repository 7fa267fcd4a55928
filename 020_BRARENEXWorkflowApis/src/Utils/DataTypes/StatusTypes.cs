namespace BRARENEX.Workflow.Apis.Utils.DataTypes
{
    /// <summary>
    /// Values of the status lookups: a server's StatusId (Enabled, or Skip when it takes no new
    /// signups) and a trigger's StatusLookup.
    /// </summary>
    public static class StatusTypes
    {
        public const int Enabled = 1;
        public const int Disabled = 2;
        public const int Skip = 3;
        public const int StatusSuccessful = 4;
    }

    /// <summary>
    /// How a customer's new services are placed: on the least loaded server (Auto) or on the
    /// customer's own servers (Manual).
    /// </summary>
    public enum LoadBalancingChoiceTypes
    {
        Auto = 1,
        Manual = 2
    }
}
