namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public static partial class SkypeWorkflowHelper
    {
        public static object GetUriTypeByQueueType(object queueType) { throw new System.NotImplementedException(); }
    }
}
