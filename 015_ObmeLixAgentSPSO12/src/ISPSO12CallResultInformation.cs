using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Common result object for every call; check IsSucceed before using any ref or out output.
    /// </summary>
    [Guid("993C8346-6E55-4d79-9A8A-E45DA414D414")]
    public interface ISPSO12CallResultInformation
    {
        /// <summary>
        /// Message id that describes the outcome, with more detail in MessageList.
        /// </summary>
        SPSO12MessageId CallResult{ get; }
        ISPSO12MessageList MessageList{ get; }

        /// <summary>
        /// Return true if the call is succeed, false if the call is failed
        /// </summary>
        Boolean IsSucceed { get; }
    }
}
