/*
 * Wizard page that shows the central configuration settings read from CentralConfiguration.Current
 * and asks the user to confirm a warning before going on. ForceUpdate rebuilds the summary text
 * each time the control loads. CanGoNext blocks the step unless the warning is acknowledged with
 * OK, while GoNext itself returns true without further checks.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using ALROREN.CentralManager.CentralInstallConfig.Resources;
using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    /// <summary>
    /// Interaction logic for CtrlSummary.xaml
    /// </summary>
    public partial class CtrlSummary : UserControl,
                                       IInstallConfigWizard
    {
        public CtrlSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lets the host set the header text; ForceUpdate overwrites it with the central-server
        /// header when a configuration file exists.
        /// </summary>
        public void SetHeaderText(string txt)
        {
            descHeader.Text = txt;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ForceUpdate();
        }

        public string GetDescription()
        {
            return Installation.WizardDesc_Summary;
        }

        public bool InputsValid()
        {
            return true;
        }

        public bool CanGoNext()
        {
            // Only OK proceeds; Cancel or closing the box keeps the wizard on this page.
            if (System.Windows.MessageBox.Show(Installation.Message_StopPellaRaBeforeInstallation,
                                                     Installation.MessageBox_CaptionWarning,
                                                     MessageBoxButton.OKCancel,
                                                     MessageBoxImage.Warning) != MessageBoxResult.OK)
            { 
                return false;
            }

            return true;
        }

        public bool GoNext()
        {
            return true;
        }

        public void GoPrev()
        {
            // do nothing
        }

        public bool NeedIgnore()
        {
            return false;
        }

        public void ForceUpdate()
        {
            if (CentralConfiguration.Current.ConfigFileExist())
            {
                descHeader.Text = Installation.Header_Summary_CentralServerInfo;
            }

            this.TextBox_Summary.Clear();
            string strDBPath = string.Format("{0} {1}", Installation.Header_DBPath, CentralConfiguration.Current.DBSetting.DBFilePath);
            string strServicePort = string.Format("{0} {1}", Installation.Header_ServicePort, CentralConfiguration.Current.ServicePort);
            string strSQLServer = string.Format("{0} {1}", Installation.Header_SQLServer, CentralConfiguration.Current.DBSetting.SqlServer);
            string strAuthType = string.Empty;
            // An authentication type other than Windows or SQLServer leaves only the header label
            // on that line.
            switch (CentralConfiguration.Current.DBSetting.AuthType)
            {
                case AuthenticationType.Windows:
                    strAuthType = Installation.DBAuthType_WinNT;
                    break;
                case AuthenticationType.SQLServer:
                    strAuthType = Installation.DBAutyType_Mixed;
                    break;
            }
            string strDBAuth = string.Format("{0} {1}", Installation.Header_AuthType, strAuthType);
            // Lines run port, database path, SQL Server, authentication, each separated by a blank
            // line made of two newlines.
            this.TextBox_Summary.Text = string.Format("{0}{4}{4}{1}{4}{4}{2}{4}{4}{3}", strServicePort, strDBPath, strSQLServer, strDBAuth, Environment.NewLine);
        }
    }
}
