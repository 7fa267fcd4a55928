/*
 * Holds a serializable, read-only snapshot of a granular restore's progress: a completion
 * percentage and a message list, both fixed in the constructor. The percentage is stored as given,
 * with no range check.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class GranularRestoreStatus : ISPSO12BackupRestoreStatus
    {
        public GranularRestoreStatus(int percent, ISPSO12MessageList msgList)
        {
            m_completedPercentage = percent;
            m_messageList = msgList;
        }

        public int CompletedPercentage
        {
            get
            {
                return m_completedPercentage;
            }
        }

        public ISPSO12MessageList StatusUpdatedMessageList
        {
            get
            {
                // A null list is reported as a newly constructed SPSO12MessageList, so callers
                // need no null check. It is built again on each read and never stored.
                if (m_messageList == null)
                    return new SPSO12MessageList();

                return m_messageList;
            }
        }

        private int m_completedPercentage;

        private ISPSO12MessageList m_messageList;

    }
}
