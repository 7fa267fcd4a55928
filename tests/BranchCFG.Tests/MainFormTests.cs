/*
 * Calls the main form's private command handlers and methods against a running central service
 * whose database is unreachable. It then checks the messages recorded in a User scope, the central
 * service's log, and Config.xml. Each test starts from Config.xml rewritten with sync flag 1, and
 * several assert afterwards that the flag is still 1 or that the file text is unchanged, so a
 * failed command leaves the saved configuration alone. Validation tests put bad input into the
 * CentralSiteInfo and BranchInfo dialogs and expect only the matching refusal. The last test
 * checks that the embedded scripts and table lists exist under the names the form loads.
 */
extern alias branchcfg;

using System;
using System.IO;
using System.Windows.Forms;
using branchcfg::BranchCFG;
using ObmeLix.CentralDashboard.RemotingService;
using Xunit;

namespace BranchCFG.Tests
{
    /// <summary>
    /// The main form's commands against the running CentralService. What the central server does
    /// with a branch needs SQL Server (asdb_central), so its answers here are its error answers.
    /// </summary>
    [Collection("Branch")]
    public class MainFormTests
    {
        /// <summary>
        /// Left-button click given to the LinkClicked handlers; no link object is attached.
        /// </summary>
        private static readonly LinkLabelLinkClickedEventArgs LeftClick = new LinkLabelLinkClickedEventArgs(null, MouseButtons.Left);
        /// <summary>
        /// Kept so tests can read Config.xml and the central service's log.
        /// </summary>
        private readonly Branch branch;

        public MainFormTests(Branch branch)
        {
            this.branch = branch;
            branch.WriteConfig(syncFlag: 1);
        }

        /// <summary>
        /// Texts for the four licence results that count as a refusal. The test accepts any of
        /// them, since it does not fix which refusal the central side gives.
        /// </summary>
        private static readonly string[] Unlicensed =
        {
            DashboardLicenseManager.ResultToString(LicenseCheckResults.NoProduct),
            DashboardLicenseManager.ResultToString(LicenseCheckResults.Expired),
            DashboardLicenseManager.ResultToString(LicenseCheckResults.UserLimitReached),
            DashboardLicenseManager.ResultToString(LicenseCheckResults.CheckServerError),
        };

        [Fact]
        public void LicenceCheckAndUpdateAreAskedOfCentralAndAnswerUnlicensed()
        {
            MainForm form = Branch.OpenMainForm();
            using (User user = new User())
            {
                // Re-registering checks the licence first and stops at its refusal.
                Branch.Call(form, "btnReregister_LinkClicked", null, LeftClick);
                // UpdateLicense is called directly with two branch ids and must return false.
                // Together with the re-register click, that makes exactly two messages.
                Assert.False((bool)Branch.Call(form, "UpdateLicense", "Branch01", "Branch02"));
                Assert.Equal(2, user.Messages.Count);
                Assert.All(user.Messages, message => Assert.Contains(message, Unlicensed));
            }
            // Both the check and the update must appear in the central service's log, so both
            // calls reached it and did not fail locally.
            string log = branch.Central.Log("CentralService");
            Assert.Contains("DashboardLicenseManager.CheckLicenseEx return code", log);
            Assert.Contains("DashboardLicenseManager.UpdateLicenseEx return code", log);
            // The refusal leaves the sync flag as the constructor wrote it.
            Assert.Contains("<SyncFlag>1</SyncFlag>", branch.ConfigXml());
        }

