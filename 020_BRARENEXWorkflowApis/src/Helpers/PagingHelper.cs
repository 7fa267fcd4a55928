namespace BRARENEX.Workflow.Apis.Helpers
{
    public static partial class PagingHelper
    {
        public static void CreatePagingAndLinks(BRARENEX.Workflow.Apis.Controllers.SkypeUserController arg0, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserListDetailedDto output, BRARENEX.Workflow.Apis.Models.Skype.SkypeUserSearchDto searchDetails) { throw new System.NotImplementedException(); }
    }
}
