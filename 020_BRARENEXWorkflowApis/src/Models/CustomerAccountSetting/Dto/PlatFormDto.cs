using System;

namespace BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto
{
    public partial class PlatFormDto
    {
        public object Name { get; set; }
        public string Type { get; set; }
        public object Version { get; set; }
    }
}
