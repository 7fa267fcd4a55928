namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOsTemplatesTransaction
    {
        object GetTemplateSystemName(object oSTemplateId);
        object GetAllOsTemplates(object perPage, object pageNo, object displayName, object isWindow);
        object AddOsTemplate(BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto input, object ownerId, object apiUserId);
        void UpdateOsTemplate(int osTemplateId, BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto input, object ownerId, object apiUserId);
        object GetOsTemplateDetails(int osTemplateId, object ownerId);
        void DeleteOsTemplate(int osTemplateId, object ownerId);
    }
}
