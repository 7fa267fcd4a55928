namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    /// <summary>
    /// Where a server's backups (RBX) are taken from and kept.
    /// </summary>
    public partial class RbxSettings
    {
        public int ServerId { get; set; }
        public string DbPath { get; set; }
        public string ConfigPath { get; set; }
        public string ReportFolderPath { get; set; }
        public int RetentionDays { get; set; }
        public bool IsEnabled { get; set; }
    }
}
