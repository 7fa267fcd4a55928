/*
 * Holds one page of results together with the overall total count.
 */
using System;

namespace ObmeLix.UI.Dashboard.Util
{
    public class PaginationResult<T>
    {
        public T[] Results { get; set; }
        public Int32 Total { get; set; }
    }
}
