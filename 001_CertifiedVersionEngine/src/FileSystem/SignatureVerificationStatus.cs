/*
 * Outcome of a signature check; Unknown is the zero default before any check runs.
 */
namespace CertifiedVersionEngine.FileSystem
{
    public enum SignatureVerificationStatus
    {
        Unknown = 0,
        Verified = 1,
        NotSigned = 2,
        Untrusted = 3
    }
}
