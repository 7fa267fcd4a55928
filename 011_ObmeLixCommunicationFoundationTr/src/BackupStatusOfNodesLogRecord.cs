/*
 * Holds one log record as a data contract: an id, a log time, server and agent host names, a job
 * id, a session number, an int severity and the message text. Every property is a plain
 * pass-through to its private field with no validation, so null host names or messages pass
 * through unchanged. Serialization goes through the properties, which carry DataMember, not
 * through the fields.
 */
using System;
using System.Runtime.Serialization;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    [DataContract]
    public class BackupStatusOfNodesLogRecord
    {
        private int _id;
        private DateTime _logTime;
        private string _serverHost;
        private string _agentHost;
        private int _jobId;
        private int _sessionNumber;
        /// <summary>
        /// Severity is kept as a raw int; nothing here maps it to an enum or limits its range.
        /// </summary>
        private int _severity;
        private string _msgText;

        [DataMember]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        [DataMember]
        public DateTime LogTime
        {
            get { return _logTime; }
            set { _logTime = value; }
        }
        [DataMember]
        public string ServerHost
        {
            get { return _serverHost; }
            set { _serverHost = value; }
        }
        [DataMember]
        public string AgentHost
        {
            get { return _agentHost; }
            set { _agentHost = value; }
        }
        [DataMember]
        public int JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }
        [DataMember]
        public int SessionNumber
        {
            get { return _sessionNumber; }
            set { _sessionNumber = value; }
        }
        [DataMember]
        public int Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }
        [DataMember]
        public string MsgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }
    }
}
