/*
 * A list filled in its constructor with five OveralStatus values, in fixed order from Failed to
 * Finished.
 */
using System.Collections.Generic;

namespace ObmeLix.UI.Dashboard.Util
{
    public class OveralStatusData : List<OveralStatus>
    {
        public OveralStatusData() : base()
        {
            Add(OveralStatus.Failed);
            Add(OveralStatus.Cancelled);
            Add(OveralStatus.Incomplete);
            Add(OveralStatus.NotAttempted);
            Add(OveralStatus.Finished);
        }
    }
}
