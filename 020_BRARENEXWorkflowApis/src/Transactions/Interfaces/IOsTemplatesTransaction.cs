/*
 * Declares create, read, update and delete operations on OS templates, keyed by an int template
 * id. Details, update and delete also take ownerId, and add and update take the acting apiUserId
 * as well.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IOsTemplatesTransaction
    {
        string GetTemplateSystemName(int oSTemplateId);
        /// <summary>
        /// Pages the results by perPage and pageNo and narrows them by displayName and isWindow.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto> GetAllOsTemplates(int perPage, int pageNo, string displayName, bool isWindow);
        int AddOsTemplate(BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto input, int ownerId, int apiUserId);
        void UpdateOsTemplate(int osTemplateId, BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto input, int ownerId, int apiUserId);
        BRARENEX.Workflow.Apis.Exceptions.VmOsTemplateDto GetOsTemplateDetails(int osTemplateId, int ownerId);
        void DeleteOsTemplate(int osTemplateId, int ownerId);
    }
}
