/*
 * A process-wide static switch, USE_RBX_BACKUP_SCHEDULER, false until set.
 */
namespace BRARENEX.Workflow.Amazon.Configs
{
    public static partial class WorkFlowConfig
    {
        public static bool USE_RBX_BACKUP_SCHEDULER { get; set; }
    }
}
