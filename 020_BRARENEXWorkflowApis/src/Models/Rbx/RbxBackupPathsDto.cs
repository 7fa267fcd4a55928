/*
 * Groups three backup paths: the database path, the configuration path and the report folder path.
 */
namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxBackupPathsDto
    {
        public string DbPath { get; set; }
        public string ConfigPath { get; set; }
        public string ReportFolderPath { get; set; }
    }
}
