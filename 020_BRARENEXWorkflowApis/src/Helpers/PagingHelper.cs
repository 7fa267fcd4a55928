/*
 * Fills a Skype user list's total count and its previous and next page links from the paging
 * request. Each link is the current request URL with only CurrentPage changed.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using BRARENEX.Workflow.Apis.Models.SharePoint;
using BRARENEX.Workflow.Apis.Models.Skype;

namespace BRARENEX.Workflow.Apis.Helpers
{
    /// <summary>
    /// Paging of list answers: the total count and links to the neighbouring pages (the request's
    /// own URL with another "CurrentPage").
    /// </summary>
    public static class PagingHelper
    {
        public static void CreatePagingAndLinks(ApiController controller, SkypeUserListDetailedDto output, PagingDto paging)
        {
            // A positive TotalCount from paging wins; otherwise the list's own count, or 0 when
            // the list is null.
            output.TotalCount = paging.TotalCount > 0 ? paging.TotalCount : output.SkypeUsersList?.Count ?? 0;
            var page = Math.Max(paging.CurrentPage, 1);
            // A page size of 0 or less treats everything as one page, so no next link appears.
            var size = paging.PageSize > 0 ? paging.PageSize : output.TotalCount;
            output.PreviousPageLink = page > 1 ? PageLink(controller, page - 1) : null;
            // For example, with a total of 45 and a size of 20, page 2 links to pages 1 and 3,
            // while page 3 gives 60, which is not below 45, so it has no next link.
            output.NextPageLink = size > 0 && page * size < output.TotalCount ? PageLink(controller, page + 1) : null;
        }

        private static string PageLink(ApiController controller, int page)
        {
            var uri = controller.Request.RequestUri;
            var query = uri.ParseQueryString();
            // Matches the key case-insensitively so the caller's spelling is kept, and adds
            // CurrentPage when the query lacks it.
            var key = query.AllKeys.FirstOrDefault(k => string.Equals(k, "CurrentPage", StringComparison.OrdinalIgnoreCase)) ?? "CurrentPage";
            query[key] = page.ToString();
            return new UriBuilder(uri) { Query = query.ToString() }.Uri.ToString();
        }
    }
}
