/*
 * Sends three coded events through ASTrace and checks that the astrace.log file in the base
 * directory shows each with its trace level and numeric event id.
 */
using System;
using System.IO;
using ObmeLix.CommunicationFoundation.Trace;
using Xunit;

namespace ObmeLixShared.Tests
{
    public class ASTraceTests
    {
        [Fact]
        public void CodedEventsGoThroughTheTraceSource()
        {
            ASTrace.Trace(ASEvents.I000005);
            ASTrace.Trace(ASEvents.TracingDBServiceMethodEnter, "GetAgentInformation");
            ASTrace.Trace(ASEvents.E000001, "boom", "stack");

            // The letter of each code selects the level and its digits the id: I000005 is
            // Information 5, E000001 is Error 1, and TracingDBServiceMethodEnter is logged as
            // Verbose 4, V000004.
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "astrace.log"));
            Assert.Contains("ObmeLix.CommunicationFoundation.Trace Information: 5 : I000005", log);
            Assert.Contains("Verbose: 4 : V000004", log);
            Assert.Contains("Error: 1 : E000001", log);
        }
    }
}
