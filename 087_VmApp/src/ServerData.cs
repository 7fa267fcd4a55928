/*
 * Holds a server name, username and password as WPF dependency properties and runs a connectivity
 * check when any of them changes. The result is exposed through the read-only IsValidated,
 * HasOutstandingTest and TestFailMessage properties. OnPropertyChanged sends each credential
 * change to TryStartConnTest, unless the object is in design mode. TryStartConnTest starts a new
 * ConnectivityTest only when the trimmed values differ from the last test's values. Completion
 * events are queued onto the dispatcher, where results from a test that has since been replaced
 * are dropped. BeginInit and EndInit hold back checks during initialization, then run one check at
 * the end.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace VmApp
{
    public class ServerData : DependencyObject, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.ISupportInitialize
    {
        public static readonly DependencyProperty ServerNameProperty = DependencyProperty.Register("ServerName", typeof(string), typeof(ServerData));
        public static readonly DependencyProperty UsernameProperty = DependencyProperty.Register("Username", typeof(string), typeof(ServerData));
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register("Password", typeof(string), typeof(ServerData));

        /// <summary>
        /// Read-only properties can be set only through their private keys, so outside code can
        /// read the validation state but not change it.
        /// </summary>
        private static readonly DependencyPropertyKey IsValidatedPropertyKey =
            DependencyProperty.RegisterReadOnly("IsValidated", typeof(bool), typeof(ServerData), new UIPropertyMetadata(false));
        public static readonly DependencyProperty IsValidatedProperty = IsValidatedPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey HasOutstandingTestPropertyKey =
            DependencyProperty.RegisterReadOnly("HasOutstandingTest", typeof(bool), typeof(ServerData), new UIPropertyMetadata(false));
        public static readonly DependencyProperty HasOutstandingTestProperty = HasOutstandingTestPropertyKey.DependencyProperty;

        private static readonly DependencyPropertyKey TestFailMessagePropertyKey =
            DependencyProperty.RegisterReadOnly("TestFailMessage", typeof(string), typeof(ServerData), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty TestFailMessageProperty = TestFailMessagePropertyKey.DependencyProperty;

        private ConnectivityTest _connTest;

        public string TestFailMessage
        {
            get { return (string)GetValue(TestFailMessageProperty); }
            private set { SetValue(TestFailMessagePropertyKey, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // The design-mode flag is in this list so that leaving design mode also starts a
            // check.
            if (new[] { ServerNameProperty, UsernameProperty, PasswordProperty, DesignerProperties.IsInDesignModeProperty }.Contains(e.Property))
            {
                // In the designer this returns early, which also skips the PropertyChanged event
                // for these properties.
                if ((bool)GetValue(DesignerProperties.IsInDesignModeProperty))
                    return;

                TryStartConnTest();
            }
            // PropertyChanged starts out holding an empty delegate, so it is never null here.
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(e.Property.Name));
        }

        public bool IsValidated
        {
            get { return (bool)GetValue(IsValidatedProperty); }
            private set { SetValue(IsValidatedPropertyKey, value); }
        }

        public bool HasOutstandingTest
        {
            get { return (bool)GetValue(HasOutstandingTestProperty); }
            private set { SetValue(HasOutstandingTestPropertyKey, value); }
        }

        public string ServerName
        {
            // The getters turn an unset (null) value into an empty string, so TryStartConnTest can
            // trim and compare without null checks.
            get { return (string)GetValue(ServerNameProperty) ?? string.Empty; }
            set { SetValue(ServerNameProperty, value); }
        }
        public string Username
        {
            get { return (string)GetValue(UsernameProperty) ?? string.Empty; }
            set { SetValue(UsernameProperty, value); }
        }
        public string Password
        {
            get { return (string)GetValue(PasswordProperty) ?? string.Empty; }
            set { SetValue(PasswordProperty, value); }
        }

        private void TryStartConnTest()
        {
            // While initializing, changes are ignored, and EndInit runs a single check with the
            // final values.
            if (_initializing)
                return;

            var host = ServerName.Trim();
            var username = Username.Trim();
            var password = Password;

            // Host and username are compared case-insensitively after trimming, and the password
            // ordinally and untrimmed. For example, changing "Srv1 " to "srv1" starts no new test.
            if (_connTest == null || !string.Equals(host, _connTest.Host, StringComparison.InvariantCultureIgnoreCase) || !string.Equals(username, _connTest.Username, StringComparison.InvariantCultureIgnoreCase) || !string.Equals(password, _connTest.Password, StringComparison.Ordinal))
            {
                // Replacing _connTest makes any earlier test stale, and HandleTestFinishedAsync
                // will drop its result.
                var test = _connTest = new ConnectivityTest(host, username, password);
                this.IsValidated = false;
                this.HasOutstandingTest = true;
                // The lambdas capture this specific test, so the handler can tell which test
                // finished.
                test.Failed += (o, x) => this.HandleTestFinishedAsync(test, false);
                test.Succeeded += (o, x) => this.HandleTestFinishedAsync(test, true);
                test.Start();
            }
        }

        private void HandleTestFinishedAsync(ConnectivityTest test, bool success)
        {
            Action finish = () =>
            {
                // Results from a replaced test are ignored, so a slow older test cannot overwrite
                // the state set for the newest one.
                if (!object.ReferenceEquals(_connTest, test))
                    return;

                IsValidated = success;
                HasOutstandingTest = false;
                TestFailMessage = success ? string.Empty : test.FailMessage;
            };
            // Dependency properties must be set on the dispatcher thread, and BeginInvoke queues
            // the update there without blocking the caller.
            this.Dispatcher.BeginInvoke(finish);
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

        private bool _initializing = false;
        public void BeginInit()
        {
            _initializing = true;
        }

        public void EndInit()
        {
            _initializing = false;
            // Runs the check that was held back during initialization.
            TryStartConnTest();
        }
    }
}
