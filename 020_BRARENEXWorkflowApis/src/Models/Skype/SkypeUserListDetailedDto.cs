using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserListDetailedDto
    {
        public List<BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto> SkypeUsersList { get; set; }
        public object ReultCode { get; set; }
        public string ResultMessage { get; set; }
    }
}
