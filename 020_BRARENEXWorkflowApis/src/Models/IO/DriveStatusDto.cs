namespace BRARENEX.Workflow.Apis.Models.IO
{
    /// <summary>
    /// A drive of a server: its name, label and space.
    /// </summary>
    public class DriveStatusDto
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public long TotalSizeBytes { get; set; }
        public long FreeSpaceBytes { get; set; }
        public bool IsReady { get; set; }
    }
}
