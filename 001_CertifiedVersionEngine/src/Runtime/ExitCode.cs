/*
 * Process exit codes, where zero signals a normal exit.
 */
namespace CertifiedVersionEngine.Runtime
{
    public enum ExitCode
    {
        Ok = 0
    }
}
