namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxBackupPathsDto
    {
        public object DbPath { get; set; }
        public object ConfigPath { get; set; }
        public string ReportFolderPath { get; set; }
    }
}
