/*
 * Type reference that holds only its system name.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Type
    {
        public string SystemName { get; set; }
    }
}
