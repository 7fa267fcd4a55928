/*
 * Uses named system mutexes to test whether another holder of the same name is active, to take
 * ownership of a name and to give it up later. CreateMutex returns either the held mutex or null,
 * and the caller passes that instance back to ReleaseMutex. TriggeringAppRunning only probes and
 * releases at once whatever it acquires.
 */
using Serilog;
using System;
using System.Threading;

namespace CertifiedVersionEngine.Mutex
{
    public class MutexHandler : IMutexHandler
    {
        public bool TriggeringAppRunning(string mutexId)
        {
            using (System.Threading.Mutex checkMutex = new System.Threading.Mutex(false, mutexId))
            {
                try
                {
                    // If the wait times out after 100 ms, another thread or process owns the name,
                    // so it counts as running.
                    if (!checkMutex.WaitOne(100))
                    {
                        return true;
                    }

                    Log.Debug($"Mutex '{mutexId}' has been released.");
                    checkMutex.ReleaseMutex();
                }
                catch (AbandonedMutexException)
                {
                    // Even when the wait throws for an abandoned mutex, this thread owns it, so it
                    // is released and the name counts as free.
                    checkMutex.ReleaseMutex();
                }

                return false;
            }
        }

        public System.Threading.Mutex CreateMutex(string mutexId)
        {
            System.Threading.Mutex mutex = new System.Threading.Mutex(initiallyOwned: false, mutexId);

            if (!mutex.WaitOne(100))
            {
                return null;
            }
            return mutex;
        }

        public void ReleaseMutex(System.Threading.Mutex mutex)
        {
            try
            {
                mutex.ReleaseMutex();
            }
            catch (ApplicationException)
            {
                Log.Debug("Mutex not locked.");
            }
        }
    }
}
