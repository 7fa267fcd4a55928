/*
 * Event data for PaginationBar.PageChanged: the requested page, or 0 with IsLastPage true for a
 * last-page request.
 */
using System;

namespace ObmeLix.UIControl
{
    public class PaginationEventArgs : EventArgs
    {
        public PaginationEventArgs(int page, bool isLastPage)
        {
            Page = page;
            IsLastPage = isLastPage;
        }

        public int Page { get; set; }

        public bool IsLastPage { get; set; }
    }
}
