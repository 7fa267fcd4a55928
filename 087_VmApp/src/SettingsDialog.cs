/*
 * Edits application settings in a dialog: on initialization the controls are filled from the
 * static Settings values and the stored server credentials, and OK copies the control state back
 * and saves it. Servers are added through a command whose availability depends on the server and
 * username boxes both holding non-blank text. Nothing is written to Settings unless OK is pressed;
 * Cancel only closes the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace VmApp {
    public partial class SettingsDialog {
        public SettingsDialog() {
            this.InitializeComponent();
            // The native window handle exists only from SourceInitialized onward, so the style
            // bits that hide the maximize and minimize buttons are cleared here rather than in the
            // constructor.
            this.SourceInitialized += delegate {
                var windowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
                var value = NativeMethods.GetWindowLong(windowHandle, NativeMethods.GWL_STYLE);
                value = value & ~NativeMethods.WS_MAXIMIZEBOX & ~NativeMethods.WS_MINIMIZEBOX;
                NativeMethods.SetWindowLong(windowHandle, NativeMethods.GWL_STYLE, value);
            };
        }

        protected override void OnInitialized(EventArgs e) {
            base.OnInitialized(e);
            // The cast truncates fractional seconds, so an interval of 90.7 seconds shows as 90.
            nudPollingInterval.Value = (int)Settings.PollingInterval.TotalSeconds;
            this.cbMinimizeToTray.IsChecked = Settings.MinimizeToTray;
            this.cbAutoStart.IsChecked = Settings.RunOnLogin;
            this.cbStartMinimized.IsChecked = Settings.StartMinimized;
            // Prompting takes precedence over snapshotting, so exactly one restart radio button
            // ends up checked.
            if(Settings.PromptBeforeRestart) {
                this.rbPrompt.IsChecked = true;
            } else if(Settings.SnapshotBeforeRestart) {
                this.rbAlwaysSnapshot.IsChecked = true;
            } else {
                this.rbNeverSnapshot.IsChecked = true;
            }
            

            foreach(var server in Settings.Servers) {
                this.svrList.AddServer(server, Settings.GetUsernameForServer(server),
                    Settings.GetPasswordForServer(server));
            }
            
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            // The maps are keyed by server name, so a repeated name keeps only its last username
            // and password.
            Dictionary<string, string> usernames = new Dictionary<string, string>();
            Dictionary<string, string> passwords = new Dictionary<string, string>();
            foreach(var server in this.svrList.ServerNames) {
                usernames[server] = this.svrList.GetUsernameForServerName(server);
                passwords[server] = this.svrList.GetPasswordForServerName(server);
            }

            Settings.PollingInterval = TimeSpan.FromSeconds((double) this.nudPollingInterval.Value);

            Settings.RunOnLogin = this.cbAutoStart.IsChecked ?? false;
            Settings.MinimizeToTray = this.cbMinimizeToTray.IsChecked ?? false;
            Settings.StartMinimized = this.cbStartMinimized.IsChecked ?? false;
            Settings.ShowWizard = false;

            // A null radio state counts as prompting, and in that branch SnapshotBeforeRestart
            // keeps its previous value.
            bool prompt = this.rbPrompt.IsChecked ?? true;
            if(prompt) {
                Settings.PromptBeforeRestart = true;
            } else {
                Settings.PromptBeforeRestart = false;
                Settings.SnapshotBeforeRestart = this.rbAlwaysSnapshot.IsChecked ?? false;
            }
            
            Settings.EncryptPasswords = true;

            Settings.SaveSettings(this.svrList.ServerNames, usernames, passwords);

            // Setting DialogResult to true tells the caller of ShowDialog that settings were
            // saved; the Cancel path leaves it unset.
            this.DialogResult = true;
            this.Close();
        }

        private void txtServer_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            CheckEnableAdd();
        }

        private void txtUsername_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            CheckEnableAdd();
        }

        private bool CheckEnableAdd() {
            // The assignment both updates the Add button and returns the result to the command's
            // CanExecute, and whitespace-only text counts as empty.
            return this.btnAddSvr.IsEnabled = this.txtServer.Text.Trim().Length > 0 &&
                                              this.txtUsername.Text.Trim().Length > 0;
        }

        private void cmdNewServer_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = CheckEnableAdd();
        }

        private void cmdNewServer_Executed(object sender, ExecutedRoutedEventArgs e) {
            // Server and username are trimmed but the password is stored as typed. The fields are
            // cleared and focus returns to the server box, ready for the next entry.
            this.svrList.AddServer(this.txtServer.Text.Trim(), this.txtUsername.Text.Trim(), this.txtPassword.Password);
            this.txtPassword.Clear();
            this.txtServer.Clear();
            this.txtUsername.Clear();

            this.txtServer.Focus();
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e) {
            new AboutWindow() { Owner = this }.ShowDialog();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e) {
            App.LaunchHelp();
        }
    }
}
