/*
 * Turns job and makeup-job status enums into dashboard display strings, returning an empty string
 * for values without a case.
 */
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Dashboard.Resource;

namespace ObmeLix.UI.Dashboard.Util
{
    public static class JobBackupStatusUtil
    {
        /// <summary>
        /// Each listed JSStatus maps to its own resource text; an unlisted value, including one
        /// outside the enum, yields string.Empty rather than null.
        /// </summary>
        public static string JobStatusToString(JSStatus status)
        {
            switch (status)
            {
                case JSStatus.Active:
                    return WPFDashboard.JSStatus_ACTIVE;
                case JSStatus.Finished:
                    return WPFDashboard.JSStatus_Finished;
                case JSStatus.Cancelled:
                    return WPFDashboard.JSStatus_Cancelled;
                case JSStatus.Failed:
                    return WPFDashboard.JSStatus_Failed;
                case JSStatus.Incomplete:
                    return WPFDashboard.JSStatus_Incomplete;
                case JSStatus.Idle:
                    return WPFDashboard.JSStatus_Idle;
                case JSStatus.Waiting:
                    return WPFDashboard.JSStatus_Waiting;
            }
            return string.Empty;
        }

        /// <summary>
        /// The job status only matters for MakeupJobStatus.NoAction: a failed job shows the makeup
        /// status as unknown, any other job status as not available.
        /// </summary>
        public static string MakeupJobStatusToString(MakeupJobStatus mjStatus, JSStatus jsStatus)
        {
            string mjStatusString = null;
            switch (mjStatus)
            {
                case MakeupJobStatus.NoAction:
                    if (jsStatus == JSStatus.Failed)
                    {
                        mjStatusString = WPFDashboard.MakeupJobStatus_Unknown;
                    }
                    else
                    {
                        mjStatusString = WPFDashboard.NotAvailable;
                    }
                    break;
                case MakeupJobStatus.UnderCreation:
                    mjStatusString = WPFDashboard.MakeupJobStatus_Create;                    
                    break;
                case MakeupJobStatus.Active:
                    mjStatusString = WPFDashboard.MakeupJobStatus_Active;
                    break;
                case MakeupJobStatus.Done:
                    mjStatusString = WPFDashboard.MakeupJobStatus_Done;
                    break;
                // Unlisted makeup statuses return an empty string, so the method never returns the
                // null it starts with.
                default:
                    mjStatusString = string.Empty;
                    break;

            }
            return mjStatusString;
        }
    }
}
