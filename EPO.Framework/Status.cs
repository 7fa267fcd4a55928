namespace EPO.Framework
{
    /// <summary>
    /// The status of a monitored item (a status-tree node, a message, an escalation's trigger).
    /// </summary>
    public enum Status
    {
        None,
        Normal,
        Warning,
        Critical,
        Down,
        Unknown,
        OutOfServiceWindow,
        Disabled
    }
}
