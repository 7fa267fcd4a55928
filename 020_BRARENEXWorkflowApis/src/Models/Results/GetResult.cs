/*
 * Holds the active flag and type string of a fetched item.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class GetResult
    {
        public bool IsActive { get; set; }
        public string Type { get; set; }
    }
}
