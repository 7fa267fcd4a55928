namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOsTemplatesTransaction
    {
        string GetTemplateSystemName(int oSTemplateId);
        object GetAllOsTemplates(int perPage, int pageNo, string displayName, bool isWindow);
        object AddOsTemplate(BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto input, int ownerId, int apiUserId);
        void UpdateOsTemplate(int osTemplateId, BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto input, int ownerId, int apiUserId);
        object GetOsTemplateDetails(int osTemplateId, int ownerId);
        void DeleteOsTemplate(int osTemplateId, int ownerId);
    }
}
