using System;

namespace ObmeLix.Agent.SPSO12
{
    ///////////////////////////////////////////////////////////////////////////
    // Description:
    //      "SPSO12CallResultInformation"
    //
    ///////////////////////////////////////////////////////////////////////////

    [Serializable]
    internal class SPSO12CallResultInformation : ISPSO12CallResultInformation
    {
        // Description:
        //      The constructor of the "SPSO12CallResultInformation" class
        internal SPSO12CallResultInformation()
        {
            // A new result counts as succeeded and has no message list until the first AddMessage
            // call.
            SPSO12Log.Verbose("SPSO12CallResultInformation.SPSO12CallResultInformation() Entered");
            m_CallResult = SPSO12MessageId.Success;
            m_MessageList = null;
            SPSO12Log.Verbose("SPSO12CallResultInformation.SPSO12CallResultInformation() Exited");
        }

        // Description:
        //      The function to indicate this call is succeed or not
        //      "SPSO12CallResultInformation.CallResult == SPSO12MessageId.Success" means succeed
        //      "SPSO12CallResultInformation.CallResult != SPSO12MessageId.Success" means failure
        //
        // Returns:
        //      true : This call is succeed
        //      false : This call is failure
        public bool IsSucceed
        {
            get
            {
                return (m_CallResult == SPSO12MessageId.Success);
            }
        }

        // Description:
        //      "SPSO12CallResultInformation.CallResult == SPSO12MessageId.Success" means succeed
        //      "SPSO12CallResultInformation.CallResult != SPSO12MessageId.Success" means failure
        // 
        // Returns:
        //      Success
        //      SPException
        //      SPUnknown
        //      InvalidStringArgument
        //      RemoteConnectFailure
        public SPSO12MessageId CallResult
        {
            get
            {
                return m_CallResult;
            }
            // The setter bypasses the AddMessage rule and can store any value, including Success
            // after a failure.
            set
            {
                m_CallResult = value;
            }
        }

        // Description:
        //      Message list of "CallResult"
        // 
        // Returns:
        //      list of primitive messages
        public ISPSO12MessageList MessageList
        {
             // Stays null until a message has been added, so callers must check it before use.
             get
            {
                return m_MessageList;
            }
        }                                                       

        // Description:
        //      Adds a message to the message list
        //
        // Parameters:
        //      message -
        //          Message to add 
        internal void AddMessage(ISPSO12Message message)
        {
            SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() Entered");

            // The object cast forces a reference comparison and bypasses any == overload on the
            // list type.
            if ((object)m_MessageList == null)
            {
                SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() New SPSO12MessageList Object");
                m_MessageList = new SPSO12MessageList();
            }
            m_MessageList.AddMessage(message);            
            // Each non-Success message overwrites the result, so the latest failing id is kept.
            // Success messages never clear an earlier failure. The message must not be null
            // because its Id is read.
            if (message.Id != SPSO12MessageId.Success)
            {
                SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() message.Id: {0} != SPSO12MessageId.Success", message.Id);
                m_CallResult = message.Id;
            }

            SPSO12Log.Verbose("SPSO12CallResultInformation.AddMessage() Exited");
        }

        /// <summary>
        /// [Serializable] serializes both fields, so a non-null list must also be of a serializable
        /// type.
        /// </summary>
        private SPSO12MessageId m_CallResult;
        private SPSO12MessageList m_MessageList;                                                     
    }
}
