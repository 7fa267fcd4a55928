using System.Collections.Generic;
using BRARENEX.Workflow.Apis.Models.Trigges;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Triggers: an action run when an object of a kind (the trigger's entity) changes; the tags
    /// are the values of the object an action's text can name.
    /// </summary>
    public partial interface ITriggersTransaction
    {
        List<TriggerDto> GetAllTriggers(int apiUserId, TriggerSearchDto searchDto);
        TriggerDto AddTrigger(int apiUserId, TriggerDto input);
        TriggerDto UpdateTrigger(int apiUserId, TriggerDto input);
        TriggerDto GetTriggerDetails(int apiUserId, int triggerId);
        void DeleteTrigger(int apiUserId, int triggerId);
        List<TriggerEntityDto> GetAllTriggerEntities();
        List<string> GetTriggerTags(int triggerEntityId, TriggerTagsSearchDto searchDto);
        List<string> GetTriggerActions(int triggerEntityId, TriggerSearchDto searchDto);
    }
}
