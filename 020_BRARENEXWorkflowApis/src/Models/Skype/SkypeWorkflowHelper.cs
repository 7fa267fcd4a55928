namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public static class SkypeWorkflowHelper
    {
        /// <summary>
        /// The kind of address a workflow of the queue type is reached at: an IVR answers on its
        /// own line ("IVR"), every other queue type is a hunt group ("HuntGroup").
        /// </summary>
        public static string GetUriTypeByQueueType(string queueType)
        {
            if (string.IsNullOrWhiteSpace(queueType))
                return null;
            return queueType.Trim().ToUpperInvariant() == "IVR" ? "IVR" : "HuntGroup";
        }
    }
}
