using System;

namespace ObmeLix.CommunicationFoundation.TransferObject
{
    /// <summary>
    /// Flags allows both methods together, value 3.
    /// </summary>
    [Flags]
    public enum NER_EncyptionMethod
    {
        None = 0,
        Software = 1,
        Hardware = 2
    }

    /// <summary>
    /// Same values as NER_EncyptionStatus; keep the two aligned.
    /// </summary>
    public enum ENCR_EncyptionStatus
    {
        WithEncryptedSessions = 0,
        WithoutEncryptedSessions = 1
    }

    public enum NER_EncyptionStatus
    {
        WithEncryptedSessions = 0,
        WithoutEncryptedSessions = 1
    }

}
