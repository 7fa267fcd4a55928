/*
 * Pairs an OS template's Type, which carries a SystemName, with its image path.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OsTemplate
    {
        public BRARENEX.Workflow.Apis.Models.Results.Type Type { get; set; }
        public string ImagePath { get; set; }
    }
}
