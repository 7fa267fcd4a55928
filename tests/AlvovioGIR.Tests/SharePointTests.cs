/*
 * Opens the SharePoint restore view on the sample's default recovery point and checks that the
 * Portal application's Shared Documents library shows its subfolder in the tree and its file in
 * the grid. It then checks that RestoreFiles is refused with a NoLicense alert, and that a restore
 * to a folder writes both documents under Portal\Shared Documents.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.SharePointControl;
using Alvovio.GIR.UIControl;
using Alvovio.UI.Forms;
using Xunit;

namespace AlvovioGIR.Tests
{
    public class SharePointTests
    {
        private static TreeNode Child(TreeNode node, string text)
        {
            node.Expand();
            // Single fails without naming the siblings, and also fails when two children share the
            // text.
            return node.Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        [Fact]
        public void SharePoint_documents_are_browsed_and_restored_to_a_folder()
        {
            Ui.Run(() =>
            {
                SharePointRestoreView view = new SharePointRestoreView();
                Form form = Ui.Host(view);
                view.SetRecoveryPoint(s => { }, (s, m) => { }, Sample.Folder().GetDefaultRecoveryPoint());
                RestoreTree tree = Ui.Find<RestoreTree>(view, "restoreTree");
                TreeNode documents = Child(Child(tree.treeView.Nodes[0], "Portal"), "Shared Documents");
                Assert.Equal("Archive", Child(documents, "Archive").Text);
                tree.treeView.SelectedNode = documents;
                // The grid lists only the files directly in the library, so old.doc in Archive
                // doesn't appear.
                Assert.Equal(new[] { "spec.doc" }, ((FileList)tree.restoreItemDataGridView.DataSource).Select(f => f.Name));

                tree.RestoreFilterEngine.ApplyFilterForCurrentState(TreeNodeCheckState.Unchecked, documents.FullPath);
                string refusal = null;
                Ui.OnShown<AlertDialog>(d => { refusal = Ui.Texts(d); d.Close(); });
                view.RestoreFiles();
                Assert.Contains("NoLicense", refusal);

                string target = Sample.NewDirectory();
                Ui.OnShown<RecoveryProgressDlg>(d =>
                {
                    Ui.Wait(() => Ui.All(d).OfType<Button>().Any(b => b.Text == "CloseButton"));
                    d.Close();
                });
                // Only the location and the overwrite rule are set; the test waits for the run to
                // finish and closes the dialog from its handler.
                new RecoveryProgressDlg().DisplayDialog(new RestoreOptions { Location = target, Overwrite = RestoreOptions.OverwriteRule.Always },
                    (SharePointServerNode)tree.treeView.Nodes[0], tree.RestoreFilterEngine);

                // Output is nested under the web application's name, and old.doc comes back
                // because checking the library takes in its subfolder.
                string restored = Path.Combine(target, "Portal", "Shared Documents");
                Assert.Equal("spec", File.ReadAllText(Path.Combine(restored, "spec.doc")));
                Assert.Equal("old", File.ReadAllText(Path.Combine(restored, "Archive", "old.doc")));
                form.Hide();
            });
        }
    }
}
