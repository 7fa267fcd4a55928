namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    public static partial class QueuedOperationType
    {
        public static object Create { get; set; }
        public static object Update { get; set; }
        public static object Delete { get; set; }
        public static object Start { get; set; }
        public static object Pause { get; set; }
    }
}
