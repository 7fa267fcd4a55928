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
        Hardware = 2,

        // Other names the callers use: an alias has the value of the member it names.
        NoInformation = None,
        SoftwareBase = Software,
        HardwareBase = Hardware,
        AES128 = 0x4,
        AES256 = 0x8,
    }

    /// <summary>
    /// Same values as NER_EncyptionStatus; keep the two aligned.
    /// </summary>
    public enum ENCR_EncyptionStatus
    {
        WithEncryptedSessions = 0,
        WithoutEncryptedSessions = 1,

        // Other names the callers use: an alias has the value of the member it names.
        Encrypted = WithEncryptedSessions,
        TapesWithEncryptedSessions = WithEncryptedSessions,
        NonEncrypted = WithoutEncryptedSessions,
        TapesWithoutEncryptedSessions = WithoutEncryptedSessions,
    }

    public enum NER_EncyptionStatus
    {
        WithEncryptedSessions = 0,
        WithoutEncryptedSessions = 1,

        // Other names the callers use: an alias has the value of the member it names.
        ENCRYPTED = WithEncryptedSessions,
        UNENCRYPTED = WithoutEncryptedSessions,
    }

}
