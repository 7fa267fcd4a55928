/*
 * Dialog for editing central settings. On load, a background worker fetches the
 * CentralConfiguration and shows its max concurrent count and port through dependency properties,
 * and its DB timeout in minutes in a text box. OK validates the three boxes and closes without
 * saving when nothing changed and no earlier save failed. A port change needs confirmation;
 * otherwise the new values are written into the stored config, which a worker saves along with an
 * event log entry, closing the dialog on success. Enter in each box validates it and moves on, and
 * the last box triggers OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.ComponentModel;
using System.Windows.Interop;

using ObmeLix.UI.CentralManager.Resource;
using ObmeLix.UI.CentralManager.Util;

using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UIControl;

namespace ObmeLix.UI.CentralManager.Windows
{
    public partial class WndAdvancedSetting : Window
    {
        /// <summary>
        /// Links this window to its help topic for the Help button.
        /// </summary>
        private WindowHelpHandler windowHelpHandler;

        // Store the central configuration.
        private CentralConfiguration _config = null;
        // Record whether fails to update
        private bool _updateFail = false;

        #region Dependency Properties.
        /// <summary>
        /// Registered without metadata, so the value stays 0 until the load fills it.
        /// </summary>
        public static readonly DependencyProperty MaxConcurrenceNoProperty = DependencyProperty.Register("MaxConcurrenceNo", typeof(int), typeof(WndAdvancedSetting));

        public int MaxConcurrenceNo
        {
            get { return (int)GetValue(MaxConcurrenceNoProperty); }
            set { SetValue(MaxConcurrenceNoProperty, value); }
        }

        public static readonly DependencyProperty ServicePortProperty = DependencyProperty.Register("ServicePort", typeof(int), typeof(WndAdvancedSetting));
        
        public int ServicePort
        {
            get { return (int)GetValue(ServicePortProperty); }
            set { SetValue(ServicePortProperty, value); }
        }
        #endregion Dependency Properties.

        /// <summary>
        /// Constructor.
        /// </summary>
        public WndAdvancedSetting()
        {
            this.InitializeComponent();

            // We should call the Focus() here instead XAML, because this->IsActive==false in XAML
            this.TextBox_MaxConcurrence.Focus();

            // The handler shows the advanced settings help topic.
            this.windowHelpHandler = new WindowHelpHandler(this, HelpUtil.HelpTopic_CMAdvSetting);
        }

        /// <summary>
        /// Initialize the window after loading the window.
        /// </summary>
        /// <param name="sender">Event sender instance.</param>
        /// <param name="e">Event arguments.</param>
        private void This_Loaded(object sender, RoutedEventArgs e)
        {
            // The service call runs off the UI thread; the completed handler runs back on the UI
            // thread, where it can touch controls.
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (s, ex) =>
            {
                ex.Result = ServiceManager.ASDB.GetCentralConfiguration();
            };

            worker.RunWorkerCompleted += (s, ex) =>
            {
                // When the fetch fails, _config stays null, so OK does nothing for the life of the
                // dialog.
                if (ErrorReporter.CheckWorkerResult(ex) == false)
                {
                    return;
                }

                CentralConfiguration config = ex.Result as CentralConfiguration;
                if (config != null)
                {
                    this._config = config;

                    this.MaxConcurrenceNo = config.MaxConcurrentCount;
                    this.ServicePort = config.Port;
                    // DBTimeOut is held in seconds and shown in whole minutes: 150 seconds shows
                    // as 2, which OK would compare as 120 and so save.
                    this.TextBox_DbTimeout.Text = (config.DBTimeOut / 60).ToString();
                }

                this.TextBox_MaxConcurrence.SelectAll();
                this.TextBox_MaxConcurrence.Focus();
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Save the changes.
        /// </summary>
        /// <param name="sender">Event sender instance.</param>
        /// <param name="e">Event arguments.</param>
        private void Button_OK_Click(object sender, RoutedEventArgs e)
        {
            int connectionTimeout = 0;

            // Check user input.
            bool check = this.CheckUserInput(out connectionTimeout);
            // Nothing is saved while _config is null, that is, before the load finishes or after
            // it failed.
            if (check == false
                || this._config == null)
            {
                return;
            }

            // When every value matches and no earlier save failed, the dialog closes without a
            // service call.
            if (this._config.MaxConcurrentCount == this.MaxConcurrenceNo
                && this._config.Port == this.ServicePort
                && this._config.DBTimeOut == connectionTimeout * 60
                && this._updateFail == false)
            {
                this.Close();
                return;
            }

            // Answering No to the port warning keeps the dialog open and saves nothing.
            if (this._config.Port != this.ServicePort && MessageBox.Show(WPFCentralManager.MessageBox_Message_ChangePortConfirmation, WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.No)
            {
                return;
            }

            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += (s, ex) =>
            {
                // The config arrives as the worker argument, so the UI-thread field is not read
                // here.
                CentralConfiguration config = (CentralConfiguration)ex.Argument;

                // If the save throws, the log entry below is not written, and the error reaches
                // the completed handler.
                ServiceManager.ASDB.SaveCentralConfiguration(config);

                ServiceManager.ASDB.AddEventLogIntoDB(-1, LogSeverity.Information, WPFCentralManager.LogMsg_AdvSettingChanged);
            };

            worker.RunWorkerCompleted += (s, ex) =>
            {
                if (ErrorReporter.CheckWorkerResult(ex) == false)
                {
                    // The dialog stays open. The flag forces the next OK to save again even though
                    // _config already holds the new values.
                    this._updateFail = true;
                    return;
                }
                this.Close();
            };

            // Build the config object.
            this._config.MaxConcurrentCount = this.MaxConcurrenceNo;
            this._config.Port = this.ServicePort;
            this._config.DBTimeOut = connectionTimeout * 60;

            worker.RunWorkerAsync(this._config);
        }

        /// <summary>
        /// Show the help.
        /// </summary>
        private void button_Help_Click(object sender, RoutedEventArgs routedEventArgs)
        {
            this.windowHelpHandler.ShowHelp();
        }

        /// <summary>
        /// A private method to show up the warning messages.
        /// </summary>
        /// <param name="msg">Warning messages</param>
        /// <param name="tb">TextBox</param>
        private void ShowWarning(string msg, TextBox tb)
        {
            // Show the warning.
            MessageBox.Show(msg, WPFCentralManager.MessageBox_CaptionWarning, MessageBoxButton.OK, MessageBoxImage.Warning);

            // A null box gets no focus change.
            if (tb != null)
            {
                tb.SelectAll();
                tb.Focus();
            }
        }

        /// <summary>
        /// Check the user's input when click "OK" button.
        /// </summary>
        /// <param name="connectionTimeout">DB connection timeout</param>
        /// <returns>Return "true" if no error found, otherwise return "false".</returns>
        private bool CheckUserInput(out int connectionTimeout)
        {
            connectionTimeout = 0;
            int even = 0;

            // The checks run in order and stop at the first failure, so only one warning shows at
            // a time.
            if (!this.CheckMaxConcurrence() || !this.CheckServicePort() || !this.CheckDbTimeout(out even))
            {
                return false;
            }
            
            // The timeout is passed out in minutes; the caller multiplies by 60.
            connectionTimeout = even;
            return true;
        }

        /// <summary>
        /// Check the max concurrence.
        /// </summary>
        private bool CheckMaxConcurrence()
        {
            int even = 0;

            bool isNumber = Int32.TryParse(this.TextBox_MaxConcurrence.Text, out even);
            // If the value is Zero, it means no limitation. We allow user to set Zero as the max concurrence.
            if (!isNumber || even < this.TextBox_MaxConcurrence.MinUintValue || even > this.TextBox_MaxConcurrence.MaxUintValue)
            {
                string message = string.Format(WPFCentralManager.Message_InvalidMaxConcurrenceNo, this.TextBox_MaxConcurrence.MinUintValue, this.TextBox_MaxConcurrence.MaxUintValue);
                this.ShowWarning(message, this.TextBox_MaxConcurrence);

                // Selection and focus are set again after the warning box closes.
                this.TextBox_MaxConcurrence.SelectAll();
                this.TextBox_MaxConcurrence.Focus();

                return false;
            }

            return true;
        }

        private void TextBox_MaxConcurrence_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter validates this box and, if it is valid, moves to the port box.
            if (e.Key == Key.Return)
            {
                if (this.CheckMaxConcurrence())
                {
                    this.TextBox_ServicePort.Focus();
                    this.TextBox_ServicePort.SelectAll();
                }
            }
        }

        /// <summary>
        /// Check the service port.
        /// </summary>
        private bool CheckServicePort()
        {
            int even = 0;

            bool isNumber = Int32.TryParse(this.TextBox_ServicePort.Text, out even);
            // Non-numeric text and values outside the box's limits are both rejected with the same
            // message.
            if (!isNumber || even < this.TextBox_ServicePort.MinUintValue || even > this.TextBox_ServicePort.MaxUintValue)
            {
                string message = string.Format(WPFCentralManager.Message_InvalidServicePort, this.TextBox_ServicePort.MinUintValue, this.TextBox_ServicePort.MaxUintValue);
                this.ShowWarning(message, this.TextBox_ServicePort);

                this.TextBox_ServicePort.SelectAll();
                this.TextBox_ServicePort.Focus();

                return false;
            }

            return true;
        }

        private void TextBox_ServicePort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter moves on to the timeout box only when the port is valid.
                if (this.CheckServicePort())
                {
                    this.TextBox_DbTimeout.Focus();
                    this.TextBox_DbTimeout.SelectAll();
                }
            }
        }

        /// <summary>
        /// Check the DB timeout.
        /// </summary>
        private bool CheckDbTimeout(out int connectionTimeout)
        {
            connectionTimeout = 0; 
            int even = 0;
            bool ret = Int32.TryParse(TextBox_DbTimeout.Text, out even);
            // The timeout is checked in minutes against the box's limits before it is converted to
            // seconds.
            if (!ret || even < this.TextBox_DbTimeout.MinUintValue || even > this.TextBox_DbTimeout.MaxUintValue)
            {
                string message = string.Format(WPFCentralManager.Message_InvalidTimeout, this.TextBox_DbTimeout.MinUintValue, this.TextBox_DbTimeout.MaxUintValue);
                this.ShowWarning(message, TextBox_DbTimeout);

                this.TextBox_DbTimeout.Focus();
                this.TextBox_DbTimeout.SelectAll();
                
                return false;
            }
            // The valid timeout is passed out in minutes.
            connectionTimeout = even;
            return true;
        }

        private void TextBox_DbTimeout_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                int conTimeout = 0;
                if (CheckDbTimeout(out conTimeout))
                {
                    // Raising Click runs Button_OK_Click, which validates all three boxes again
                    // before saving.
                    Button_OK.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                }
 
            }
        }
    } // end of class WndAdvancedSetting
} // end of namespace ObmeLix.UI.CentralManager.Windows
