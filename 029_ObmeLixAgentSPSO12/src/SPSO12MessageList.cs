using System;
using System.Collections;

namespace ObmeLix.Agent.SPSO12
{
    ///
    /// Help function to store a list of SPSO12Messages
    ///
    [Serializable]
    public class SPSO12MessageList : ISPSO12MessageList
    {
        /// <summary>
        /// Stays null until the first AddMessage. Every reader treats null as an empty list.
        /// </summary>
        ArrayList m_Messagelist;

        public SPSO12MessageList()
        {
            SPSO12Log.Verbose("SPSO12MessageList.SPSO12MessageList() Entered");
            m_Messagelist = null;
            SPSO12Log.Verbose("SPSO12MessageList.SPSO12MessageList() Exited");
        }

        /// <summary>
        /// Count of message in the list
        /// </summary>
        public int Count
        {
            get
            {
                if (null == m_Messagelist)
                {
                    return 0;
                }

                return m_Messagelist.Count;
            }
        }

        /// <summary>
        /// Index for message item in the list
        /// </summary>
        /// <param name="index">Index of the message item in the list</param>
        public ISPSO12Message this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing.
                if ((null == m_Messagelist) || (index < 0) || (index >= m_Messagelist.Count))
                {
                    SPSO12Log.Debug("SPSO12MessageList.get_this[] m_Messagelist == null or parameter index Out of Range");
                    return null;
                }

                return (ISPSO12Message)m_Messagelist[index];
            }
        }

        /// <summary>
        /// Append a message to the message list.
        /// </summary>
        /// <param name="message">Message to be appended</param>
        public void AddMessage(ISPSO12Message message)
        {
            SPSO12Log.Verbose("SPSO12MessageList.AddMessage() Entered");

            if (null == m_Messagelist)
            {
                SPSO12Log.Verbose("SPSO12MessageList.AddMessage() New ArrayList Object");
                // Created as a synchronized wrapper, so individual adds and reads are thread-safe.
                // The null check before creating it is not locked.
                m_Messagelist = ArrayList.Synchronized(new ArrayList());
            }

            m_Messagelist.Add(message);

            SPSO12Log.Verbose("SPSO12MessageList.AddMessage() Exited");
        }
    }
}
