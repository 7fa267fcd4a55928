/*
 * Declares Skype workflow operations: searching and listing workflows, listing queues, adding,
 * reading and deleting one workflow, and changing its settings. Each settings call takes the
 * workflow id and returns WorkflowSettingsResult; activation, federation and anonymity take a
 * status string, while the general and IVR settings take their own DTOs.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeWorkflowTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto> GetAllSkypeWorkflows(BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowSearchDto criteria);
        /// <summary>
        /// GetAllQueues takes no criteria and returns the same SkypeWorkflowDto as the workflow
        /// search.
        /// </summary>
        List<BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto> GetAllQueues();
        BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto AddSkypeWorkflow(BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto input);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto GetSkypeWorkflowDetails(int workflowId);
        bool DeleteSkypeWorkflow(int workflowId);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult GetWorkflowSettings(int workflowId);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult UpdateWorkflowActivationStatus(int workflowId, string status);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult UpdateWorkflowFederationStatus(int workflowId, string status);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult UpdateWorkflowAnonymityStatus(int workflowId, string status);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult UpdateSkypeWorkflowGeneralSettings(int workflowId, BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowGeneralSettingsDto skypeWorkflowSettingsDto);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult UpdateWorkflowIvrSettings(int workflowId, BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowIvrSettingsDto skypeWorkflowIvrDto);
    }
}
