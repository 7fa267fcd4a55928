/*
 * Declares line URI operations: lookup by URI text or id, display number ids, batch conversion,
 * paging, creation, deletion and assignment to a user. Lines are carried as LineUriDto from the
 * common data library.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ILineUriTransaction
    {
        BRARENEX.Common.Data.LineUriDto GetLineUriFromUri(string lineUri);
        List<int> GetDisplayNumberIds(int lineUriId);
        /// <summary>
        /// Takes an array of LineUriDto and returns one list of CrudHelper objects for the whole
        /// batch.
        /// </summary>
        List<BRARENEX.Common.Data.CrudHelper> GetLineUriList(BRARENEX.Common.Data.LineUriDto[] lineUris);
        BRARENEX.Common.Data.LineUriDto AddLineUri(BRARENEX.Common.Data.LineUriDto input, int apiUserId);
        /// <summary>
        /// Pages by offset and record count, narrowed by search terms, per-column filters and a
        /// user identity. The total count of matches comes back through the out parameter, apart
        /// from the returned page.
        /// </summary>
        List<BRARENEX.Common.Data.LineUriDto> List(int offset, int records, out long totalResults, List<string> searchTerms, Dictionary<string, string> columnFilters, string userIdentity);
        /// <summary>
        /// Takes a single id but returns a list.
        /// </summary>
        List<BRARENEX.Common.Data.LineUriDto> GetModelById(int lineUriId);
        int DeleteLineUri(int lineUriId);
        BRARENEX.Common.Data.LineUriDto AssignLineUri2User(int lineUriId, int userId, int apiUserId);
        BRARENEX.Common.Data.LineUriDto GetLineUriById(int lineUriId);
    }
}
