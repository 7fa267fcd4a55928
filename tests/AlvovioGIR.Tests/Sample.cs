/*
 * Builds a temporary storage location once per run and opens it as a RecoveryPointFolder. Each
 * recovery point is a small key=value image file beside a folder with the same base name, which
 * holds the volume's files and, under Backup Information, the Exchange and SharePoint layout as
 * XML. Ui keeps one STA thread running a message loop, on which every test body runs. Its
 * timer-driven helpers act on forms as they open and pump messages while waiting.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.MessageObjectProcessor;

namespace AlvovioGIR.Tests
{
    /// <summary>
    /// A storage location with two recovery points of computer SRV1 (C:\ on 2024-05-01 and an
    /// incremental on 2024-05-02), each volume holding files, an Exchange store and a SharePoint
    /// content database, in the stand-ins' formats.
    /// </summary>
    internal static class Sample
    {
        /// <summary>
        /// The mail store's XML is written as priv1.edb in each volume: two mailboxes, the first
        /// with an Inbox of two messages and a subfolder, plus a Sent Items folder.
        /// </summary>
        internal const string Store = @"<Store>
  <Mailbox UserName=""Ann Lee"" AccountName=""ann"" LastLogonTime=""2024-05-01T08:00:00Z"">
    <Folder Name=""Inbox"">
      <Message Subject=""Budget"" From=""bob@x.example"" To=""ann@x.example"" Received=""2024-05-01T09:00:00Z"" Format=""ASCIIText""><Body>Numbers</Body><Attachment Name=""budget.txt"">MTIzNA==</Attachment></Message>
      <Message Subject=""Lunch"" From=""cy@x.example"" To=""ann@x.example"" Received=""2024-04-30T09:00:00Z"" Format=""ASCIIText""><Body>noon</Body></Message>
      <Folder Name=""Projects""/>
    </Folder>
    <Folder Name=""Sent Items""/>
  </Mailbox>
  <Mailbox UserName=""Bob Ray"" AccountName=""bob""><Folder Name=""Inbox""/></Mailbox>
</Store>";

        /// <summary>
        /// Lazy builds the location on first use, and its default thread-safe mode runs Create only
        /// once even when test classes ask for it concurrently.
        /// </summary>
        private static readonly Lazy<string> location = new Lazy<string>(() => Create(NewDirectory()));

        /// <summary>The storage location, made once per run.</summary>
        internal static string Location
        {
            get { return location.Value; }
        }

        internal static string Volume(int n)
        {
            // Volume(1) gives Location\SRV1_C_Drive001, the folder that Image makes from
            // SRV1_C_Drive001.v2i.
            return Path.Combine(Location, "SRV1_C_Drive00" + n);
        }

        internal static string NewDirectory()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call makes a new, empty
            // folder; none of these folders are deleted.
            string dir = Path.Combine(Path.GetTempPath(), "gir-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static RecoveryPointFolder Folder()
        {
            RecoveryPointFolder folder = new RecoveryPointFolder();
            // The lambda passed as the second argument returns null for every input.
            folder.Initialize(RecoveryPointAccessor.GetRecoveryPoints("SRV1", Location), v => null);
            folder.SetDefaultRecoveryPoint(0);
            return folder;
        }

        private static string Create(string root)
        {
            // The first image has the .v2i extension and the second the incremental .iv2i; their
            // copies of report.txt differ in text and last-write time.
            Image(root, "SRV1_C_Drive001.v2i", "2024-05-01T10:00:00Z", "first report", new DateTime(2024, 4, 30, 0, 0, 0, DateTimeKind.Utc));
            Image(root, "SRV1_C_Drive002.iv2i", "2024-05-02T10:00:00Z", "second report", new DateTime(2024, 5, 1, 12, 0, 0, DateTimeKind.Utc));
            // plan.txt is written after Image has created the docs folder, and only into the first
            // volume.
            File.WriteAllText(Path.Combine(root, "SRV1_C_Drive001", "docs", "plan.txt"), "plan");
            return root;
        }

        private static void Image(string root, string name, string date, string report, DateTime reportTime)
        {
            // The image file is three lines: machine name, backup date and a mount point of C:\
            // (the escaped backslash precedes the newline).
            File.WriteAllText(Path.Combine(root, name), "MachineName=SRV1\nBackupDate=" + date + "\nMountpoint=C:\\\n");
            // Dropping the extension names the volume folder, so both image files map to distinct
            // folders.
            string volume = Path.Combine(root, Path.GetFileNameWithoutExtension(name));
            Write(Path.Combine(volume, "readme.txt"), "readme");
            // Fixed UTC times keep the file dates the same on every run.
            File.SetLastWriteTimeUtc(Path.Combine(volume, "readme.txt"), new DateTime(2024, 4, 1, 0, 0, 0, DateTimeKind.Utc));
            Write(Path.Combine(volume, "docs", "report.txt"), report);
            File.SetLastWriteTimeUtc(Path.Combine(volume, "docs", "report.txt"), reportTime);
            Write(Path.Combine(volume, "Exchange", "mdb", "priv1.edb"), Store);
            // The content database's .mdf file is empty; the site's documents are the files in the
            // WSS_Content folder beside it.
            Write(Path.Combine(volume, "SharePoint", "WSS_Content.mdf"), "");
            Write(Path.Combine(volume, "SharePoint", "WSS_Content", "Shared Documents", "spec.doc"), "spec");
            Write(Path.Combine(volume, "SharePoint", "WSS_Content", "Shared Documents", "Archive", "old.doc"), "old");

            string info = Path.Combine(volume, "Backup Information");
            ExchangeInfo exchange = new ExchangeInfo { _exchangeVersion = "8.1", _binaryPath = @"C:\Exchange\bin" };
            StorageGroup group = new StorageGroup { _caption = "First Storage Group", _logPath = @"C:\Exchange\mdb", _logPrefix = "E00" };
            // The store's file path, C:\Exchange\mdb\priv1.edb, matches Exchange\mdb\priv1.edb in
            // the volume mounted at C:\.
            group._messageStores.Add(new MessageStore { _caption = "Mailbox Store", _filename = @"C:\Exchange\mdb\priv1.edb" });
            exchange._storageGroups.Add(group);
            Serialize(Path.Combine(info, "ExchangeBackup.eif"), exchange);

            // The MDF path, C:\SharePoint\WSS_Content.mdf, matches the volume's SharePoint folder.
            // The Portal web application is the node that the SharePoint test opens.
            SPSContentDBInfo database = new SPSContentDBInfo { Name = "WSS_Content", MetaDataFileName = "meta.xml" };
            database.MDFInfo.FileName = @"C:\SharePoint\WSS_Content.mdf";
            SPSWebApplication application = new SPSWebApplication { Name = "Portal" };
            application.ContentDBList.Add(database);
            SPSWebService service = new SPSWebService { Name = "Web Service" };
            service.WebAppList.Add(application);
            SPSInfo sharePoint = new SPSInfo { IsSPS2007 = true };
            sharePoint.WebSvcList.Add(service);
            Serialize(Path.Combine(info, "spsinfo.xml"), sharePoint);
        }

        private static void Write(string path, string text)
        {
            // Creates the parent folders first; CreateDirectory does nothing when a folder already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        private static void Serialize<T>(string path, T value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The serializer is built for the static type T, and File.Create truncates any file
            // already there.
            using (Stream stream = File.Create(path)) new XmlSerializer(typeof(T)).Serialize(stream, value);
        }
    }

    /// <summary>
    /// Drives the controls the way a user would: waits while the message loop runs and acts on
    /// dialogs as they open.
    /// </summary>
    internal static class Ui
    {
        /// <summary>Runs act once on the first visible form of type T, when it opens.</summary>
        internal static void OnShown<T>(Action<T> act) where T : Form
        {
            // Matches forms by type and casts each one only after it matches.
            OnShown(f => f is T, f => act((T)f));
        }

        internal static void OnShown(Func<Form, bool> match, Action<Form> act)
        {
            // A Forms timer ticks only on the thread that created it while that thread pumps
            // messages, modal loops included. Call this on the UI thread.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                // Stopping at the first match makes act run once. If no form ever matches, the
                // timer keeps ticking.
                timer.Stop();
                // BeginInvoke queues act to run after this tick returns, so the form's own message
                // loop is running by then.
                form.BeginInvoke(new MethodInvoker(() => act(form)));
            };
            timer.Start();
        }

        /// <summary>
        /// Set once on the UI thread and shared by every test in the run.
        /// </summary>
        private static SynchronizationContext ui;

        /// <summary>
        /// Runs body on the one UI thread of the test run, as a program's main thread runs its
        /// message loop: workers report back to it through its synchronization context.
        /// </summary>
        internal static void Run(Action body)
        {
            // The lock ensures that test classes running concurrently start only one UI thread.
            lock (typeof(Ui))
            {
                if (ui == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread thread = new Thread(() =>
                    {
                        ui = new WindowsFormsSynchronizationContext();
                        SynchronizationContext.SetSynchronizationContext(ui);
                        // The caller waits for this signal, so ui is assigned before anything is
                        // posted to it.
                        ready.Set();
                        // Running without a form keeps the loop going for the life of the process;
                        // because the thread is a background thread, it doesn't keep the process
                        // alive.
                        Application.Run();
                    });
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.IsBackground = true;
                    thread.Start();
                    ready.WaitOne();
                }
            }
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Runs body on the UI thread, catching any exception there so it can be rethrown on
            // the test's thread.
            ui.Post(state =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }, null);
            // After 3 minutes the test fails, though body may still be running on the UI thread.
            if (!done.WaitOne(TimeSpan.FromMinutes(3))) throw new TimeoutException("The UI thread did not finish.");
            // Rethrowing through ExceptionDispatchInfo keeps the exception's original stack trace.
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        internal static void Wait(Func<bool> done)
        {
            // DoEvents keeps the UI thread handling events and timers while it waits, so call this
            // only on the UI thread. It fails after 60 s.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            // Searches every descendant; Single throws when no control, or more than one, has that
            // name.
            return (T)root.Controls.Find(name, true).Single();
        }

        internal static string Texts(Control root)
        {
            // Joins the text of the control and of all its descendants with newlines, depth first,
            // so a test can look for any wording in a form.
            return root.Text + "\n" + string.Join("\n", root.Controls.Cast<Control>().Select(Texts));
        }

        internal static Form Host(Control view)
        {
            Form form = new Form { ClientSize = new System.Drawing.Size(900, 600) };
            view.Dock = DockStyle.Fill;
            form.Controls.Add(view);
            // DoEvents lets the shown form process its pending messages before the test uses the
            // view.
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Clicks a link as the user does.</summary>
        internal static void ClickLink(LinkLabel link)
        {
            // Calls the protected OnLinkClicked with the first link, which raises LinkClicked as a
            // real click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>Clicks the button with this text, as the user does.</summary>
        internal static void Click(Control root, string text)
        {
            // Takes the first button, at any depth, whose text matches exactly.
            All(root).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        /// <summary>Answers the next file dialog with the given file.</summary>
        internal static void SaveAs(string file)
        {
            // Matches the file dialog by its type name, types the path into its first editable
            // combo box and clicks the button whose text is Save once any & mnemonic marker is
            // removed.
            OnShown(f => f.GetType().Name == "DialogForm", f =>
            {
                All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            });
        }

        internal static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            // Pre-order: each control comes before its own descendants.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
