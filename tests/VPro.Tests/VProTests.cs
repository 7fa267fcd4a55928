/*
 * Integration tests that run the VPro console, its UI helpers and its licensing against the engine
 * reached through VProConnection on the local computer name. The constructor needs exactly one
 * volume mounted at C:\ and one at D:\; otherwise Single throws before any test runs. Backups run
 * asynchronously, so WaitForJob pumps Windows Forms messages until the engine reports no running
 * job. Find searches a control tree for controls of a given type, which lets the tests inspect
 * dialogs and pages they never hold references to.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Alvovio.VPro.VProConsole;
using Alvovio.VPro.VProUI;
using Alvovio.VPro.VProUI.WizardModifiableSrd;
using ManagedVipLicensing;
using VProObj;
using VProScheduler;
using Xunit;

namespace VPro.Tests
{
    // One engine (the stand-in's, per process) serves every test: each starts from no jobs, no
    // recovery points and default status policies.
    public class VProTests
    {
        private readonly VProConnection con;
        private readonly Volume c, d;

        public VProTests()
        {
            con = VProConnection.Connect(SystemInformation.ComputerName);
            foreach (ImageJob job in con.Jobs)
                con.Protector.DeleteImageJob(job.ID);
            foreach (Volume v in con.Volumes)
            {
                // get_ImagesEx returns its images as an object array, so the result is cast before
                // it is enumerated.
                foreach (VProObj.Image image in (object[])v.get_ImagesEx(eIMAGE_FILTER.eIMAGE_FILTER_ALL))
                    con.Protector.DeleteImage(image);
                // A policy with only VolumeID set replaces any policy an earlier test left on that
                // volume.
                con.Protector.SetAlertPolicy(new AlertPolicyClass { VolumeID = v.ID });
            }
            c = con.Volumes.Single(v => v.MountPoint == @"C:\");
            d = con.Volumes.Single(v => v.MountPoint == @"D:\");
        }

        private ImageJob AddJob(string name, params Volume[] volumes)
        {
            ImageJob job = new ImageJob();
            job.DisplayName = name;
            // Every job backs up to D:\Backups, so a backup of C: writes its image onto D:.
            job.Volumes = volumes.Select(v => v.ID).ToArray();
            job.Destination = @"D:\Backups";
            con.Protector.AddImageJob(job);
            return job;
        }

        // The engine runs a job on a thread of its own and ends it on the thread that started it.
        private void WaitForJob()
        {
            // RunningJobID becomes null when the job ends; DoEvents lets this thread process the
            // job's completion, which could not be delivered otherwise.
            while (con.Protector.RunningJobID != null)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void Drive_status_follows_jobs_recovery_points_and_policy_and_its_link_backs_up()
        {
            LinkLabel label = new LinkLabel();
            IAlertPolicy policy = null;
            // The status numbers are compared exactly as returned. C goes through no job, a job
            // with no image, one image, a disabled job and an exclude policy, and each step must
            // change the value as asserted.
            Assert.Equal(2, VProUtils.GetAlertStatusForVolume(con, c));
            // The policy passed is null; with no job for C, the suggested remedy is to define a
            // backup.
            Assert.Equal(VProUtils.REMEDY_ACTION.DefineBackup, VProUtils.DisplayStatusProblem(con, label, policy, c.ID));

            ImageJob job = AddJob("System", c);
            Assert.Equal(1, VProUtils.GetAlertStatusForVolume(con, c));
            Assert.Equal(3, VProUtils.GetAlertStatusForVolume(con, d));
            VProUtils.REMEDY_ACTION action = VProUtils.DisplayStatusProblem(con, label, policy, c.ID);
            Assert.Equal(VProUtils.REMEDY_ACTION.RunBackup, action);

            // Applying RunBackup starts the job, and WaitForJob then blocks until the engine has
            // no running job.
            VProUtils.FixStatusProblem(con, new Form(), action, policy, c.ID);
            WaitForJob();
            Assert.Single((object[])c.get_ImagesEx(eIMAGE_FILTER.eIMAGE_FILTER_ALL));
            Assert.Equal(0, VProUtils.GetAlertStatusForVolume(con, c));

            // After the job is disabled, C returns to the value it had with an enabled job and no
            // image, even though an image now exists.
            con.Protector.DisableImageJob(job.ID);
            Assert.Equal(1, VProUtils.GetAlertStatusForVolume(con, c));

            // An exclude policy type gives yet another value, so the policy is checked along with
            // jobs and images.
            con.Protector.SetAlertPolicy(new AlertPolicyClass { VolumeID = c.ID, PolicyType = ePOLICYLIST_TYPE.ePOLICYLIST_TYPE_EXCLUDE });
            Assert.Equal(5, VProUtils.GetAlertStatusForVolume(con, c));
        }

        [Fact]
        public void Unlicensed_copy_schedules_nothing_copies_nothing_offsite_and_backs_up_no_files()
        {
            using (SerialLicense license = new SerialLicense())
            {
                // A fresh evaluation start must report the product as unlicensed and IsEvalCopy as
                // 0; the feature flags below are then all false.
                license.StartEval();
                Assert.False(license.IsProductLicensed());
                Assert.Equal(0, license.IsEvalCopy());
            }
            LicensingAbilities abilities = new LicensingAbilities(con);
            Assert.False(abilities.IsBackupSchedulingEnabled);
            Assert.False(abilities.IsOffsiteCopyEnabled);
            Assert.False(abilities.IsFileAndFolderBackupEnabled);
        }

        [Fact]
        public void Timeline_gathers_the_future_runs_and_recovery_points_of_each_drive()
        {
            ImageJob job = AddJob("Nightly", c);
            // Daily at 22:00, starting yesterday, so the start time is already past and the
            // schedule continues from today.
            job.Task = new PQTaskClass { RepeatInterval = eINTERVAL.DAILY, StartTime = DateTime.Today.AddDays(-1).AddHours(22) };
            con.Protector.UpdateImageJob(job);
            con.Protector.DoImageJob(job.ID, eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT);
            WaitForJob();

            PageStatusTimeLine timeline = new PageStatusTimeLine();
            timeline.VProConnection = con;
            timeline.GetJobAndHistoryInformation();

            // a run each day from today to six weeks after today
            Assert.InRange(((ICollection)timeline.DatedItems["_Scheduled_" + c.ID]).Count, 42, 44);
            // The single DoImageJob run above leaves exactly one recovery point in C's history.
            Assert.Single((IEnumerable)timeline.DatedItems["_History_" + c.ID]);
            // D has no job, so it has no scheduled entry at all: the lookup returns null, not an
            // empty collection.
            Assert.Null(timeline.DatedItems["_Scheduled_" + d.ID]);
        }

        [Fact]
        public void Progress_item_shows_the_running_backup_until_it_ends()
        {
            ImageJob job = AddJob("Weekly", c);
            con.Protector.DoImageJob(job.ID, eIMAGE_TYPE.eIMAGE_TYPE_DEFAULT);
            ProtectorUtils.ShowProgressDlg(IntPtr.Zero, con.Protector, false, true);
            // The progress form is matched by its type name among the open forms, because the test
            // never holds a reference to it.
            Func<Form> box = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ProgressBox" && f.Visible);
            // The box appears asynchronously, so the test polls for up to five seconds.
            Assert.True(SpinWait.SpinUntil(() => box() != null, 5000));
            Assert.Contains(Find<Label>(box()), l => l.Text == "Weekly");
            Assert.Equal(job.ID, con.Protector.RunningJobID);

            WaitForJob();
            Assert.Single((object[])c.get_ImagesEx(eIMAGE_FILTER.eIMAGE_FILTER_ALL));
            // Messages are pumped inside the wait so that the box can close once the job has
            // ended.
            Assert.True(SpinWait.SpinUntil(() => { Application.DoEvents(); return box() == null; }, 5000));
        }

        [Fact]
        public void Timeline_keeps_a_category_in_date_order_and_shows_only_visible_categories()
        {
            Form form = new Form();
            TimeLine timeline = new TimeLine();
            timeline.Dock = DockStyle.Fill;
            timeline.SelectRows = true;
            form.Controls.Add(timeline);
            // The form is shown so the TimeLine creates the child controls that grid.Controls
            // counts.
            form.Show();
            timeline.AddTimeLineItem(new TimeLineItem(DateTime.Today.AddDays(3), Color.Blue, "C", "C", "late"));
            timeline.AddTimeLineItem(new TimeLineItem(DateTime.Today.AddDays(1), Color.Blue, "C", "C", "early"));
            timeline.AddTimeLineItem(new TimeLineItem(DateTime.Today, Color.Red, "D", "D", "today"));
            // The items were added out of date order; after the layout, category C must list them
            // by date.
            timeline.OnDatesDisplayedChanged();
            Assert.Equal(new[] { "early", "late" }, timeline.FindCategory("C").Items.Cast<TimeLineItem>().Select(i => i.Text));
            // Three items across the visible categories give three controls in the grid.
            Assert.Equal(3, timeline.grid.Controls.Count);

            timeline.FindCategory("C").Visible = false;
            // Hiding C and refreshing rebuilds the grid, leaving only D's single item.
            timeline.RefreshDisplayedItems();
            Assert.Equal("D", timeline.alOrderedVisibleCategories.Single().CategoryName);
            Assert.Equal("today", ((TimeLineElement)timeline.grid.Controls[0]).timeLineItem.Text);
            form.Close();
        }

        [Fact]
        public void Console_connects_to_the_local_engine_and_hands_the_connection_to_its_pages()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                Application.DoEvents();
                PageBase[] pages = Find<PageBase>(form).ToArray();
                // The main form has five pages; each must share a live connection, and only the
                // home page is visible.
                Assert.Equal(5, pages.Length);
                Assert.All(pages, p => Assert.True(p.Connection != null && p.Connection.IsConnected));
                Assert.IsType<PageHome>(pages.Single(p => p.Visible));
            }
        }

        private static System.Collections.Generic.IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            // The search is depth-first: a match is returned, and the search still goes inside it,
            // so nested matches are found too.
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T found in Find<T>(child))
                    yield return found;
            }
        }

        [Theory]
        [InlineData(new[] { "-SetupLor" }, ModifiableSrdMode.Add)]
        [InlineData(new[] { "-RemoveLor" }, ModifiableSrdMode.Remove)]
        [InlineData(new[] { "-CreateCustomSrd" }, ModifiableSrdMode.Create)]
        [InlineData(new[] { "-SetupLor", "-RemoveLor" }, ModifiableSrdMode.None)]
        [InlineData(new[] { "-Other" }, ModifiableSrdMode.None)]
        public void Custom_recovery_environment_mode_comes_from_exactly_one_known_switch(string[] args, ModifiableSrdMode mode)
        {
            // GetOperationMode is private, so it is reached through reflection. The data rows show
            // that two known switches together, or an unknown one, give None.
            MethodInfo getMode = Assembly.Load("VProCustomRE").GetType("Alvovio.VPro.VProCustomRE.Program")
                .GetMethod("GetOperationMode", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(mode, getMode.Invoke(null, new object[] { args }));
        }
    }
}
