/*
 * Exercises the mail-store side of the program end to end. One test starts a shim service process,
 * initialises the engine against it, then mounts, repairs and opens the default recovery point's
 * first store through LoadingDlg. The other tests log on to the store file on the first sample
 * volume directly, browse its mailboxes, folders and messages in a hosted RestoreMailViewer, and
 * restore messages to a PST file through RecoveryDlg. The engine and GlobalSettings are singletons
 * shared by all tests, so each test initialises the engine itself. UI work runs through Ui.Run,
 * and Ui.Wait polls for conditions that background threads or the service make true.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Alvovio.GIR.ExchangeMailControl;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.UIControl;
using RestoreEventsLibrary;
using ShimLibrary;
using Xunit;

namespace AlvovioGIR.Tests
{
    public class ExchangeTests
    {
        /// <summary>
        /// Path of the private store database inside the first sample volume; the direct-logon
        /// tests use it as their logon target.
        /// </summary>
        private static string StoreFile
        {
            get { return Path.Combine(Sample.Volume(1), "Exchange", "mdb", "priv1.edb"); }
        }

        /// <summary>
        /// Reads mailbox names with the engine's cursor calls: GetMailBox(true) fetches the first
        /// mailbox and GetMailBox(false) each next one. The loop stops as soon as error carries a
        /// nonzero code, and the mailbox returned with that failing call is not read. For a store
        /// with two mailboxes the calls return the first, the second, then an error, so the list
        /// holds two names.
        /// </summary>
        private static List<string> Mailboxes()
        {
            List<string> names = new List<string>();
            ShimError error = new ShimError();
            ManagedMailbox mailbox = ExchangeEngine.Instance.GetMailBox(true, ref error);
            while (error.m_errorCode == 0)
            {
                names.Add(mailbox.UserName);
                mailbox = ExchangeEngine.Instance.GetMailBox(false, ref error);
            }
            return names;
        }

        [Fact]
        public void Store_is_mounted_repaired_and_opened_through_the_ShimService_over_IPC()
        {
            // The service executable is expected beside the test assembly, and its path is quoted
            // so that spaces in it survive the mono command line.
            string service = Path.Combine(Path.GetDirectoryName(typeof(ExchangeTests).Assembly.Location), "ShimService.exe");
            Process process = Process.Start(new ProcessStartInfo("mono", "\"" + service + "\"") { UseShellExecute = false });
            try
            {
                // Polls until the engine reaches the service or the service process has ended, so
                // a service that dies at start does not leave the wait with no way to succeed.
                Ui.Wait(() => ExchangeEngine.Instance.InitializeEngine(ExchangeMailType.eExchange2007Mailbox) == ErrorList.eNO_ERROR || process.HasExited);
                Ui.Run(() =>
                {
                    RecoveryPoint point = Sample.Folder().GetDefaultRecoveryPoint();
                    StorageGroup group = point.GetExchangeInfo()._storageGroups[0];
                    List<CurrentState> states = new List<CurrentState>();
                    // The callback records every state the dialog reports, repeats included, so
                    // the order of stages can be checked once the dialog closes.
                    LoadingDlg loading = new LoadingDlg(point, group, group._messageStores[0], s => states.Add(s), null);

                    Assert.Equal(DialogResult.OK, loading.ShowDialog());
                    // Distinct keeps the first occurrence of each state in order, so repeated
                    // reports of one stage collapse to one entry, and NotStarted is dropped; what
                    // remains must be exactly these four stages in this order.
                    Assert.Equal(new[] { CurrentState.Mounting, CurrentState.Repairing, CurrentState.Connecting, CurrentState.Complete },
                        states.Distinct().Where(s => s != CurrentState.NotStarted).ToArray());
                    Assert.Equal(ExchangeMailType.eExchange2007Mailbox, GlobalSettings.Instance.ExchangeMailType);
                    Assert.Equal(new[] { "Ann Lee", "Bob Ray" }, Mailboxes());
                });
            }
            finally
            {
                // Runs even when an assertion fails, so no service process outlives the test;
                // WaitForExit makes sure the process is gone before the method returns.
                process.Kill();
                process.WaitForExit();
            }
        }

        [Fact]
        public void Mailbox_folders_and_messages_are_browsed_previewed_and_restored_to_pst()
        {
            Ui.Run(BrowseAndRestoreMail);
        }

        /// <summary>Restores the inbox's messages, the first one gone from the store when lost; gives the status and count.</summary>
        private static string[] RestoreInbox(bool lost, int count)
        {
            // The engine is a shared singleton, so each call initialises it and logs on afresh
            // rather than relying on state left by an earlier test.
            ExchangeEngine.Instance.InitializeEngine(ExchangeMailType.eExchange2003Mailbox);
            ExchangeEngine.Instance.Logon(StoreFile, "", "", "", "", ExchangeMailType.eExchange2003Mailbox);
            ShimError error = new ShimError();
            ManagedFolder inbox = ExchangeEngine.Instance.GetMailBox(true, ref error).GetFolder(true, ref error);
            RecoveryThreadArguments arguments = new RecoveryThreadArguments { RestorePstFileName = Path.Combine(Sample.NewDirectory(), "a.pst") };
            for (int i = 0; i < count; i++)
            {
                EmailMessageItem item = new EmailMessageItem();
                // GetMailMessage(true) starts the folder's message cursor and false advances it,
                // so item i holds the folder's message at position i+1.
                item.SetMessage(inbox.GetMailMessage(i == 0, ref error));
                arguments.RecoveryItemList.Add(item);
            }
            // Disposing the first message before the restore makes that item fail while later
            // items can still be written, which the failed-message test depends on.
            if (lost) ((EmailMessageItem)arguments.RecoveryItemList[0]).GetMessage().Dispose();
            GlobalSettings.Instance.RecoveryPointPath = Path.Combine(Sample.Location, "SRV1_C_Drive001.v2i");
            // Clears any pause flag left in the shared settings before the restore starts.
            GlobalSettings.Instance.PauseMessageRestore = false;
            string[] shown = null;
            // Registered before ShowDialog so the handler runs once the modal dialog appears. It
            // waits for a status starting with Restore, captures the status and count labels, and
            // closes the dialog so that ShowDialog returns.
            Ui.OnShown<RecoveryDlg>(d =>
            {
                Label status = Ui.Find<Label>(d, "statusLabel");
                Ui.Wait(() => status.Text.StartsWith("Restore"));
                shown = new[] { status.Text, Ui.Find<Label>(d, "numRestoredLabel").Text };
                d.Close();
            });
            new RecoveryDlg("Restore", arguments).ShowDialog();
            return shown;
        }

        [Fact]
        public void A_saved_message_counts_once()
        {
            // One good message gives a success status and a count label of 1.
            Ui.Run(() => Assert.Equal(new[] { "RestoreSuccess", "NumMessagesRestored 1" }, RestoreInbox(false, 1)));
        }

        [Fact]
        public void A_failed_message_is_reported_though_a_later_one_is_restored()
        {
            // With two messages where the first was disposed, the status reports failure even
            // though the second message goes through.
            Ui.Run(() => Assert.Equal("RestoreFailed", RestoreInbox(true, 2)[0]));
        }

        private static void BrowseAndRestoreMail()
        {
            Assert.Equal(ErrorList.eNO_ERROR, ExchangeEngine.Instance.InitializeEngine(ExchangeMailType.eExchange2003Mailbox));
            // Logon reports success as 0, while InitializeEngine reports it as an ErrorList value.
            Assert.Equal(0, ExchangeEngine.Instance.Logon(StoreFile, "", "", "", "", ExchangeMailType.eExchange2003Mailbox));
            RestoreMailViewer viewer = new RestoreMailViewer();
            // The viewer is hosted on a form, which later becomes the owner of the restore dialog.
            Form form = Ui.Host(viewer);
            try
            {
                viewer.mailBoxList.AddMailboxes();
                DataGridView mailboxes = viewer.mailBoxList.mailboxGridView;
                // Mailboxes load on a background thread. WaitOne(0) tests mailboxThreadRunning
                // without blocking, so the wait ends only when both rows exist and that event is
                // no longer set.
                Ui.Wait(() => mailboxes.Rows.Count == 2 && !viewer.mailBoxList.mailboxThreadRunning.WaitOne(0));
                mailboxes.ClearSelection();
                mailboxes.Rows[0].Selected = true;

                TreeView folders = viewer.mailboxViewer.folderList.folderTreeView;
                // The first mailbox's root holds two folders, and the first of them has one
                // subfolder whose name is checked next.
                Assert.Equal(new[] { "Inbox", "Sent Items" }, folders.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Projects", folders.Nodes[0].Nodes[0].Nodes[0].Text);
                // Selecting the inbox node loads its messages on another thread, hence the wait on
                // both the row count and IsMessageThreadRunning.
                folders.SelectedNode = folders.Nodes[0].Nodes[0];
                MessageList messageList = viewer.mailboxViewer.mailViewer.messageList;
                Ui.Wait(() => messageList.dataGridView.Rows.Count == 2 && !messageList.IsMessageThreadRunning);
                List<EmailMessageItem> messages = messageList.dataGridView.Rows.Cast<DataGridViewRow>()
                    .Select(r => (EmailMessageItem)r.DataBoundItem).ToList();
                // Subjects are sorted before comparing, so the grid's row order does not matter.
                Assert.Equal(new[] { "Budget", "Lunch" }, messages.Select(m => m.Subject).OrderBy(s => s));

                DataGridViewRow budget = messageList.dataGridView.Rows.Cast<DataGridViewRow>().First(r => ((EmailMessageItem)r.DataBoundItem).Subject == "Budget");
                messageList.dataGridView.ClearSelection();
                budget.Selected = true;
                MessagePreview preview = viewer.mailboxViewer.mailViewer.messagePreview;
                // The preview is read straight after the row is selected, with no wait in between.
                Assert.Equal("Budget", Ui.Find<TextBoxBase>(preview, "subjectTextBox").Text);
                Assert.Single(Ui.Find<ListView>(preview, "attachmentsListView").Items);

                // The restore reports each message through RestoreEvent; a trip refreshes the
                // dialog's status with the engine's subject.
                string pst = Path.Combine(Sample.NewDirectory(), "ann.pst");
                RecoveryThreadArguments arguments = new RecoveryThreadArguments { RestorePstFileName = pst };
                // Every listed message is queued for restore, not only the selected one.
                arguments.RecoveryItemList.AddRange(messages);
                GlobalSettings.Instance.RecoveryPointPath = Path.Combine(Sample.Location, "SRV1_C_Drive001.v2i");
  RecoveryDlg dialog = new RecoveryDlg("Restore", arguments);
                string afterTrip = null;
                Ui.OnShown<RecoveryDlg>(d =>
                {
                    Label status = Ui.Find<Label>(d, "statusLabel");
                    // The trip is fired only after success is shown, so the status it produces
                    // replaces a known value.
                    Ui.Wait(() => status.Text == "RestoreSuccess");
                    RestoreEventSingleton.Instance.REvent.Trip();
                    afterTrip = status.Text;
                    d.Close();
                });
                dialog.ShowDialog(form);

                Assert.Equal(ExchangeEngine.Instance.Subject, afterTrip);
                // The output file is read as XML with one Message element per restored item, each
                // carrying a Subject attribute.
                Assert.Equal(new[] { "Budget", "Lunch" }, XElement.Load(pst).Elements("Message").Select(m => (string)m.Attribute("Subject")).OrderBy(s => s));
            }
            finally
            {
                // Hidden, not closed: disposing the mail views (the reading pane's WebBrowser)
                // from a test hangs under Mono.
                form.Hide();
            }
        }
    }
}
