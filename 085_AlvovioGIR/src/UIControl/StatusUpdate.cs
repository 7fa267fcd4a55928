namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// The outcome of a restore run, counted while it goes.
    /// </summary>
    public sealed class StatusUpdate
    {
        public int ErrorCount;
        public int WarningCount;
        public bool Canceled;
    }
}
