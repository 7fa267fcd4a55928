/*
 * Maps session scan status and scan method values to localized dashboard text through static
 * methods. Any value without a case returns an empty string instead of throwing.
 */
using System;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public class MediaAssuranceUtilities
    {
        public MediaAssuranceUtilities()
        { 
        }

        /// <summary>
        /// Handles six statuses, each with its own resource string; a value outside them, such as
        /// one cast from an unknown integer, returns String.Empty.
        /// </summary>
        public static string SessionScanStatusToString(SessionScanStatus scanStatus)
        {
            switch (scanStatus)
            {
                case SessionScanStatus.NotAttempted:
                    return WPFDashboard.SessionScanStatus_NotAttempted;

                case SessionScanStatus.ScannedAndDataIsGood:
                    return WPFDashboard.SessionScanStatus_ScannedAndDataIsGood;

                case SessionScanStatus.ScannedButDataIsNotGood:
                    return WPFDashboard.SessionScanStatus_ScannedButDataIsNotGood;

                case SessionScanStatus.ScanIncomplete:
                    return WPFDashboard.SessionScanStatus_ScanIncomplete;

                case SessionScanStatus.ScanFailed:
                    return WPFDashboard.SessionScanStatus_ScanFailed;

                case SessionScanStatus.ScanCancelled:
                    return WPFDashboard.SessionScanStatus_ScanCancelled;
            }

            return String.Empty;
        }

        /// <summary>
        /// Covers not attempted, header only, and header plus data; any other value falls through
        /// to String.Empty.
        /// </summary>
        public static string SessionScanMethodToString(SessionScanMethod scanMethod)
        {
            switch (scanMethod)
            {
                case SessionScanMethod.NotAttempted:
                    return WPFDashboard.SessionScanMethod_NotAttempted;

                case SessionScanMethod.HeaderOnly:
                    return WPFDashboard.SessionScanMethod_HeaderOnly;

                case SessionScanMethod.HeaderAndData:
                    return WPFDashboard.SessionScanMethod_HeaderAndData;

            }

            return String.Empty;
        }
    }

}
