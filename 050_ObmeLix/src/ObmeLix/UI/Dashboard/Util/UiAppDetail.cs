/*
 * Holds one application's branch, node, name and size in GB as settable display values, together
 * with the ApplicationDetails object kept in OriginalData.
 */
using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.Dashboard.Util
{
    public class UiAppDetail
    {
        public long BranchID { get; set; }
        public string BranchName { get; set; }
        public string NodeName { get; set; }
        public string Application { get; set; }
        public double SizeInGB { get; set; }
        public ApplicationDetails OriginalData { get; set; }
    }
}
