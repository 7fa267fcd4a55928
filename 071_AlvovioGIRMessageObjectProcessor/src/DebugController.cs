using System.Diagnostics;

namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Writes diagnostic lines to the trace listeners of the process.
    /// </summary>
    public static class DebugController
    {
        public static void OutputDebugInfo(string message)
        {
            Trace.WriteLine(message);
        }

        /// <summary>
        /// Starts a diagnostic section with the given text.
        /// </summary>
        public static void InitDebugging(string message)
        {
            Trace.WriteLine("-----------------------------------------------------------");
            Trace.WriteLine(message);
        }
    }
}
