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
        private static TreeNode Child(TreeNode node, string text)
        {
            node.Expand();
            return node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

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
                view.SetRecoveryPoint(s => states.Add(s), (s, m) => states.Add(s), folder);
                RestoreTree tree = Ui.Find<RestoreTree>(view, "restoreTree");
                TreeNode drive = Child(tree.treeView.Nodes[0], @"C:\");

                tree.treeView.SelectedNode = Child(drive, "docs");
                Assert.Equal(new[] { "report.txt" }, Names(tree));

                TextBox search = Ui.Find<TextBox>(view, "searchTextBox");
                tree.treeView.SelectedNode = drive;
                search.ForeColor = System.Drawing.Color.Black;
                search.Text = "report";
                Ui.Wait(() => states.Contains(CurrentState.SearchComplete));
                Assert.Equal(new[] { "report.txt" }, Names(tree));

                // The older recovery point is added as a version source.
                Ui.OnShown<VersionPickerDlg>(d =>
                {
                    Ui.Find<ListView>(d, "versionListView").Items[1].StateImageIndex = 2;
                    Ui.Click(d, "OKText");
                });
                view.ShowVersionsDlg();
                tree = Ui.Find<RestoreTree>(view, "restoreTree");
                tree.treeView.SelectedNode = Child(Child(tree.treeView.Nodes[0], @"C:\"), "docs");
                FileList files = (FileList)tree.restoreItemDataGridView.DataSource;
                Assert.Equal(new[] { "plan.txt", "report.txt" }, Names(tree));
                RecoveryFileEntry report = files.OfType<RecoveryFileEntry>().Single(f => f.Name == "report.txt");
                Assert.Equal(2, view.GetVersions(report, tree.RestoreFilterEngine, tree.restoreItemDataGridView).Count);
                Assert.Equal("first report", File.ReadAllText(report.VersionList.Single().ActualPath));
                form.Hide();
            });
        }
    }
}
