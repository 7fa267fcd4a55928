/*
 * Names a platform by a name, a type and a version, each kept as free text.
 */
using System;

namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class PlatFormDto
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Version { get; set; }
    }
}
