/*
 * Records the outcome of a call as a message id plus an optional list of messages. It starts as
 * Success with no list. AddMessage creates the list on first use, appends each message, and copies
 * any non-Success id into the result, so the last failing message added decides CallResult and
 * IsSucceed.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    class SPSO12CallResultInformation: ISPSO12CallResultInformation
    {
        #region Private data members
        private SPSO12MessageId m_CallResult;
        /// <summary>
        /// Stays null until the first AddMessage call, so MessageList returns null when no message
        /// was added.
        /// </summary>
        private SPSO12MessageList m_MessageList;
        #endregion

        #region Constructor
        internal SPSO12CallResultInformation()
        {
            SPSO12Log.Verbose("SPSO12CallResultInformation.SPSO12CallResultInformation() Entered");
            m_CallResult = SPSO12MessageId.Success;
            m_MessageList = null;
            SPSO12Log.Verbose("SPSO12CallResultInformation.SPSO12CallResultInformation() Exited");
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Turns false once CallResult is set, directly or through AddMessage, to any id other than
        /// Success.
        /// </summary>
        public bool IsSucceed
        {
            get
            {
                return (this.m_CallResult == SPSO12MessageId.Success);
            }
        }
        public SPSO12MessageId CallResult
        {
            get
            {
                return m_CallResult;
            }
            set
            {
                m_CallResult = value;
            }
        }
        public ISPSO12MessageList MessageList
        {
            get
            {
                return m_MessageList;
            }
        }

        #endregion

        #region Internal methods
        internal void AddMessage(ISPSO12Message message)
        {
            SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() Entered");

            if(m_MessageList == null)
            {
                SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() New SPSO12MessageList Object");
                m_MessageList = new SPSO12MessageList();
            }
            m_MessageList.AddMessage(message);

            // Success messages are stored but never clear a failure: adding an error and then a
            // Success message leaves CallResult at the error id.
            if(message.Id != SPSO12MessageId.Success)
            {
                SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() message.Id: {0} != SPSO12MessageId.Success", message.Id);
                m_CallResult = message.Id;
            }
            SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() Exited");
        }
        #endregion
    }
}
