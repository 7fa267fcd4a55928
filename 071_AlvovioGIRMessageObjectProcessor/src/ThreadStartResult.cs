namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Outcome of starting a connect thread.
    /// </summary>
    public enum ThreadStartResult : byte
    {
        Started,
        Failed
    }
}
