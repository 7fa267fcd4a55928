using System.ServiceProcess;
using System.Threading;

namespace SellaTia.Setup
{
    /// <summary>
    /// The Windows service that hosts the configured application: the service control manager's
    /// start, stop and custom commands are passed to <see cref="App"/>, and every second
    /// <see cref="App.TestRunning"/> carries out a pending restart or stops the service once the
    /// application has ended.
    /// </summary>
    public class Service : ServiceBase
    {
        private Timer monitor;

        public Service()
        {
            ServiceName = App.ServiceName;
            CanStop = true;
            CanShutdown = true;
        }

        protected override void OnStart(string[] args)
        {
            App.DoRealRun(false, args);
            monitor = new Timer(CheckRunning, null, 1000, Timeout.Infinite);
        }

        private void CheckRunning(object state)
        {
            if (App.TestRunning())
            {
                monitor.Change(1000, Timeout.Infinite);
            }
            else
            {
                Stop();
            }
        }

        protected override void OnStop()
        {
            if (monitor != null)
            {
                monitor.Dispose();
                monitor = null;
            }
            App.DoRealStop();
        }

        protected override void OnShutdown()
        {
            OnStop();
        }

        protected override void OnCustomCommand(int command)
        {
            App.DoCustomCommand(command);
        }
    }
}
