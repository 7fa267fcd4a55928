namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public static partial class SkypeWorkflowHelper
    {
        public static string GetUriTypeByQueueType(string queueType) { throw new System.NotImplementedException(); }
    }
}
