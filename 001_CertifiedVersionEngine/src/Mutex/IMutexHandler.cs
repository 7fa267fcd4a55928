/*
 * Creates and releases named mutexes and reports, from a mutex id, whether the triggering
 * application is running.
 */
using System.Threading;

namespace CertifiedVersionEngine.Mutex
{
    public interface IMutexHandler
    {
        bool TriggeringAppRunning(string mutexId);
        System.Threading.Mutex CreateMutex(string mutexId);
        void ReleaseMutex(System.Threading.Mutex mutex);
    }
}
