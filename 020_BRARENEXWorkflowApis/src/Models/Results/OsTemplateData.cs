/*
 * Gives the details of an OS template: its TypeData, display name and version, a Bit value held as
 * a string, and a list of VirtualMachineMetaData entries.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class OsTemplateData
    {
        public BRARENEX.Workflow.Apis.Models.Results.TypeData Type { get; set; }
        public string DisplayName { get; set; }
        public string Version { get; set; }
        public string Bit { get; set; }
        public System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.Commands.VirtualMachineMetaData> OsTemplateMetaDataOsTemplates { get; set; }
    }
}
