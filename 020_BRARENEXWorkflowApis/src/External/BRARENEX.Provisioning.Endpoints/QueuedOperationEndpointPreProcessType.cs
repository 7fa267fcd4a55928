namespace BRARENEX.Provisioning.Endpoints
{
    public static partial class QueuedOperationEndpointPreProcessType
    {
        public static object NotApplicable { get; set; }
    }
}
