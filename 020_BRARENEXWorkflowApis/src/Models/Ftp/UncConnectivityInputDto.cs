namespace BRARENEX.Workflow.Apis.Models.Ftp
{
    /// <summary>
    /// A shared folder and the credentials the connection test uses.
    /// </summary>
    public class UncConnectivityInputDto
    {
        public string UncPath { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
