/*
 * Carries the outcome of one policy evaluation: the result, a message, the action to take, the
 * matched procedure's Uuid and policy type, and the settings a remind-me-later prompt needs.
 */
using CertifiedVersionEngine.DataModel.Enums;
using CertifiedVersionEngine.Store;
using System;

namespace CertifiedVersionEngine.Models
{
    public class ComplianceResult
    {
        public enum ResultType
        {
            Compliant,
            Error,
            NonCompliant
        }

        /// <summary>
        /// A new result starts with an empty Uuid and remind-me-later allowed, until an evaluation
        /// fills them in.
        /// </summary>
        public ComplianceResult(){
            Uuid = Guid.Empty;
            AllowRemindMeLater = true;
        }
        public ResultType Result { get; set; }

        public string Message { get; set; }

        public DataModel.Enums.Action Action { get; set; }

        public Guid Uuid { get; set; }

        public PolicyType? PolicyType { get; set; }

        public bool AllowRemindMeLater { get; set; }

        public int NotificationMuteTimeInSeconds { get; set; }
    }
}