        [Fact]
        public void RegisteringReachesCentralServiceWhichNeedsSqlServer()
        {
            MainForm form = Branch.OpenMainForm();
            // RegisterBranch's first parameter is by-reference, so Invoke writes the message it
            // sets back into args[0], where the test reads it; 10 is the second argument.
            object[] args = { null, 10 };
            object result = form.GetType().GetMethod("RegisterBranch", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args);
            // The result is compared only by its text, Failed.
            Assert.Equal("Failed", result.ToString());
            Assert.Equal(Branch.R("Message_GeneralError"), args[0]);
            Assert.Contains("Enter RegisterBranchSite()", branch.Central.Log("CentralService"));
            // The branch UUID loaded from Config.xml is unchanged after the failed registration.
            Assert.Equal("5c5e3ad5-0d3b-4f0c-a1d6-4b7b6f4f6a11", Branch.Config(form).Central.BranchUUID);
        }

        [Fact]
        public void CentralSiteInfoIsTestedWithCentralSavedToConfigXmlAndReadBack()
        {
            MainForm form = Branch.OpenMainForm();
            using (User user = new User())
            {
                user.Enter<CentralSiteInfo>("textBox_Password", "secret2");
                Branch.Call(form, "btnCentral_LinkClicked", null, EventArgs.Empty);
                // Saved, then the sync service is restarted: Mono has no service manager.
                Assert.Equal(new[] { Branch.R("Message_StartSyncServiceFailed") }, user.Messages);
            }
            Assert.Contains("Enter RemotingConnectTest()", branch.Central.Log("CentralService"));
            // The new password does not appear in Config.xml as plain text, yet a new main form
            // reads it back as secret2, so it is stored in a form the file does not show and
            // restored on load.
            Assert.DoesNotContain("secret2", branch.ConfigXml());
            Assert.Equal("secret2", Branch.Config(Branch.OpenMainForm()).Central.Password);
        }

        [Fact]
        public void CentralSiteInfoRefusesAPortThatIsNoNumberAndCancelKeepsConfigXml()
        {
            // Snapshot of the file, compared after the refusal to prove nothing was saved.
            string before = branch.ConfigXml();
            MainForm form = Branch.OpenMainForm();
            using (User user = new User())
            {
                // "90a" begins with digits but is refused as a whole.
                user.Enter<CentralSiteInfo>("textBox_Port", "90a");
                Branch.Call(form, "btnCentral_LinkClicked", null, EventArgs.Empty);
                Assert.Equal(new[] { Branch.R("Message_InputDigitIntoPortBox") }, user.Messages);
            }
            Assert.Equal(before, branch.ConfigXml());
        }

        [Fact]
        public void BranchInfoGoesToCentralAndIsRolledBackWhenCentralRefuses()
        {
            string before = branch.ConfigXml();
            MainForm form = Branch.OpenMainForm();
            using (User user = new User())
            {
                // Location and e-mail are both changed, and both must be rolled back when central
                // refuses.
                user.Enter<BranchInfo>("textBox_Location", "Room 2", "textBox_Email", "ann@example.com");
                Branch.Call(form, "btnBranchInfo_LinkClicked", null, EventArgs.Empty);
                Assert.Equal(new[] { Branch.R("Message_GeneralError") }, user.Messages);
            }
            Assert.Contains("Enter UpdateBranchInfo()", branch.Central.Log("CentralService"));
            // The in-memory values return to Here and an empty address, and the file text matches
            // the snapshot.
            Assert.Equal("Here", Branch.Config(form).Branch.Location);
            Assert.Equal("", Branch.Config(form).Branch.Email);
            Assert.Equal(before, branch.ConfigXml());
        }

        [Fact]
        public void BranchInfoRefusesAnEmailAddressThatDoesNotParse()
        {
            MainForm form = Branch.OpenMainForm();
            using (User user = new User())
            {
                user.Enter<BranchInfo>("textBox_Email", "ann at example");
                Branch.Call(form, "btnBranchInfo_LinkClicked", null, EventArgs.Empty);
                Assert.Equal(new[] { Branch.R("Message_InvalidEmailAddress") }, user.Messages);
            }
            // The rejected address is not kept; the stored address stays empty.
            Assert.Equal("", Branch.Config(form).Branch.Email);
        }

