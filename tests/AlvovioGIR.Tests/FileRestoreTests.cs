/*
 * Drives the file-restore view over the sample storage location on the shared UI thread: it
 * browses the recovery point's tree, searches it, adds the older recovery point as a version
 * source and restores the checked files under each overwrite rule. One test uses FilterEngine
 * directly, with no UI. Handlers for the dialogs a step opens are queued with Ui.OnShown before
 * that step runs, so they are already polling when the dialog appears. The log that a Never
 * restore exports is kept in a static field, which the test reads after Restore returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvovio.GIR.FilesAndFoldersControl;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using Alvovio.UI.Forms;
using Xunit;

namespace AlvovioGIR.Tests
{
    public class FileRestoreTests
    {
        /// <summary>
        /// Expands the node before searching so that its children are the ones a user would see.
        /// When the text is missing, the failure message lists the texts of the children that were
        /// found.
        /// </summary>
        private static TreeNode Child(TreeNode node, string text)
        {
            node.Expand();
            TreeNode child = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == text);
            Assert.True(child != null, text + " is not among " + string.Join(", ", node.Nodes.Cast<TreeNode>().Select(n => n.Text)));
            return child;
        }

        /// <summary>
        /// Sorts the names of the rows bound to the grid, so the assertions don't depend on the
        /// grid's row order.
        /// </summary>
        private static List<string> Names(RestoreTree tree)
        {
            return ((FileList)tree.restoreItemDataGridView.DataSource).Select(f => f.Name).OrderBy(n => n).ToList();
        }

        [Fact]
        public void Files_are_browsed_searched_and_their_versions_picked()
        {
            Ui.Run(() =>
            {
                FileRestoreView view = new FileRestoreView();
                Form form = Ui.Host(view);
                List<CurrentState> states = new List<CurrentState>();
                RecoveryPointFolder folder = Sample.Folder();
                // Both callbacks record every state the view reports, and the message given to the
                // second is dropped. The search below waits for SearchComplete to appear in this
                // list.
                view.SetRecoveryPoint(s => states.Add(s), (s, m) => states.Add(s), folder);
                RestoreTree tree = Ui.Find<RestoreTree>(view, "restoreTree");
                // Nodes[0] is the recovery point's top node, and C:\ comes from the Mountpoint
                // line of the sample images.
                TreeNode drive = Child(tree.treeView.Nodes[0], @"C:\");

                tree.treeView.SelectedNode = Child(drive, "docs");
                Assert.Equal(new[] { "report.txt" }, Names(tree));

                TextBox search = Ui.Find<TextBox>(view, "searchTextBox");
                // Selecting the drive first makes the search cover the whole volume rather than
                // the docs folder selected above.
                tree.treeView.SelectedNode = drive;
                search.ForeColor = System.Drawing.Color.Black;
                search.Text = "report";
                // Wait pumps messages until the view reports SearchComplete, and fails after 60 s.
                Ui.Wait(() => states.Contains(CurrentState.SearchComplete));
                Assert.Equal(new[] { "report.txt" }, Names(tree));

                // The older recovery point is added as a version source.
                Ui.OnShown<VersionPickerDlg>(d =>
                {
                    // Row 1 is the second version in the picker; setting its state image to index
                    // 2 is what selects it before OK is clicked.
                    Ui.Find<ListView>(d, "versionListView").Items[1].StateImageIndex = 2;
                    Ui.Click(d, "OKText");
                });
                view.ShowVersionsDlg();
                // The tree is found again after the picker closes, and its nodes are walked from
                // the top again.
                tree = Ui.Find<RestoreTree>(view, "restoreTree");
                tree.treeView.SelectedNode = Child(Child(tree.treeView.Nodes[0], @"C:\"), "docs");
                FileList files = (FileList)tree.restoreItemDataGridView.DataSource;
                // plan.txt is written only into the first volume, so it lists only once that
                // recovery point is a source; report.txt is in both volumes.
                Assert.Equal(new[] { "plan.txt", "report.txt" }, Names(tree));
                RecoveryFileEntry report = files.OfType<RecoveryFileEntry>().Single(f => f.Name == "report.txt");
                // Two versions of report.txt, one from each recovery point.
                Assert.Equal(2, view.GetVersions(report, tree.RestoreFilterEngine, tree.restoreItemDataGridView).Count);
                // VersionList holds one entry, the older volume's copy, whose text is "first
                // report".
                Assert.Equal("first report", File.ReadAllText(report.VersionList.Single().ActualPath));
                form.Hide();
            });
        }
    
        [Fact]
        public void Checking_a_partly_checked_folder_keeps_the_choice_of_a_sibling_sharing_its_name_prefix()
        {
            // The first argument is the item's present state, and the call toggles from it: Docs2
            // and a.txt go from Unchecked to Checked, which leaves Docs partly checked.
            FilterEngine engine = new FilterEngine();
            engine.ApplyFilterForCurrentState(TreeNodeCheckState.Unchecked, @"C:\Docs2");
            engine.ApplyFilterForCurrentState(TreeNodeCheckState.Unchecked, @"C:\Docs\a.txt");

            // Checking Docs from its partial state must not touch Docs2, even though the path
            // C:\Docs is a prefix of C:\Docs2.
            engine.ApplyFilterForCurrentState(engine.GetItemState(@"C:\Docs"), @"C:\Docs");

            Assert.Equal(TreeNodeCheckState.Checked, engine.GetItemState(@"C:\Docs"));
            Assert.Equal(TreeNodeCheckState.Checked, engine.GetItemState(@"C:\Docs2"));
        }

        /// <summary>
        /// Set inside the log dialog's handler during a Never restore, and read by the test once
        /// Restore has returned.
        /// </summary>
        private static string log;

        /// <summary>Restores with the rule; the question the rule asks is answered with answer.</summary>
        private static void Restore(RestoreTree tree, string target, RestoreOptions.OverwriteRule rule, DialogResult answer)
        {
            // None means this rule asks nothing, so no handler is queued. Otherwise the form is
            // matched by its type name, and setting its DialogResult gives the answer.
            if (answer != DialogResult.None)
                Ui.OnShown(f => f.GetType().Name == "QuestionDialog", f => f.DialogResult = answer);
            Ui.OnShown<RecoveryProgressDlg>(d =>
            {
                // The run is over once a button shows the CloseButton text; until then the handler
                // keeps pumping messages.
                Ui.Wait(() => Ui.All(d).OfType<Button>().Any(b => b.Text == "CloseButton"));
                if (rule == RestoreOptions.OverwriteRule.Never)
                {
                    // The log of this run holds the warning of the file it kept.
                    string file = Path.Combine(target, "restore.log");
                    // SaveAs is queued before the export link is clicked, so it is already waiting
                    // to answer the file dialog that the click opens.
                    Ui.OnShown<RestoreLogDlg>(l =>
                    {
                        Ui.SaveAs(file);
                        Ui.ClickLink(Ui.Find<LinkLabel>(l, "exportLinkLabel"));
                        log = File.ReadAllText(file);
                        l.Close();
                    });
                    Ui.ClickLink(Ui.Find<LinkLabel>(d, "linkLabel1"));
                }
                d.Close();
            });
            // Writes under target rather than the original location. The top tree node serves as
            // the server node, and the filter engine carries the checked items.
            new RecoveryProgressDlg().DisplayDialog(new RestoreOptions { RestoreToOriginalLocation = false, Location = target, Overwrite = rule },
                (RecoveryServerNode)tree.treeView.Nodes[0], tree.RestoreFilterEngine);
        }

        [Fact]
        public void Unlicensed_restore_is_refused_and_a_restore_follows_each_overwrite_rule_with_its_log()
        {
            Ui.Run(() =>
            {
                FileRestoreView view = new FileRestoreView();
                Form form = Ui.Host(view);
                view.SetRecoveryPoint(s => { }, (s, m) => { }, Sample.Folder());
                RestoreTree tree = Ui.Find<RestoreTree>(view, "restoreTree");
                TreeNode docs = Child(Child(tree.treeView.Nodes[0], @"C:\"), "docs");
                // Toggling docs from Unchecked selects the folder and its files for restore.
                tree.RestoreFilterEngine.ApplyFilterForCurrentState(TreeNodeCheckState.Unchecked, docs.FullPath);

                string refusal = null;
                // Captures every text in the alert, including its children's, and then closes it.
                Ui.OnShown<AlertDialog>(d => { refusal = Ui.Texts(d); d.Close(); });
                view.RestoreFiles();
                // RestoreFiles is expected to refuse with an alert whose text contains NoLicense.
                Assert.Contains("NoLicense", refusal);

                string target = Sample.NewDirectory();
                // The drive letter becomes a folder named C, without its colon, under the target.
                string report = Path.Combine(target, "C", "docs", "report.txt");
                Restore(tree, target, RestoreOptions.OverwriteRule.Always, DialogResult.None);
                // Always writes the newest version, "second report".
                Assert.Equal("second report", File.ReadAllText(report));
                File.WriteAllText(report, "changed");
                // Never keeps the changed file and logs an OverwriteError warning for it.
                Restore(tree, target, RestoreOptions.OverwriteRule.Never, DialogResult.None);
                Assert.Equal("changed", File.ReadAllText(report));
                Assert.Contains("Warning\tOverwriteError", log);
                // Prompt answered No keeps the file; answered Yes it overwrites the file with the
                // newest version.
                Restore(tree, target, RestoreOptions.OverwriteRule.Prompt, DialogResult.No);
                Assert.Equal("changed", File.ReadAllText(report));
                Restore(tree, target, RestoreOptions.OverwriteRule.Prompt, DialogResult.Yes);
                Assert.Equal("second report", File.ReadAllText(report));
                form.Hide();
            });
        }
    }
}
