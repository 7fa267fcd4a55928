/*
 * Wizard page that lets the user choose a central, branch or no-change configuration and records
 * the choice in GlobalConfiguration.ConfigServerType. When the control loads, ForceUpdate reads
 * the SQL Server major version and the stored server type. It uses them to disable the central
 * choice where it cannot apply and to pre-check the stored choice. GoNext first runs CanGoNext,
 * which for a branch choice may ask the user about an edge server and set
 * GlobalConfiguration.IsRemoveEdgeConfig. It then saves the choice and raises ConfigTypeChanged.
 */
#region using

using System;

using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using ALROREN.CentralManager.CentralInstallConfig.Resources;
using ObmeLix.CentralDashboard.CentralInstallConfig.Interfaces;
using ObmeLix.CentralDashboard.CentralInstallConfig.Utilities;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using ObmeLix.CentralDashboard.RemotingService;
using static ObmeLix.CentralDashboard.CentralManager.Utilities.ASDB;

#endregion

namespace ObmeLix.CentralDashboard.CentralInstallConfig.Controls
{
    public partial class CtrlConfigTypeSelection : UserControl,
                                                   IInstallConfigWizard
    {
        public delegate void ConfigTypeDelegate();

        #region Public Property

        /// <summary>
        /// GoNext invokes this after the choice is saved and does not check it for null, so it must
        /// be assigned before the page can advance.
        /// </summary>
        public ConfigTypeDelegate ConfigTypeChanged;

        #endregion Public Property

        #region PUBLIC

        public CtrlConfigTypeSelection()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ForceUpdate();
        }

        public string GetDescription()
        {
            return Installation.WizardDesc_SelectConfigType;
        }

        public bool InputsValid()
        {
            return true;
        }

        public bool CanGoNext()
        {
            // Only a branch choice needs the edge check; central and no-change proceed without
            // one.
            return this.ckBox_Branch.IsChecked.Value ? CanGoNextWithBranch() : true;
        }

        /// <summary>
        /// Refreshes the edge configuration and, if this server is managed by an edge server, asks
        /// with that server's name whether to continue. Yes marks the edge configuration for
        /// removal in GlobalConfiguration and proceeds; No keeps the user on this page.
        /// </summary>
        private bool CanGoNextWithBranch()
        {
            EdgeConfig edgeConfig = EdgeConfig.GetEdgeConfigInstance();
            edgeConfig.Refresh();
            if (edgeConfig.IsManageByEdge())
            {
                string strMsg = string.Format(Installation.MessageWithFormat_ServerIsManagedByEdge, edgeConfig.GetEdgeServerName());
                if (MessageBox.Show(strMsg, Installation.MessageBox_CaptionWarning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    GlobalConfiguration.IsRemoveEdgeConfig = true;
                    return true;
                }

                return false;
            }
            return true;
        }

        public bool GoNext()
        {
            if (!CanGoNext())
            {
                return false;
            }
            // The choice is saved before ConfigTypeChanged runs, so handlers read the new
            // ConfigServerType.
            GetUpdate();
            this.ConfigTypeChanged();
            return true;
        }

        public void GoPrev()
        {
            //do nothing
        }

        public bool NeedIgnore()
        {
            return false;
        }

        public void ForceUpdate()
        {
            int ver = GetSQLServerVersion();

            // A version of 0 from a failed query also counts as below 9, so central is disabled
            // whenever the version cannot be read.
            if (GlobalConfiguration.SQLServerType == ServerType.SQLE || ver < 9)
            {
                this.ckBox_Central.IsEnabled = false;
            }

            // A stored Central choice is honoured only for SQLX with major version 9 or higher;
            // otherwise Branch is checked instead.
            switch (GlobalConfiguration.ConfigServerType)
            {
                case ConfigType.Central:
                    if (GlobalConfiguration.SQLServerType == ServerType.SQLX && ver >= 9)
                    {
                        this.ckBox_Central.IsChecked = true;
                        this.ckBox_Central.Focus();
                    }
                    else
                    {
                        this.ckBox_Branch.IsChecked = true;
                        this.ckBox_Branch.Focus();
                    }
                    break;
                case ConfigType.Branch:
                    this.ckBox_Branch.IsChecked = true;
                    this.ckBox_Branch.Focus();
                    break;
                case ConfigType.NoChange:
                    this.ckBox_NoChange.IsChecked = true;
                    this.ckBox_NoChange.Focus();
                    break;
                default:
                    break;
            }
        }

        #endregion PUBLIC

        #region PRIVATE

        /// <summary>
        /// Checked in the order central, then branch; anything else, including no box checked, is
        /// saved as NoChange.
        /// </summary>
        private void GetUpdate()
        {
            if (this.ckBox_Central.IsChecked.Value)
            {
                GlobalConfiguration.ConfigServerType = ConfigType.Central;
            }
            else if (this.ckBox_Branch.IsChecked.Value)
            {
                GlobalConfiguration.ConfigServerType = ConfigType.Branch;
            }
            else
            {
                GlobalConfiguration.ConfigServerType = ConfigType.NoChange;
            }
        }

        /// <summary>
        /// Reads ProductVersion as char(32) and parses the part before the first dot, so
        /// 10.50.1600.1 gives 10; a value without a dot is parsed whole. Any failure, whether in
        /// connecting, querying or parsing, returns 0.
        /// </summary>
        private int GetSQLServerVersion()
        {
            int ret = 0;

            try
            {
                using (SyncSecurity.Impersonate())
                {
                    using (SqlConnection conn = new SqlConnection(CentralConfiguration.Current.DBSetting.ASDBConnString))
                    {
                        conn.Open();
                        SqlCommand cmd = conn.CreateCommand();
                        cmd.CommandText = "SELECT CONVERT(char(32), SERVERPROPERTY('ProductVersion')) as version";
                        cmd.CommandTimeout = CentralConfiguration.Current.DBSetting.TimeOut;
                        DataTable dt = new DataTable("version");
                        dt.Load(cmd.ExecuteReader());

                        if (dt.Rows.Count > 0)
                        {
                            string strVersion = dt.Rows[0]["version"].ToString();
                            if (!string.IsNullOrEmpty(strVersion) && strVersion.Length > 0)
                            {
                                int nIndex = strVersion.IndexOf('.');
                                if (nIndex > 0)
                                    ret = int.Parse(strVersion.Substring(0, nIndex));
                                else
                                    ret = int.Parse(strVersion);
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        #endregion PRIVATE
	}
}
