/*
 * Drives the log viewer through its private handlers and fields while the branch database cannot
 * be reached. Each test builds a new viewer whose Config comes from a freshly opened main form, so
 * the constructor's WriteConfig must run first. The tests check the dialog texts recorded inside a
 * User scope, the enabled state of the four paging links for set page counts, and the exact lines
 * of the CSV file written by the save link. In the save test a hook fills in the save dialog's
 * file name and presses its button.
 */
extern alias branchcfg;

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using branchcfg::BranchCFG;
using Xunit;

namespace BranchCFG.Tests
{
    /// <summary>
    /// The log viewer (AlertError) over the branch log table cdb_branch_logs, which lives in the
    /// branch database on SQL Server (not to be had here).
    /// </summary>
    [Collection("Branch")]
    public class LogViewerTests
    {
        /// <summary>
        /// Left-button click given to every LinkClicked handler the tests call; no link object is
        /// attached.
        /// </summary>
        private static readonly LinkLabelLinkClickedEventArgs LeftClick = new LinkLabelLinkClickedEventArgs(null, MouseButtons.Left);

        /// <summary>
        /// xUnit makes a new instance per test, so Config.xml is rewritten with sync flag 1 before
        /// each test.
        /// </summary>
        public LogViewerTests(Branch branch)
        {
            branch.WriteConfig(syncFlag: 1);
        }

        /// <summary>
        /// The viewer gets the configuration a new main form loads, which is the Config.xml the
        /// constructor just wrote.
        /// </summary>
        private static AlertError NewViewer()
        {
            return new AlertError { Config = Branch.Config(Branch.OpenMainForm()) };
        }

        [Fact]
        public void OpeningItWithoutTheBranchDatabaseSaysSoAndCloses()
        {
            AlertError viewer = NewViewer();
            using (User user = new User())
            {
                // ShowDialog is modal, so the asserts run only after the viewer has closed itself.
                viewer.ShowDialog();
                Assert.NotEmpty(user.Messages);
                // Every recorded message must be the broken-database text, though it may appear
                // more than once.
                Assert.All(user.Messages, message => Assert.Equal(Branch.R("Message_DBBrokenAndQuit"), message));
            }
            Assert.False(viewer.Visible);
        }

        [Fact]
        public void ClearAsksFirstAndDeletesOnlyOnYes()
        {
            AlertError viewer = NewViewer();
            using (User user = new User(DialogResult.No))
            {
                // With No, only the confirmation is shown and nothing follows it.
                Branch.Call(viewer, "btnClearLog_LinkClicked", null, LeftClick);
                Assert.Equal(new[] { Branch.R("Message_ConfirmClearLog") }, user.Messages);
            }
            using (User user = new User(DialogResult.Yes))
            {
                Branch.Call(viewer, "btnClearLog_LinkClicked", null, LeftClick);
                // With Yes, the confirmation is followed by the broken-database message, so the
                // delete was attempted against the unreachable table.
                Assert.Equal(new[] { Branch.R("Message_ConfirmClearLog"), Branch.R("Message_DBBrokenAndQuit") }, user.Messages);
            }
        }

        [Fact]
        public void PagingLinksFollowThePageShown()
        {
            AlertError viewer = NewViewer();
            // (pages, page shown) -> First, Prev, Next, Last enabled
            int[][] cases = { new[] { 0, 1 }, new[] { 1, 1 }, new[] { 3, 1 }, new[] { 3, 2 }, new[] { 3, 3 } };
            // Each string gives First, Prev, Next and Last, with 1 for enabled. With 3 pages on
            // page 1 only Next and Last are on ("0011"). Page 2 enables all four, and page 3
            // enables only First and Prev ("1100"). With 0 or 1 page all four are off.
            string[] expected = { "0000", "0000", "0011", "1111", "1100" };
            for (int i = 0; i < cases.Length; i++)
            {
                // maxPage and nCurrentPage are private, so reflection sets them and UpdateButton
                // is then called directly, without loading a page.
                typeof(AlertError).GetField("maxPage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(viewer, cases[i][0]);
                typeof(AlertError).GetField("nCurrentPage", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(viewer, cases[i][1]);
                Branch.Call(viewer, "UpdateButton");
                string enabled = "";
                foreach (string link in new[] { "btnFirst", "btnPrev", "btnNext", "btnLast" })
                {
                    enabled += Branch.Get<LinkLabel>(viewer, link).Enabled ? "1" : "0";
                }
                Assert.Equal(expected[i], enabled);
            }
        }

        [Fact]
        public void SaveWritesThePageWithItsFilterToTheCsvFileChosen()
        {
            AlertError viewer = NewViewer();
            // A new GUID in the name keeps repeated runs from writing to the same temp file.
            string file = Path.Combine(Path.GetTempPath(), "BranchCFG.Tests." + Guid.NewGuid().ToString("N") + ".csv");
            using (User user = new User())
            {
                // Choosing a filter reloads the page (the table is not to be had).
                Branch.Get<ComboBox>(viewer, "cbxFilter").SelectedIndex = 3;
                // The rows of the page shown.
                Branch.Get<ListView>(viewer, "lvLog").Items.Add(new ListViewItem(new[] { "Error", "1/2/2025", "disk \"D\", full" }));
                // Filter index 3 is the one written as Filter_Error in the CSV header. Only the
                // tenth hook call that finds a SaveFileDialog acts, so the name is typed and the
                // button pressed exactly once, however often the hook runs.
                int ticks = 0;
                user.Dialog = f =>
                {
                    // The save dialog, once it has listed its folder.
                    object dialog = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f);
                    if (dialog is SaveFileDialog && ++ticks == 10)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = file;
                        // The click is queued on the dialog form's thread with BeginInvoke, so it
                        // runs after the hook has returned.
                        f.BeginInvoke((MethodInvoker)((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick);
                    }
                };
                Branch.Call(viewer, "linkLabelSave_LinkClicked", null, LeftClick);
            }
            // The expected lines are the title, a blank line, the filter line, a blank line, the
            // header of three column names, then the row. The information cell holds quotes and a
            // comma, so it is wrapped in quotes with each inner quote doubled: disk "D", full
            // becomes "disk ""D"", full".
            Assert.Equal(new[]
            {
                Branch.R("CSVExporter_LogTitle"),
                "",
                Branch.R("String_Filter") + ": Filter_Error",
                "",
                string.Join(",", Branch.R("String_Severity"), Branch.R("String_Date"), Branch.R("String_Information")),
                "Error,1/2/2025,\"disk \"\"D\"\", full\"",
            }, File.ReadAllLines(file));
            File.Delete(file);
        }
    }
}
