/*
 * Reports what a server's backup at one path holds: whether it was found, when it was taken, and
 * its site ids and config keys.
 */
using System;
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    /// <summary>
    /// What a server's backup at a path holds.
    /// </summary>
    public partial class RbxAnalysis
    {
        public int ServerId { get; set; }
        public string BackupPath { get; set; }
        public bool BackupFound { get; set; }
        public DateTime? BackedUpOn { get; set; }
        /// <summary>
        /// Both lists start empty, not null, so callers can add to them or enumerate them without a
        /// null check.
        /// </summary>
        public List<int> SiteIds { get; set; } = new List<int>();
        public List<string> ConfigKeys { get; set; } = new List<string>();
    }
}
