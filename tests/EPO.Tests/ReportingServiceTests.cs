/*
 * Runs the reporting service as a separate mono process from a temporary folder holding only the
 * needed binaries, a reports.xml and an action file, against an EPOServer in this test process.
 * StartSellaTia collects stdout and stderr into a shared builder, and WaitFor polls a condition
 * every 100 ms. The tests check the help text; a debug run that logs in, runs a due report once
 * and saves reports set over remoting; and a run whose bad schedule makes the process exit with
 * code 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using EPOReportingSvc;
using EPOReportingSvc.Schedules;
using EPOServerSvc;
using Xunit;

namespace EPO.Tests
{
    /// <summary>
    /// SellaTia hosting EPOReportingSvc, started under mono as its users start it, against the EPO
    /// server stand-in in this process.
    /// </summary>
    public class ReportingServiceTests
    {
        private static string NewServiceFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "EPO.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // CodeBase is a file URI; Uri.LocalPath turns it into a path, giving the folder of the
            // built test assembly.
            string bin = Path.GetDirectoryName(new Uri(typeof(ReportingServiceTests).Assembly.CodeBase).LocalPath);
            // Only these six files are copied, so the service runs with nothing else from the
            // build folder.
            foreach (string f in new[] { "SellaTia.exe", "SellaTia.exe.config", "EPO.Framework.dll", "EPO.Interfaces.dll", "EPOReportingSvc.dll", "EPOServerSvc.exe" })
            {
                File.Copy(Path.Combine(bin, f), Path.Combine(dir, f));
            }
            // The action file each report entry names; the debug test expects it at the server as
            // a ReportAction named Daily.
            File.WriteAllText(Path.Combine(dir, "daily.action.xml"), "<Action type=\"EPOServerSvc-ReportAction\"><ReportName>Daily</ReportName></Action>");
            return dir;
        }

        private static Process StartSellaTia(string dir, string arg, StringBuilder output)
        {
            // Runs under mono with the folder as working directory, so relative names such as
            // reports.xml resolve there.
            ProcessStartInfo psi = new ProcessStartInfo("mono", "SellaTia.exe " + arg);
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            // Stdin is redirected so a test can end debug mode by writing a line.
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            Process p = Process.Start(psi);
            // Output events arrive on other threads, so appends lock the builder; e.Data is null
            // at end of stream and adds an empty line.
            DataReceivedEventHandler collect = (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.OutputDataReceived += collect;
            p.ErrorDataReceived += collect;
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        private static void WaitFor(Func<bool> condition, int seconds)
        {
            // Tries up to seconds × 10 times; it returns quietly on timeout, so callers assert the
            // result afterwards.
            for (int i = 0; i < seconds * 10 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
        }

        private static string Report(string name, string schedule)
        {
            // Builds one reports.xml item; schedule is inserted as raw XML.
            return "<item><ReportName>" + name + "</ReportName><ActionFile>daily.action.xml</ActionFile><Schedule>" + schedule + "</Schedule></item>";
        }

        [Fact]
        public void Help_PrintsUsageOfTheConfiguredService()
        {
            StringBuilder output = new StringBuilder();
            Process p = StartSellaTia(NewServiceFolder(), "/?", output);
            Assert.True(p.WaitForExit(60000));
            // The timed wait can return before redirected output is fully read; the untimed
            // WaitForExit waits for that too, so the builder is complete before the asserts.
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            Assert.Contains("EPOReportingSvc [EPOReportingSvc] version:", output.ToString());
            Assert.Contains("SellaTia -DebugMode", output.ToString());
        }

        [Fact]
        public void DebugMode_LogsIn_RunsTheDueReport_AndServesTheReports()
        {
            string dir = NewServiceFolder();
            // Due at the start of the next minute.
            string time = DateTime.Now.AddMinutes(1).ToString("yyyy-MM-ddTHH:mm:00");
            File.WriteAllText(Path.Combine(dir, "reports.xml"), "<ReportInformation>" + Report("Daily", "<item><Time>" + time + "</Time></item>") + "</ReportInformation>");

            // The server gets one account entry; the login check below expects the user name
            // reporting.
            using (EPOServer server = new EPOServer(new[] { "reporting:reporting" }))
            {
                server.Start("127.0.0.1");
                StringBuilder output = new StringBuilder();
                Process p = StartSellaTia(dir, "/DebugMode", output);
                try
                {
                    // Waits up to 30 s for the service's login, then checks that it was the only
                    // one.
                    WaitFor(() => server.Logins.Length > 0, 30);
                    Assert.Equal(new[] { "reporting" }, server.Logins);

                    WaitFor(() => server.ExecutedActions.Length > 0, 75);
                    // Extra wait so that a second run, if one happened, is recorded before the
                    // runs are counted.
                    Thread.Sleep(3000);
                    // Ran once: its next run date has moved on to tomorrow.
                    ExecutedAction run = Assert.Single(server.ExecutedActions);
                    Assert.Equal("Daily", ((ReportAction)run.Action).ReportName);
                    Assert.Equal("reporting", run.UserName);

                    // The service's remoting interface, reached through the client reference in
                    // this process; nothing is running at this point.
                    IReportingInterface reporting = RemotingReference.ReportingInterface;
                    Assert.Empty(reporting.GetRunningReportsByName());
                    ReportInformation weekly = new ReportInformation { ReportName = "Weekly", ActionFile = "daily.action.xml" };
                    weekly.Schedule = new ReportSchedule[] { new WeeklySchedule { Time = DateTime.Today.AddHours(6), Dow = new[] { DayOfWeek.Monday } } };
                    // SetReports replaces the whole list, so Daily must be gone from the saved
                    // file.
                    reporting.SetReports(new[] { weekly });

                    string reportsFile = Path.Combine(dir, "reports.xml");
                    // Waits up to 10 s for the service to rewrite reports.xml.
                    WaitFor(() => File.ReadAllText(reportsFile).Contains("Weekly"), 10);
                    string saved = File.ReadAllText(reportsFile);
                    // A saved schedule carries its concrete type in the type attribute, the same
                    // form the bad report below is written in.
                    Assert.Contains("<item type=\"EPOReportingSvc-EPOReportingSvc.Schedules.WeeklySchedule\">", saved);
                    Assert.DoesNotContain("Daily", saved);

                    // An empty line on stdin ends debug mode, and a clean stop exits with 0.
                    p.StandardInput.WriteLine();
                    Assert.True(p.WaitForExit(60000), output.ToString());
                    Assert.Equal(0, p.ExitCode);
                }
                finally
                {
                    // Kills the process only when an assert failed before it ended.
                    if (!p.HasExited)
                    {
                        p.Kill();
                    }
                }
            }
        }

        [Fact]
        public void DebugMode_ReportWithABadSchedule_EndsTheServiceWithItsError()
        {
            string dir = NewServiceFolder();
            // Recurring every 100 million weeks lies past the last date there is.
            File.WriteAllText(Path.Combine(dir, "reports.xml"), "<ReportInformation>" + Report("Bad",
                "<item type=\"EPOReportingSvc-EPOReportingSvc.Schedules.WeeklySchedule\"><Time>2020-01-01T06:00:00</Time><NeverRun>false</NeverRun><Dow><item>Monday</item></Dow><RecursEvery>100000000</RecursEvery></item>")
                + "</ReportInformation>");

            using (EPOServer server = new EPOServer(new[] { "reporting:reporting" }))
            {
                server.Start("127.0.0.1");
                StringBuilder output = new StringBuilder();
                Process p = StartSellaTia(dir, "/DebugMode", output);
                // The service must stop on its own within 60 s with exit code 1, printing the
                // exception and the schedule method it came from.
                Assert.True(p.WaitForExit(60000));
                p.WaitForExit();
                Assert.Equal(1, p.ExitCode);
                Assert.Contains("It quit on us imediately", output.ToString());
                Assert.Contains("System.ArgumentOutOfRangeException", output.ToString());
                Assert.Contains("WeeklySchedule.NextRunDate", output.ToString());
            }
        }
    }
}
