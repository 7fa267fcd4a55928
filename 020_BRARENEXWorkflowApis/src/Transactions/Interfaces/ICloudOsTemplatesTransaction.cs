/*
 * Declares create, read, update and delete of cloud OS templates in matching Azure and Amazon
 * sets, plus a disk inspection for Amazon templates.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICloudOsTemplatesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(int osCoreionId);
        /// <summary>
        /// Both list methods take the same search DTO and the caller's id, and both return
        /// AzureCloudOsTemplatesResult, the Amazon one included.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Results.AzureCloudOsTemplatesResult GetAzureCloudOsTemplates(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateSearchDto input, int currentApiUserId);
        /// <summary>
        /// Create returns the same DTO type it receives.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto CreateAzureOsTemplate(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        BRARENEX.Workflow.Apis.Models.Results.AzureCloudOsTemplatesResult GetAmazonCloudOsTemplates(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateSearchDto input, int currentApiUserId);
        BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto UpdateAzureOsTemplate(int cloudOsTemplateId, BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto CreateAmazonOsTemplate(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto UpdateAmazonOsTemplate(int cloudOsTemplateId, BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto GetAzureOsTemplateDetails(int cloudOsTemplateId);
        /// <summary>
        /// Deletes take the current API user id, while updates and detail reads take only the
        /// template id.
        /// </summary>
        bool DeleteAzureOsTemplate(int cloudOsTemplateId, int currentApiUserId);
        BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto GetAmazonOsTemplateDetails(int cloudOsTemplateId);
        bool DeleteAmazonOsTemplate(int cloudOsTemplateId, int currentApiUserId);
        int AmazonInspectDisk(int cloudOsTemplateId, int currentApiUserId);
    }
}