        [Fact]
        public void ServiceButtonFindsNoSyncServiceUnderMonoAndShowsItStopped()
        {
            MainForm form = Branch.OpenMainForm();
            Branch.Call(form, "btnService_LinkClicked", null, EventArgs.Empty);
            // The label shows the status header formatted with the stopped state, and the button
            // offers Start.
            Assert.Equal(string.Format(Branch.R("Header_ServiceStatus"), Branch.R("Service_Stopped")), Branch.Get<Label>(form, "txtStatus").Text);
            Assert.Equal(Branch.R("Button_Start"), Branch.Get<Button>(form, "btnService").Text);
            // The start is logged to the branch database, which is not to be had: the program's
            // own log says so.
            Assert.Contains("AddBranchDBLog Error", File.ReadAllText(Path.ChangeExtension(typeof(MainForm).Assembly.Location, ".log")));
        }

        [Fact]
        public void FullSyncOnABrokenDatabaseStopsAtTheFirstScriptSqlServerRefuses()
        {
            MainForm form = Branch.OpenMainForm();
            using (User user = new User(DialogResult.Yes))
            {
                // After Yes to the confirmation, the sync runs until a script fails. The second
                // message starts with the SQL-failed text and ends with the check-database hint,
                // whatever error text lies between.
                Branch.Call(form, "btnSync_LinkClicked", null, EventArgs.Empty);
                Assert.Equal(2, user.Messages.Count);
                Assert.Equal(Branch.R("Message_ConfirmFullSyncStopPellaRa"), user.Messages[0]);
                Assert.StartsWith(Branch.R("Message_ExecuteSQLFailed"), user.Messages[1]);
                Assert.EndsWith(Branch.R("Message_CheckDatabase"), user.Messages[1]);
            }
            // The failed full sync leaves the sync flag at 1.
            Assert.Contains("<SyncFlag>1</SyncFlag>", branch.ConfigXml());
        }

        [Fact]
        public void FullSyncRefusesACentralOlderThanThisServer()
        {
            MainForm form = Branch.OpenMainForm();
            // CentralService's native stand-ins read its own settings at every call.
            string ini = Path.Combine(branch.Central.Folder, "ObmeLixNative.ini");
            // The original settings are kept so finally can restore them even when an assertion
            // fails.
            string settings = File.ReadAllText(ini);
            // 5999 is one below 6000, which makes central older than this server, so FullSync must
            // refuse with the not-upgraded message.
            File.WriteAllText(ini, settings.Replace("BuildNumber=6000", "BuildNumber=5999"));
            try
            {
                using (User user = new User())
                {
                    Branch.Call(form, "FullSync");
                    Assert.Equal(new[] { Branch.R("Message_CentralNotUpgraded") }, user.Messages);
                }
            }
            finally
            {
                File.WriteAllText(ini, settings);
            }
            // The refused sync leaves the sync flag at 1.
            Assert.Contains("<SyncFlag>1</SyncFlag>", branch.ConfigXml());
        }

        [Fact]
        public void TheScriptsAndTableListsItRunsAreEmbeddedUnderTheNamesItLoads()
        {
            // Two prefixes times six names make twelve scripts, each looked up as
            // BranchCFG.<prefix><name>.sql; the two table lists are checked after them.
            foreach (string db in new[] { "SQL_", "SQLE_" })
            {
                foreach (string script in new[] { "Create_Trigger", "Delete_Trigger", "Create_EventLog&Functions", "Delete_EventLog&Functions", "Create_BranchLogTable", "Delete_BranchLogTable" })
                {
                    Assert.NotNull(typeof(MainForm).Assembly.GetManifestResourceStream("BranchCFG." + db + script + ".sql"));
                }
            }
            Assert.NotNull(typeof(MainForm).Assembly.GetManifestResourceStream("BranchCFG.Tables_ExportSql.xml"));
            Assert.NotNull(typeof(MainForm).Assembly.GetManifestResourceStream("BranchCFG.Tables_ExportSqlE.xml"));
        }
    }
}
