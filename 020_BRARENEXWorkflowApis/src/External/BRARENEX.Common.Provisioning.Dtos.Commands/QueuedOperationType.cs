namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// Kinds of queued operation.
    /// </summary>
    public enum QueuedOperationType
    {
        Create,
        Update,
        Delete,
        Start,
        Pause
    }
}
