using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeWorkflowTransaction
    {
        List<BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto> GetAllSkypeWorkflows(BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowSearchDto criteria);
        List<BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto> GetAllQueues();
        BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto AddSkypeWorkflow(BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto input);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto GetSkypeWorkflowDetails(int workflowId);
        bool DeleteSkypeWorkflow(int workflowId);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult GetWorkflowSettings(int workflowId);
        object UpdateWorkflowActivationStatus(int workflowId, string status);
        object UpdateWorkflowFederationStatus(int workflowId, string status);
        object UpdateWorkflowAnonymityStatus(int workflowId, string status);
        object UpdateSkypeWorkflowGeneralSettings(int workflowId, BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowGeneralSettingsDto skypeWorkflowSettingsDto);
        object UpdateWorkflowIvrSettings(int workflowId, BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowIvrSettingsDto skypeWorkflowIvrDto);
    }
}
