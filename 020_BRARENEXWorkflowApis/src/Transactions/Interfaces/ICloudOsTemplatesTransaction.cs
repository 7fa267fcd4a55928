namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICloudOsTemplatesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ByIdResult GetById(object osCoreionId);
        BRARENEX.Workflow.Apis.Models.Results.AzureCloudOsTemplatesResult GetAzureCloudOsTemplates(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateSearchDto input, object currentApiUserId);
        object CreateAzureOsTemplate(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        BRARENEX.Workflow.Apis.Models.Results.AzureCloudOsTemplatesResult GetAmazonCloudOsTemplates(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateSearchDto input, object currentApiUserId);
        object UpdateAzureOsTemplate(int cloudOsTemplateId, BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        object CreateAmazonOsTemplate(BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        object UpdateAmazonOsTemplate(int cloudOsTemplateId, BRARENEX.Workflow.Apis.Models.General.CloudOsTemplateDto input);
        object GetAzureOsTemplateDetails(int cloudOsTemplateId);
        object DeleteAzureOsTemplate(int cloudOsTemplateId, object currentApiUserId);
        object GetAmazonOsTemplateDetails(int cloudOsTemplateId);
        object DeleteAmazonOsTemplate(int cloudOsTemplateId, object currentApiUserId);
        object AmazonInspectDisk(int cloudOsTemplateId, object currentApiUserId);
    }
}
