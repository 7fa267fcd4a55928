using System;

namespace BRARENEX.Workflow.Apis.Models.Logging
{
    /// <summary>
    /// One line of a log file and when it was written.
    /// </summary>
    public class ReadDatesDto
    {
        public DateTime Date { get; set; }
        public string Line { get; set; }
    }
}
