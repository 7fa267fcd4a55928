/*
 * Checks RandomAccessDialog and ProgressDialog on the test's own thread. Each modal dialog is
 * closed from its Shown handler or from a timer, since ShowDialog returns only when the dialog
 * closes. XDG_DATA_HOME is pointed at a temporary folder before any dialog is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Alvovio.UI.Forms;
using Xunit;

namespace AlvovioUI.Tests
{
    public class DialogTests
    {
        private static RandomAccessDialog NewDialog()
        {
            // Two pages without names, which is enough for the size and position test.
            return new RandomAccessDialog(new List<RandomAccessDialogPage>
            {
                new RandomAccessDialogPage { PageTitle = "General", HeaderTitle = "General" },
                new RandomAccessDialogPage { PageTitle = "Schedule", HeaderTitle = "Schedule" }
            });
        }

        [Fact]
        public void RandomAccessDialog_remembers_its_size_and_position()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            RandomAccessDialog first = NewDialog();
            // The first dialog's size and position, changed once it is showing, are expected to be
            // kept when it closes.
            first.Shown += delegate
            {
                first.Size = new Size(701, 503);
                first.Location = new Point(41, 37);
                first.Close();
            };
            first.ShowDialog();

            Size size = Size.Empty;
            Point location = Point.Empty;
            // The second dialog reports the size and position it was given when it opened, which
            // must match what the first one left.
            RandomAccessDialog second = NewDialog();
            second.Shown += delegate
            {
                size = second.Size;
                location = second.Location;
                second.Close();
            };
            second.ShowDialog();

            Assert.Equal(new Size(701, 503), size);
            Assert.Equal(new Point(41, 37), location);
        }

        [Fact]
        public void RandomAccessDialog_shows_the_page_asked_for_when_groups_interleave()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            RandomAccessDialogPage general = new RandomAccessDialogPage { Name = "General", PageTitle = "General", PageGroup = "Job" };
            RandomAccessDialogPage network = new RandomAccessDialogPage { Name = "Network", PageTitle = "Network", PageGroup = "Computer" };
            RandomAccessDialogPage schedule = new RandomAccessDialogPage { Name = "Schedule", PageTitle = "Schedule", PageGroup = "Job" };
            RandomAccessDialog dialog = new RandomAccessDialog(new List<RandomAccessDialogPage> { general, network, schedule });
            // The flags start as the failing values, so the test fails if Shown never runs.
            bool scheduleShown = false, networkShown = true;
            dialog.Shown += delegate
            {
                // Pages of the Job group are split by a Computer page; asking for Schedule by name
                // must show it and hide Network.
                dialog.ShowPage("Schedule");
                scheduleShown = schedule.Visible;
                networkShown = network.Visible;
                dialog.Close();
            };
            dialog.ShowDialog();

            Assert.True(scheduleShown);
            Assert.False(networkShown);
        }

        [Fact]
        public void ProgressDialog_shows_after_an_alert_and_the_about_box()
        {
            // The README's order: an alert and the about box, each closed by the user, then the progress dialog.
            System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 };
            // Each tick closes the last form in OpenForms; it ticks inside the modal loops of the
            // alert and the about box, playing the user.
            user.Tick += delegate { if (Application.OpenForms.Count > 0) Application.OpenForms[Application.OpenForms.Count - 1].Close(); };
            user.Start();
            AlertDialog.ShowError("Backup", "The backup could not start.", new InvalidOperationException("disk full"));
            new AboutBox().ShowDialog();
            user.Stop();

            ProgressDialog progress = new ProgressDialog("Copying", ProgressDialog.ProgressControlStyle.Determinate,
                new ArrayList { new ProgressDialog.Task("Step one", 0, 10, 1) }, true, true, true);
            progress.Show();
            // ProgressBox is matched by its type name. SpinUntil polls for up to 5 s for the box
            // to appear, then for it to go once the dialog closes.
            Func<Form> box = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ProgressBox" && f.Visible);
            Assert.True(SpinWait.SpinUntil(() => box() != null, 5000));
            progress.Close();
            Assert.True(SpinWait.SpinUntil(() => box() == null, 5000));
        }
    }
}
