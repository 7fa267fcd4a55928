using System.Collections.Generic;
using RulesEngine.Models;

namespace CertifiedVersionEngine.DataModel.HttpApi
{
    /// <summary>
    /// A product policy as served and cached; either rule set may be absent.
    /// </summary>
    public class Policy
    {
        public IEnumerable<WorkflowRules> OperatingSystemPolicy { get; set; }
        public IEnumerable<WorkflowRules> DatabaseServerPolicy { get; set; }
        public int NotificationMuteTimeInSeconds { get; set; }
    }
}
