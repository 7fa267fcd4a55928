/*
 * Tests the application's settings persistence and its connectivity test, using StandIn for a
 * private registry and a local server. SaveSettings takes a server list plus per-server user and
 * password dictionaries. The test checks that the stored XML holds server names but no plain
 * password, and that Settings returns the passwords readable again. The Test helper turns the
 * event-based ConnectivityTest into a blocking call that returns the fail message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace VmApp.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ServersAndProtectedPasswordsSurviveSaveAndLoad()
        {
            // The private registry has to be in place before Settings touches the registry.
            StandIn.UseOwnRegistry();
            Settings.EncryptPasswords = true;
            Settings.RunOnLogin = true;
            Settings.SaveSettings(new[] { "vc-b", "vc-a" },
                new Dictionary<string, string> { { "vc-b", "bob" }, { "vc-a", "ann" } },
                new Dictionary<string, string> { { "vc-b", "pw-b" }, { "vc-a", "pw-a" } });

            var stored = new Properties.AppSettings();
            Assert.Contains("name=\"vc-b\"", stored.ServerConfigXml);
            Assert.DoesNotContain("pw-b", stored.ServerConfigXml);
            Assert.True(stored.EncryptPasswords);

            // Servers come back in the order given, vc-b first, not sorted by name.
            Assert.Equal(new[] { "vc-b", "vc-a" }, Settings.Servers);
            Assert.Equal("pw-a", Settings.GetPasswordForServer("vc-a"));
            Assert.Equal("bob", Settings.GetUsernameForServer("vc-b"));
            // vc-a is at index 1 in the saved list and yields "00001", a zero-padded position used
            // as the sort key.
            Assert.Equal("00001", Settings.SortComparisonFunction("vc-a"));
            using (var run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                Assert.Equal("\"" + typeof(Settings).Assembly.Location + "\"", run.GetValue("ValteMex VM Console"));
            Assert.True(Settings.RunOnLogin);
        }

        [Fact]
        public void ConnectionTestReportsSuccessAndTheLoginFailure()
        {
            using (var standIn = new StandIn())
            {
                Assert.Null(Test(new ConnectivityTest(standIn.Host, StandIn.User, StandIn.Password)));
                Assert.Equal("Cannot complete login due to an incorrect user name or password.", Test(new ConnectivityTest(standIn.Host, StandIn.User, "wrong")));
            }
        }

        /// <summary>Null when the test succeeded, else its fail message.</summary>
        private static string Test(ConnectivityTest test)
        {
            // The starting text is returned if neither event fires within the 60-second wait.
            string result = "never ended";
            var done = new ManualResetEventSlim();
            test.Succeeded += (o, e) => { result = null; done.Set(); };
            test.Failed += (o, e) => { result = test.FailMessage; done.Set(); };
            test.Start();
            done.Wait(60000);
            return result;
        }
    }
}
