/*
 * Exercises the command layer and several controls from a test process. A Command bound to a
 * ToolStripButton is expected to pass its Enabled and Checked state to the button, to run its
 * action when the button is clicked, and to be recorded by the usage analyzer. An authorizer that
 * denies keeps a command disabled and unrun. Lockdown stores a role and a method per component and
 * applies or reverses that method, and the nav bar, bread-crumb bar and progress column and cell
 * are checked on real forms.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.UsageAnalysis;
using Xunit;

namespace AlvovioUI.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Authorizer that clears Authorized on every command it is given, so the manager is
        /// expected to keep such a command from being enabled or run.
        /// </summary>
        private class DenyAll : ICommandAuthorization
        {
            public void Authorize(Command cmd)
            {
                cmd.Authorized = false;
            }
        }

        [Fact]
        public void Trigger_follows_the_command_and_its_click_runs_and_is_recorded()
        {
            // Points XDG_DATA_HOME at a folder under the temp path before anything is saved, for
            // the usage files this test reads back at the end.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            int runs = 0;
            // A null authorizer is passed here, and the command is expected to stay enabled and
            // runnable, unlike the DenyAll case below.
            CommandManager manager = new CommandManager(null);
            Command backup = new Command("BackupNow", c => runs++, null);
            manager.Commands.Add(backup);
            ToolStripButton button = new ToolStripButton();
            // Adding the button as a trigger binds it: state set on the command afterwards is
            // expected on the button, and a click on the button is expected to run the command.
            backup.Triggers.Add(button);

            // The state is changed after binding, so the asserts check that changes flow from the
            // command to the button.
            backup.Enabled = false;
            backup.Checked = true;
            Assert.False(button.Enabled);
            Assert.True(button.Checked);

            // Re-enabled after being disabled above, since the click that follows is expected to
            // run the action exactly once.
            backup.Enabled = true;
            button.PerformClick();
            Assert.Equal(1, runs);

            // Saving writes the analyzer's records to disk; the command's name is expected in the
            // action sequence file and a count of 1 in the tallies file, matching the single run.
            Analyzer.Instance.Save();
            Assert.Contains("BackupNow", File.ReadAllText(ActionSequence.FilePath));
            Assert.Contains("Count=\"1\"", File.ReadAllText(Tallies.FilePath));
        }

        [Fact]
        public void Unauthorized_command_cannot_be_enabled_or_run()
        {
            int runs = 0;
            CommandManager manager = new CommandManager(new DenyAll());
            Command remove = new Command("Remove", c => runs++, null);
            manager.Commands.Add(remove);

            // Both calls are made on a command the manager has denied: enabling is expected to be
            // undone and Execute to skip the action, so runs stays 0.
            remove.Enabled = true;
            remove.Execute();

            Assert.False(remove.Enabled);
            Assert.Equal(0, runs);
        }

        [Fact]
        public void Lockdown_applies_and_reverses_its_method()
        {
            Lockdown lockdown = new Lockdown();
            Button button = new Button();
            // The role is given with surrounding spaces, and GetRequiredRole is expected to return
            // it trimmed.
            lockdown.SetRequiredRole(button, " Admin ");
            // The stored method is Hide, but Apply below takes its method as an argument, so the
            // Disable calls act on the button whatever is stored.
            lockdown.SetLockdownMethod(button, Lockdown.Method.Hide);
            Assert.Equal("Admin", lockdown.GetRequiredRole(button));

            // The third argument chooses between applying the lock (false), which disables the
            // button, and reversing it (true), which enables it again.
            lockdown.Apply(button, Lockdown.Method.Disable, false);
            Assert.False(button.Enabled);
            lockdown.Apply(button, Lockdown.Method.Disable, true);
            Assert.True(button.Enabled);

            // The role string is split on commas, trimmed, lowercased and emptied entries dropped:
            // " Admin, ,user " gives admin and user, while a string of only spaces and commas
            // gives null rather than an empty array.
            Assert.Equal(new[] { "admin", "user" }, Lockdown.RolesStringToArray(" Admin, ,user ", false));
            Assert.Null(Lockdown.RolesStringToArray(" , ", false));
        }

        [Fact]
        public void Lockdown_leaves_a_component_open_to_its_role_in_any_case()
        {
            Lockdown lockdown = new Lockdown();
            Button button = new Button();
            lockdown.SetRequiredRole(button, "Admin");
            lockdown.SetLockdownMethod(button, Lockdown.Method.Disable);

            // Setting CurrentRoles is expected to re-evaluate the component at once: holding the
            // required role among several gives DontLock and leaves the button enabled, while
            // lacking it gives the stored Disable method and disables the button.
            lockdown.CurrentRoles = "Admin, User";
            Assert.Equal(Lockdown.Method.DontLock, lockdown.ActionFor(button));
            Assert.True(button.Enabled);

            lockdown.CurrentRoles = "User";
            Assert.Equal(Lockdown.Method.Disable, lockdown.ActionFor(button));
            Assert.False(button.Enabled);
        }

        [Fact]
        public void HighlanderNavBar_shows_an_inserted_tab_in_its_place()
        {
            // The form is shown so that the bar lays out its tabs and their Left positions are
            // real.
            Form form = new Form { Width = 900 };
            HighlanderNavBar bar = new HighlanderNavBar { Dock = DockStyle.Fill };
            form.Controls.Add(bar);
            form.Show();
            HighlanderNavBarTab home = new HighlanderNavBarTab(null, "Home");
            HighlanderNavBarTab tasks = new HighlanderNavBarTab(null, "Tasks");
            HighlanderNavBarTab tools = new HighlanderNavBarTab(null, "Tools");
            HighlanderNavBarTab status = new HighlanderNavBarTab(null, "Status");
            bar.Items.Add(home);
            bar.Items.Add(tasks);
            bar.Items.Add(tools);
            // Status is inserted at index 1 after three tabs were appended, so the expected order
            // from left to right is home, status, tasks, tools, which checks that an inserted tab
            // is placed at its index and not at the end.
            bar.Items.Insert(1, status);

            Assert.True(home.Left < status.Left);
            Assert.True(status.Left < tasks.Left);
            Assert.True(tasks.Left < tools.Left);
            form.Close();
        }

        [Fact]
        public void BreadCrumbsBar_raises_one_click_for_a_click_on_a_crumb_link()
        {
            Form form = new Form();
            BreadCrumbsBar bar = new BreadCrumbsBar { Dock = DockStyle.Top };
            form.Controls.Add(bar);
            form.Show();
            LinkLabel home = new LinkLabel { Text = "Home" };
            bar.Items.Add(home);
            bar.Items.Add(new LinkLabel { Text = "Jobs" });
            int clicks = 0;
            bar.BreadCrumbClicked += delegate { clicks++; };
            // WndProc is protected on Control, so it is fetched by reflection to hand messages
            // straight to the link.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // Sends the two messages to the home link with wParam 1 on the first and 0 on the
            // second, and an lParam holding half the link's height in its high 16 bits and 5 in
            // its low 16 bits; the pair is expected to raise BreadCrumbClicked exactly once.
            foreach (int msg in new[] { 0x201, 0x202 })
                wndProc.Invoke(home, new object[] { Message.Create(home.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), (IntPtr)((home.Height / 2 << 16) | 5)) });
            Assert.Equal(1, clicks);
            form.Close();
        }

        [Fact]
        public void Progress_column_rows_take_the_template_settings()
        {
            Form form = new Form();
            System.Windows.Forms.DataGridView grid = new System.Windows.Forms.DataGridView { Dock = DockStyle.Fill };
            DataGridViewProgressColumn column = new DataGridViewProgressColumn();
            // The template cell is set up before the column joins the grid, and rows added later
            // are expected to carry its ShowProgressText and ProgressBarText, since each new row's
            // cell is cloned from the column's CellTemplate.
            DataGridViewProgressCell template = (DataGridViewProgressCell)column.CellTemplate;
            template.ShowProgressText = true;
            template.ProgressBarText = "Copying";
            grid.Columns.Add(column);
            form.Controls.Add(grid);
            form.Show();
            grid.Rows.Add();

            DataGridViewProgressCell cell = (DataGridViewProgressCell)grid.Rows[0].Cells[0];
            Assert.True(cell.ShowProgressText);
            Assert.Equal("Copying", cell.ProgressBarText);
            form.Close();
        }

        [Fact]
        public void Progress_cell_runs_the_work_attached_before_its_start()
        {
            DataGridViewProgressCell cell = new DataGridViewProgressCell();
            System.Threading.ManualResetEvent worked = new System.Threading.ManualResetEvent(false);
            // The handler signals only when its argument is the cell itself, so the test also
            // checks what argument the work receives.
            cell.DoWork += (s, e) => { if (e.Argument == cell) worked.Set(); };
            // The handler is attached before this call; passing true is expected to start the work
            // asynchronously, and the wait gives it up to 5000 ms.
            cell.ResetAsynchronusProgress(true);
            Assert.True(worked.WaitOne(5000));
        }
    }
}
