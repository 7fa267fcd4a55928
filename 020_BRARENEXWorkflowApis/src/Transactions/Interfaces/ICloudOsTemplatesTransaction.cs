namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICloudOsTemplatesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(int osCoreionId);
        BRARENEX.Workflow.Apis.Models.Results.AzureCloudOsTemplatesResult GetAzureCloudOsTemplates(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateSearchDto input, int currentApiUserId);
        object CreateAzureOsTemplate(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        BRARENEX.Workflow.Apis.Models.Results.AzureCloudOsTemplatesResult GetAmazonCloudOsTemplates(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateSearchDto input, int currentApiUserId);
        object UpdateAzureOsTemplate(int cloudOsTemplateId, BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        object CreateAmazonOsTemplate(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        object UpdateAmazonOsTemplate(int cloudOsTemplateId, BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        object GetAzureOsTemplateDetails(int cloudOsTemplateId);
        object DeleteAzureOsTemplate(int cloudOsTemplateId, int currentApiUserId);
        object GetAmazonOsTemplateDetails(int cloudOsTemplateId);
        object DeleteAmazonOsTemplate(int cloudOsTemplateId, int currentApiUserId);
        object AmazonInspectDisk(int cloudOsTemplateId, int currentApiUserId);
    }
}
