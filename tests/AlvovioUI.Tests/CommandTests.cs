using System;
using System.IO;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.UI.UsageAnalysis;
using Xunit;

namespace AlvovioUI.Tests
{
    public class CommandTests
    {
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
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "alvovio-ui-tests"));
            int runs = 0;
            CommandManager manager = new CommandManager(null);
            Command backup = new Command("BackupNow", c => runs++, null);
            manager.Commands.Add(backup);
            ToolStripButton button = new ToolStripButton();
            backup.Triggers.Add(button);

            backup.Enabled = false;
            backup.Checked = true;
            Assert.False(button.Enabled);
            Assert.True(button.Checked);

            backup.Enabled = true;
            button.PerformClick();
            Assert.Equal(1, runs);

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
            lockdown.SetRequiredRole(button, " Admin ");
            lockdown.SetLockdownMethod(button, Lockdown.Method.Hide);
            Assert.Equal("Admin", lockdown.GetRequiredRole(button));

            lockdown.Apply(button, Lockdown.Method.Disable, false);
            Assert.False(button.Enabled);
            lockdown.Apply(button, Lockdown.Method.Disable, true);
            Assert.True(button.Enabled);

            Assert.Equal(new[] { "admin", "user" }, Lockdown.RolesStringToArray(" Admin, ,user ", false));
            Assert.Null(Lockdown.RolesStringToArray(" , ", false));
        }
    }
}
