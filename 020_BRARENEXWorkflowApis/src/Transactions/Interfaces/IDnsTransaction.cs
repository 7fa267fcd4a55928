using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDnsTransaction
    {
        List<object> ListAllZones(int conditionalApiUserId);
    }
}
