using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ILineUriTransaction
    {
        BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.UpdateVLanDto GetLineUriFromUri(object phoneLineUri);
        BRARENEX.Workflow.Apis.Models.Results.DisplayNumberIdsResult GetDisplayNumberIds(object id);
        List<object> GetLineUriList(BRARENEX.Common.Data.LineUriDto[] arg0);
        object AddLineUri(BRARENEX.Common.Data.LineUriDto input, object arg1);
        object List(object offset, object records, out long totalResults, object searchTermModel, object columnSearchDictionary, object userIdentity);
        List<object> GetModelById(int lineUriId);
        int DeleteLineUri(int lineUriId);
        object AssignLineUri2User(object lineUriId, int userId, object apiUserId);
        BRARENEX.Workflow.Apis.Models.Results.LineUriByIdResult GetLineUriById(int arg0);
    }
}
