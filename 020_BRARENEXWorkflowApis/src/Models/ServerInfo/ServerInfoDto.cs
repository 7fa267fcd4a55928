using System;

namespace BRARENEX.Workflow.Apis.Models.ServerInfo
{
    /// <summary>
    /// What the panel last learned of a server: its name, role, type and whether it answered.
    /// </summary>
    public class ServerInfoDto
    {
        public int ServerId { get; set; }
        public string ServerName { get; set; }
        /// <summary>1 when the server answered the last refresh.</summary>
        public int ServerStatusId { get; set; }
        public string ServerRole { get; set; }
        public string ServerType { get; set; }
        public DateTime? RefreshedOn { get; set; }
    }
}
