/*
 * Declares reading and setting of the logging values, and reading or deleting a log file named by
 * the caller.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ILoggingTransaction
    {
        BRARENEX.Workflow.Apis.Models.Logging.LoggingValuesDto GetLoggingValues();
        /// <summary>
        /// Setting the values returns a string, not the updated LoggingValuesDto.
        /// </summary>
        string SetLoggingValues(BRARENEX.Workflow.Apis.Models.Logging.LoggingValuesDto loggingDto);
        /// <summary>
        /// Returns the file's dates as ReadDatesDto entries wrapped in a GenericResponse.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.GenericResponse<List<BRARENEX.Workflow.Apis.Models.Logging.ReadDatesDto>> ReadLogfile(string logFileName);
        void DeleteLogfile(string logFileName);
    }
}
