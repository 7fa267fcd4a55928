using ObmeLix.CommunicationFoundation.TransferObject;

namespace ObmeLix.UI.CentralManager.Util
{
    /// <summary>
    /// The log viewer's severity choices: the single LogSeverity bits and their combinations,
    /// handed to the service as a LogSeverity value.
    /// </summary>
    public enum Severitys
    {
        Message = LogSeverity.Message,
        Warning = LogSeverity.Warning,
        Error = LogSeverity.Error,
        ErrorWarning = LogSeverity.Error | LogSeverity.Warning,
        All = LogSeverity.Message | LogSeverity.Warning | LogSeverity.Error,
    }
}
