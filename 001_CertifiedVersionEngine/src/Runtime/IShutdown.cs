/*
 * Ends the process with a given exit code, behind an interface.
 */
namespace CertifiedVersionEngine.Runtime
{
    public interface IShutdown
    {
        void Exit(int exitCode);
    }
}
