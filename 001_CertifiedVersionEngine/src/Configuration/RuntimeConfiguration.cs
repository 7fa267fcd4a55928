/*
 * Derives two mutex names from a session id: "abc" yields the engine name "cve-abc" and the
 * triggering app name "abc".
 */
namespace CertifiedVersionEngine.Configuration
{
    public class RuntimeConfiguration
    {
        public RuntimeConfiguration(string sessionId)
        {
            EngineMutexId = $"cve-{sessionId}";
            TriggeringAppMutexId = sessionId;
        }
        public string EngineMutexId { get; }
        public string TriggeringAppMutexId { get; }
    }
}
