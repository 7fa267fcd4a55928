/*
 * Holds a VLAN's type and VLANID, both as strings.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ProvisioningVLAN
    {
        public string Type { get; set; }
        public string VLANID { get; set; }
    }
}
