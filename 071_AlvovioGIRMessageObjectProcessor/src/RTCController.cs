namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Restore settings shared by the recovery point readers.
    /// </summary>
    public static class RTCController
    {
        /// <summary>
        /// When set, deduplicated images (.d2i, .id2i) are read as recovery points too.
        /// </summary>
        public static bool AllowDedupe { get; set; }
    }
}
