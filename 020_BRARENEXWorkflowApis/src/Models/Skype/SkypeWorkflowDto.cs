/*
 * Describes a Skype workflow as lists show it: name, queue type, display number, owner and status.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowDto
    {
        public int Id { get; set; }
        /// <summary>
        /// GetUriTypeByQueueType maps this to an address kind: " ivr " gives "IVR", "Queue" gives
        /// "HuntGroup", and blank gives null.
        /// </summary>
        public string QueueType { get; set; }
        public int DisplayNumber { get; set; }
        public int OwnerId { get; set; }
        public string WorkflowName { get; set; }
        public string Status { get; set; }
    }
}
