/*
 * Drives reports 101 and 310 from ReportFactory against a recording proxy of IDBService, then
 * checks the name and arguments of the service call and the HTML file written. RecordingService
 * answers each call through a supplied function and keeps the message, so a test can inspect the
 * query after Generate returns. Each report test makes its own temporary folder and deletes it in
 * finally, so a failed assert still removes the output.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Impl.Common.ParamString;
using ObmeLix.CommunicationFoundation.Impl.Reports;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;
using Xunit;

namespace CommunicationImpl.Tests
{
    /// <summary>
    /// A scheduled report turns the parameters its collectors stored into the query it sends the
    /// service, and writes the answer as HTML.
    /// </summary>
    public class ReportParameterTests
    {
        /// <summary>Answers every service call with what answer gives and keeps the last call.</summary>
        private class RecordingService : RealProxy
        {
            /// <summary>
            /// Maps a call to the value handed back to the report; these tests ignore the call and
            /// return fixed rows.
            /// </summary>
            private readonly Func<IMethodCallMessage, object> answer;
            /// <summary>
            /// Overwritten on each call, so after Generate it holds the last query the report made.
            /// </summary>
            public IMethodCallMessage Call;

            /// <summary>
            /// Giving RealProxy the IDBService type makes GetTransparentProxy return an object that
            /// can be cast to that interface, so the report sees an ordinary service.
            /// </summary>
            public RecordingService(Func<IMethodCallMessage, object> answer) : base(typeof(IDBService))
            {
                this.answer = answer;
            }

            public override IMessage Invoke(IMessage msg)
            {
                Call = (IMethodCallMessage)msg;
                // Wraps the answer as a normal return with no out arguments (a null array and a
                // count of 0), keeping the caller's call context.
                return new ReturnMessage(answer(Call), null, 0, Call.LogicalCallContext, Call);
            }
        }

        [Fact]
        public void TopFailedNodesReportQueriesWithItsParameters()
        {
            // A DaysSinceLastSuccessful of -1 is the row the page is expected to show with the
            // WPFDashboard.NoSuccessfulBackup text.
            var service = new RecordingService(c => new[] { new NodeFailsReport { NodeName = "srv01", FailedCount = 3, SuccessCounts = 1, DaysSinceLastSuccessful = -1 } });
            IReport report = ReportFactory.GetReport(101);
            report.DBService = (IDBService)service.GetTransparentProxy();
            // Every value is quoted as the generator writes it; the report must turn them into
            // typed arguments: TopCount 2 and LastDays 3 as ints, tier 1 as an int, and BranchType
            // BranchSite with BranchID 7 as one Branch parameter.
            report.ParamList = ParamStringFactory.CreateParamStringParser().Parse(
                "LastDays=\"3\", TopCount=\"2\", NodeGroup=\"G1\", NodeNamePattern=\"srv*\", NodeTier=\"1\", BranchType=\"BranchSite\", BranchID=\"7\"");
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                report.Generate(folder, "report.html");

                Assert.Equal("QueryTopBackupFailedNodes", service.Call.MethodName);
                // TopCount is the first argument and LastDays the second, the reverse of their
                // order in the parameter string.
                Assert.Equal(2, service.Call.Args[0]);
                Assert.Equal(3, service.Call.Args[1]);
                NodeFilter filter = (NodeFilter)service.Call.Args[2];
                Assert.Equal(new object[] { "G1", "srv*", 1 }, new object[] { filter.Group, filter.NamePattern, filter.Tier });
                BranchParameter branch = Assert.Single((BranchParameter[])service.Call.Args[3]);
                Assert.Equal(BranchParameterType.Branch, branch.ParameterType);
                Assert.Equal(7, branch.Parameter);

                // Reads the file Generate wrote under the given folder and file name.
                string html = File.ReadAllText(folder + "\\" + "report.html");
                Assert.Contains("srv01", html);
                Assert.Contains(WPFDashboard.NoSuccessfulBackup, html);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UnsetParametersTakeTheCollectorsDefaults()
        {
            // An empty answer still lets the report make its call and write its page.
            var service = new RecordingService(c => new NodeFailsReport[0]);
            IReport report = ReportFactory.GetReport(101);
            report.DBService = (IDBService)service.GetTransparentProxy();
            // An empty list sets no parameter, so every argument comes from the collector's
            // defaults.
            report.ParamList = ParamStringFactory.CreateParamList();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                report.Generate(folder, "report.html");

                // With nothing set, the query is expected to ask for the top 5 nodes over 7 days.
                Assert.Equal(new object[] { 5, 7 }, new[] { service.Call.Args[0], service.Call.Args[1] });
                NodeFilter filter = (NodeFilter)service.Call.Args[2];
                // Tier -1 and a single Group branch parameter of -1 are the defaults expected when
                // no tier or branch is set.
                Assert.Equal(-1, filter.Tier);
                BranchParameter branch = Assert.Single((BranchParameter[])service.Call.Args[3]);
                Assert.Equal(BranchParameterType.Group, branch.ParameterType);
                Assert.Equal(-1, branch.Parameter);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void VMRecoveryPointReportKeepsAProxyFoundOnALaterRowOfTheNode()
        {
            // Two rows for the same node and host; only the second names a proxy.
            var service = new RecordingService(c => new[]
            {
                new VMR_VirtualMachineStatus { NodeName = "vm01", PhysicalMachine = "esx01", Proxy = "", RecoveryPointNum = 2 },
                new VMR_VirtualMachineStatus { NodeName = "vm01", PhysicalMachine = "esx01", Proxy = "proxy02", RecoveryPointNum = 2 },
            });
            IReport report = ReportFactory.GetReport(310);
            report.DBService = (IDBService)service.GetTransparentProxy();
            report.ParamList = ParamStringFactory.CreateParamList();
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                report.Generate(folder, "report.html");

                Assert.Equal("VMR_QueryVirtualMachineStatus", service.Call.MethodName);
                // The page must show proxy02, so the empty proxy of the earlier row must not be
                // the one kept for the node.
                Assert.Contains("proxy02", File.ReadAllText(folder + "\\" + "report.html"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnUnknownReportIdMakesNoReport()
        {
            // An unknown id gives null from GetReport and its number as text from GetReportName.
            Assert.Null(ReportFactory.GetReport(999));
            Assert.Equal("999", ReportFactory.GetReportName(999));
        }
    }
}
