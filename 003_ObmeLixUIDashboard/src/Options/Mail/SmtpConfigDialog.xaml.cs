/*
 * A WPF dialog that edits the SMTP settings under system.net/mailSettings in the running
 * executable's own configuration file. The load handler reads host, port, user name, password and
 * sender address, and copies only non-empty or positive values over the dependency-property
 * defaults. The password goes straight into the password box rather than into a property. On OK,
 * every value is written back, the smtp section is encrypted with the DPAPI provider if it is not
 * already, the file is saved, and the cached section is refreshed.
 */
using System.Windows.Controls;
using Netsy = System.Net;
using Configsy = System.Configuration;

namespace ObmeLix.UI.Dashboard.Options.Mail
{
    /// <summary>
    /// SmtpConfigDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SmtpConfigDialog : System.Windows.Window, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// These defaults stay visible whenever the configuration holds an empty host, user name or
        /// address, or a port of zero, because LoadEmailSettings skips such values.
        /// </summary>
        public static readonly System.Windows.DependencyProperty SmtpHostProperty
            = System.Windows.DependencyProperty.Register("SmtpHost", typeof(string), typeof(SmtpConfigDialog),
                new System.Windows.PropertyMetadata("smtp.example"));

        public static readonly System.Windows.DependencyProperty SmtpPortProperty 
            = System.Windows.DependencyProperty.Register("SmtpPort", typeof(int), typeof(SmtpConfigDialog),
                new System.Windows.PropertyMetadata(25));

        public static readonly System.Windows.DependencyProperty UserNameProperty 
            = System.Windows.DependencyProperty.Register("UserName", typeof(string), typeof(SmtpConfigDialog),
                new System.Windows.PropertyMetadata(@"workgroup\smtpuser"));

        public static readonly System.Windows.DependencyProperty EmailAddressProperty
            = System.Windows.DependencyProperty.Register("EmailAddress", typeof(string), typeof(SmtpConfigDialog),
                new System.Windows.PropertyMetadata("sender@smtp.example"));

        /// <summary>
        /// WPF bindings write through SetValue and bypass this CLR setter, so PropertyChanged is
        /// raised only when code assigns the property directly.
        /// </summary>
        public string SmtpHost
        {
            get { return (string)GetValue(SmtpHostProperty); }
            set
            {
                SetValue(SmtpHostProperty, value);
                OnPropertyChanged("SmtpHost");
            }
        }

        public int SmtpPort
        {
            get { return (int)GetValue(SmtpPortProperty); }
            set
            {
                SetValue(SmtpPortProperty, value);
                OnPropertyChanged("SmtpPort");
            }
        }

        public string UserName
        {
            get { return (string)GetValue(UserNameProperty); }
            set
            {
                SetValue(UserNameProperty, value);
                OnPropertyChanged("UserName");
            }
        }

        public string EmailAddress
        {
            get { return (string)GetValue(EmailAddressProperty); }
            set
            {
                SetValue(EmailAddressProperty, value);
                OnPropertyChanged("EmailAddress");
            }
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler that unsubscribes between the null
            // check and the call from causing a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }


        public SmtpConfigDialog()
        {
            InitializeComponent();
        }
 

        #region

        private void This_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            LoadEmailSettings();
        }

        #endregion

        #region

        /// <summary>
        /// The settings are stored before DialogResult is set, so if StoreEmailSettings throws (for
        /// example when saving fails), the dialog stays open with no result.
        /// </summary>
        private void button_OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            StoreEmailSettings();
            this.DialogResult = true;
            this.Close();
        }

        #endregion

        #region

        private void LoadEmailSettings()
        {
            // ConfigurationUserLevel.None opens the executable's shared .config file, not a
            // per-user file.
            Configsy.Configuration config = Configsy.ConfigurationManager.OpenExeConfiguration(
                Configsy.ConfigurationUserLevel.None);
            Netsy.Configuration.MailSettingsSectionGroup msg 
                = Netsy.Configuration.NetSectionGroup.GetSectionGroup(config).MailSettings;
            Netsy.Configuration.SmtpSection smtp = msg.Smtp;
            Netsy.Configuration.SmtpNetworkElement network = smtp.Network;

            // A config with an empty host and port 0 leaves SmtpHost at "smtp.example" and
            // SmtpPort at 25.
            if (!string.IsNullOrEmpty(network.Host))
            {
                this.SmtpHost = network.Host;
            }
            if (network.Port > 0)
            {
                this.SmtpPort = network.Port;
            }
            if (!string.IsNullOrEmpty(network.UserName))
            {
                this.UserName = network.UserName;
            }
            if (!string.IsNullOrEmpty(network.Password))
            {
                // If the section was stored encrypted, the configuration API decrypts it on read,
                // so this is the plain password.
                this.passwordBox_Password.Password = network.Password;
            }
            if (!string.IsNullOrEmpty(smtp.From))
            {
                this.EmailAddress = smtp.From;
            }
            
        }

        private void StoreEmailSettings()
        {
            Configsy.Configuration config = Configsy.ConfigurationManager.OpenExeConfiguration(
                Configsy.ConfigurationUserLevel.None);
            Netsy.Configuration.MailSettingsSectionGroup msg
                = Netsy.Configuration.NetSectionGroup.GetSectionGroup(config).MailSettings;
            Netsy.Configuration.SmtpSection smtp = msg.Smtp;
            Netsy.Configuration.SmtpNetworkElement network = smtp.Network;

            // Unlike loading, every value is written, including empty strings, so clearing a field
            // in the dialog clears it in the file.
            network.Host = this.SmtpHost;
            network.Port = this.SmtpPort;
            network.UserName = this.UserName;
            network.Password = this.passwordBox_Password.Password;
            // DefaultCredentials is set to true only when no user name was entered, so that an
            // entered user name and password are used.
            network.DefaultCredentials = string.IsNullOrEmpty(this.UserName);
            smtp.From = this.EmailAddress;

            // The check avoids protecting a section that is already encrypted; the section is
            // encrypted when Save writes it.
            if (!smtp.SectionInformation.IsProtected)
            {
                smtp.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
            }

            config.Save();

            // Without this refresh, ConfigurationManager in this process would keep serving the
            // cached smtp section read before the save.
            Configsy.ConfigurationManager.RefreshSection("system.net/mailSettings/smtp");
        }

        #endregion


    }

}
