using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ILoggingTransaction
    {
        int GetLoggingValues();
        object SetLoggingValues(BRARENEX.Workflow.Apis.Models.Logging.LoggingValuesDto loggingDto);
        BRARENEX.Workflow.Apis.Models.GenericResponse<List<BRARENEX.Workflow.Apis.Models.Logging.ReadDatesDto>> ReadLogfile(string logFileName);
        void DeleteLogfile(string logFileName);
    }
}
