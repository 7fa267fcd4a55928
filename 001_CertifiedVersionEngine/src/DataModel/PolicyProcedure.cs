using CertifiedVersionEngine.DataModel.Enums;

namespace CertifiedVersionEngine.DataModel
{
    /// <summary>
    /// What a failed rule asks for. LicenseModel and LicenseType, when set, limit the procedure to
    /// that license.
    /// </summary>
    public class PolicyProcedure
    {
        public System.Guid Uuid { get; set; }
        public Action? Action { get; set; }
        public string Message { get; set; }
        public System.DateTime? ExpirationDate { get; set; }
        public Notification Notification { get; set; }
        public LicenseModel? LicenseModel { get; set; }
        public LicenseType? LicenseType { get; set; }
    }

    /// <summary>
    /// NagCount 0 means unlimited.
    /// </summary>
    public class Notification
    {
        public uint NagCount { get; set; }
        public NagType NagType { get; set; }
        public int NotificationIntervalInSeconds { get; set; }
        public bool AllowRemindMeLater { get; set; }
    }
}
