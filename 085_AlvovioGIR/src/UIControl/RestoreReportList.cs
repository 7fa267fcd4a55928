using Alvovio.GIR.GIRObjects;

namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Definition for our list of report entries.
    /// </summary>
    public class RestoreReportList : SortableBindingList<RestoreReport>
    {
        /// <summary>
        /// Constructor for the RestoreReportList
        /// </summary>
        public RestoreReportList()
            : base()
        {
        }
    }
}
