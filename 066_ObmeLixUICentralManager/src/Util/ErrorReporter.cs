/*
 * Turns the outcome of a BackgroundWorker run into a success flag and, when asked, shows a
 * matching error box. Service faults carry a numeric code in their fault code name; it is parsed
 * and looked up in a fixed table of localized messages. Faulted channels and all other exceptions
 * get generic messages. ReportError is also public for direct use; it shows the message box and
 * parents it to the main window when there is one.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using ObmeLix.UI.Dashboard.Resource;
using ObmeLix.UI.CentralManager.Resource;
using System.ServiceModel;

namespace ObmeLix.UI.CentralManager.Util
{
    public static class ErrorReporter
    {
        /// <summary>
        /// Message text is read from the resources once, when the type initializes, and is not
        /// refreshed later.
        /// </summary>
        static private readonly Dictionary<ErrorCode, string> _errMsgMap = new Dictionary<ErrorCode, string> {
                                                                                    { ErrorCode.BadParameter        , WPFCentralManager.ErrorMessage_BadParameter },
                                                                                    { ErrorCode.DBError             , WPFCentralManager.ErrorMessage_DBError },
                                                                                    { ErrorCode.UnknownError        , WPFCentralManager.ErrorMessage_UnknownError },
                                                                                    { ErrorCode.Failed              , WPFCentralManager.ErrorMessage_Failed },
                                                                                    { ErrorCode.Timeout             , WPFCentralManager.ErrorMessage_Timeout },
                                                                                    { ErrorCode.BranchIDNotFound    , WPFCentralManager.ErrorMessage_BranchIdNotFound },
                                                                                    { ErrorCode.BranchGroupIDNotFound, WPFCentralManager.ErrorMessage_BranchGroupIdNotFound },
                                                                                    { ErrorCode.NameHasBeenUsed     , WPFCentralManager.ErrorMessage_NameHasBeenUsed },
                                                                                    { ErrorCode.PortIsInUse         , WPFCentralManager.ErrorMessage_PortIsInUse },
                                                                                    { ErrorCode.FailedToSaveConfiguration, WPFCentralManager.ErrorMessage_FailedToSaveConfiguration },
                                                                                    { ErrorCode.FailedToRestartService, WPFCentralManager.ErrorMessage_FailedToRestartService },
                                                                                    { ErrorCode.LicenseExpired      , null },
                                                                                    { ErrorCode.FailedToRemoveLicense, WPFCentralManager.ErrorMessage_FailedToRemoveLicense }
                                                                                };

        private static ErrorCode? GetErrorCode(FaultException e)
        {
            try
            {
                // Expects the fault code name to be an integer string; any parse failure yields
                // null instead of throwing. An integer with no matching enum member still casts,
                // then misses the table and gets the generic message.
                return (ErrorCode)int.Parse(e.Code.Name);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool CheckWorkerResult(RunWorkerCompletedEventArgs e, bool promptError)
        {
            // A cancelled run counts as a failure but is never reported, whatever promptError
            // says.
            if (e.Cancelled)
            {
                return false;
            }

            if (e.Error != null)
            {
                if (promptError)
                {
                    // FaultException is tested first, so the faulted-channel check only sees
                    // errors that are not service faults.
                    FaultException fe = e.Error as FaultException;

                    // loads correct description
                    if (fe != null)
                    {     
                        ErrorCode? ec = GetErrorCode(fe);
                        if ((ec != null) && _errMsgMap.ContainsKey((ErrorCode)ec))
                        {
                            // LicenseExpired maps to null, so ReportError returns without showing
                            // a box for that code. Codes missing from the table fall back to the
                            // generic message.
                            ReportError(_errMsgMap[(ErrorCode)ec]);
                        }
                        else
                        {
                            ReportError(WPFCentralManager.ErrorMessage_Other);
                        }
                    }
                    else if (e.Error is CommunicationObjectFaultedException)
                    {
                        ReportError(WPFDashboard.FailedConnToServer);
                    }
                    else
                    { 
                        ReportError(WPFCentralManager.ErrorMessage_Other);
                    }
                }

                // Any error returns false, whether or not it was shown.
                return false;
            }
            else
            {
                return true;
            }
        }

        public static bool CheckWorkerResult(RunWorkerCompletedEventArgs e)
        {
            // Shorthand that always prompts.
            return CheckWorkerResult(e, true);
        }


        public static void ReportError(string msg)
        {
            // Null messages are ignored, which is how table entries without text stay silent.
            if (msg == null)
            {
                return;
            }

            // With a main window, the box is owned by that window and stays on top of it;
            // otherwise it is shown unowned.
            Window currentWindow = Application.Current.MainWindow;

            if (currentWindow != null)
            {
                MessageBox.Show(currentWindow, msg, WPFCentralManager.MessageBox_CaptionError, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
            else
            {
                MessageBox.Show(msg, WPFCentralManager.MessageBox_CaptionError, MessageBoxButton.OK, MessageBoxImage.Stop);
            }
        }
    }
}
