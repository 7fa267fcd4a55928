/*
 * Starts a background thread that runs ManageStatusCheckWorker.DoWork, and returns without action
 * while that thread is still alive.
 */
using System.Threading;

namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr
{
    public class PellaRaNodeChecker
    {
        private static Thread workerThread = null;
        private static ManualResetEvent mrStopEvent = new ManualResetEvent(false);
        private static ManualResetEvent mrNotifyEvent = new ManualResetEvent(false);
        
        public static void start()
        {
            if (workerThread != null)
            {
                if (workerThread.IsAlive)
                {
                    return;
                }
                workerThread.Start();
                return;
            }
            ManageStatusCheckWorker worker = new ManageStatusCheckWorker();
            workerThread = new Thread(new ThreadStart(worker.DoWork));
            // As a background thread it does not keep the process running once the foreground
            // threads end.
            workerThread.IsBackground = true;
            workerThread.Start();
        }
    }
}
