namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Writes to the APIs' log (NLog logger "APIS.File", or "APIS.Database"): an exception as an
    /// error, anything else as information, a high priority as a warning.
    /// </summary>
    public class Logger
    {
        private readonly NLog.Logger _log;

        public Logger(LogDestination destination)
        {
            _log = NLog.LogManager.GetLogger("APIS." + destination);
        }

        public void Log(string message, Category category, Priority priority)
        {
            if (category == Category.Exception)
                _log.Error(message);
            else if (priority == Priority.High)
                _log.Warn(message);
            else
                _log.Info(message);
        }
    }
}
