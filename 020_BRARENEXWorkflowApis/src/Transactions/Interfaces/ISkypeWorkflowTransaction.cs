using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeWorkflowTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.AllSkypeWorkflowsResult GetAllSkypeWorkflows(BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowSearchDto criteria);
        List<object> GetAllQueues();
        object AddSkypeWorkflow(BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowDto input);
        object GetSkypeWorkflowDetails(int workflowId);
        bool DeleteSkypeWorkflow(int workflowId);
        BRARENEX.Workflow.Apis.Models.Results.WorkflowSettingsResult GetWorkflowSettings(int workflowId);
        object UpdateWorkflowActivationStatus(int workflowId, object status);
        object UpdateWorkflowFederationStatus(int workflowId, object status);
        object UpdateWorkflowAnonymityStatus(int workflowId, object status);
        object UpdateSkypeWorkflowGeneralSettings(int workflowId, BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowGeneralSettingsDto skypeWorkflowSettingsDto);
        object UpdateWorkflowIvrSettings(int workflowId, BRARENEX.Workflow.Apis.Models.Skype.SkypeWorkflowIvrSettingsDto skypeWorkflowIvrDto);
    }
}
