using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeUserListDetailedDto
    {
        public List<BRARENEX.Workflow.Apis.Models.Skype.SkypeUserDto> SkypeUsersList { get; set; }
        public int ReultCode { get; set; }
        public string ResultMessage { get; set; }
        /// <summary>The count of all users found and the links to the pages before and after this one.</summary>
        public int TotalCount { get; set; }
        public string PreviousPageLink { get; set; }
        public string NextPageLink { get; set; }
    }
}
