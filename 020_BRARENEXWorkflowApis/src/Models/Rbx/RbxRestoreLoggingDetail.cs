using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    /// <summary>
    /// The lines of a server's restore log.
    /// </summary>
    public partial class RbxRestoreLoggingDetail
    {
        public int ServerId { get; set; }
        public List<string> Lines { get; set; } = new List<string>();
    }
}
