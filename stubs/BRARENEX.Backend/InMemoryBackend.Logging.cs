// Stand-in for the control panel's backend (see InMemoryBackend.cs): the APIs' log settings and
// log files (the folder of setting "LogFolder", else "logs" beside the site's bin).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using BRARENEX.Workflow.Apis.Models;
using BRARENEX.Workflow.Apis.Models.Logging;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Backend
{
    public partial class InMemoryBackend : ILoggingTransaction
    {
        private LoggingValuesDto _logging = new LoggingValuesDto { LogLevel = "Info", DebugLogsEnabled = false };

        public string LogFolder => ConfigurationManager.AppSettings["LogFolder"] ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "logs");

        public LoggingValuesDto GetLoggingValues() => new LoggingValuesDto { LogLevel = _logging.LogLevel, DebugLogsEnabled = _logging.DebugLogsEnabled };

        public string SetLoggingValues(LoggingValuesDto loggingDto)
        {
            var levels = new[] { "Trace", "Debug", "Info", "Warn", "Error", "Fatal", "Off" };
            var level = levels.FirstOrDefault(l => string.Equals(l, loggingDto?.LogLevel, StringComparison.OrdinalIgnoreCase));
            if (level == null)
                return $"Unknown log level '{loggingDto?.LogLevel}'.";
            _logging = new LoggingValuesDto { LogLevel = level, DebugLogsEnabled = loggingDto.DebugLogsEnabled };
            return $"Logging set to {level}.";
        }

        /// <summary>The lines of a log file, each with the date it starts with (when it starts with one).</summary>
        public GenericResponse<List<ReadDatesDto>> ReadLogfile(string logFileName)
        {
            var path = Path.Combine(LogFolder, logFileName);
            if (!File.Exists(path))
                return new GenericResponse<List<ReadDatesDto>> { Message = $"No log file {logFileName}.", Data = new List<ReadDatesDto>() };
            var lines = File.ReadAllLines(path).Select(line => new ReadDatesDto
            {
                Line = line,
                Date = line.Length >= 19 && DateTime.TryParse(line.Substring(0, 19), CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : DateTime.MinValue
            }).ToList();
            return new GenericResponse<List<ReadDatesDto>> { Message = $"{lines.Count} lines.", Data = lines };
        }

        public void DeleteLogfile(string logFileName)
        {
            var path = Path.Combine(LogFolder, logFileName);
            if (!File.Exists(path))
                throw new FileNotFoundException($"No log file {logFileName}.", logFileName);
            File.Delete(path);
        }
    }
}
