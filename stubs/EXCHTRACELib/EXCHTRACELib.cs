// Stand-in for the agent's trace COM library (EXCHTRACELib) that MonadTasks (025) writes its trace,
// progress and errors to. TraceClass keeps every call in memory, in order.
using System.Collections.Generic;

namespace EXCHTRACELib
{
    /// <summary>Message ids of the trace library's formats.</summary>
    public enum TraceHelperId
    {
        IDS_TRACEID_METHODENTRY = 0,
        IDS_TRACEID_METHODEXIT = 1,
        IDS_TRACEID_SIMPLEMSG = 2,
        IDS_TRACEID_METHODPARMETER = 3,
        IDS_TRACEID_RETURNVALUE = 4,
        IDS_TRACEID_ERRORIFNONZERO = 5
    }

    public interface ITrace
    {
        void Trace(int flag, int messageId, string message);
        void UpdateProgress(int activityId, string activity, long bytesDone, string item, int percentComplete, int status);
        void OnError(int errorClass, string item, string message, int errorCode);
    }

    public class TraceClass : ITrace
    {
        private readonly List<string> lines = new List<string>();

        public IList<string> Lines
        {
            get { lock (lines) return lines.ToArray(); }
        }

        public void Trace(int flag, int messageId, string message)
        {
            Add(flag + " " + messageId + " " + message);
        }

        public void UpdateProgress(int activityId, string activity, long bytesDone, string item, int percentComplete, int status)
        {
            Add("progress " + activityId + " " + activity + " " + percentComplete + "%");
        }

        public void OnError(int errorClass, string item, string message, int errorCode)
        {
            Add("error " + errorCode + " " + message);
        }

        private void Add(string line)
        {
            lock (lines)
                lines.Add(line);
        }
    }
}
