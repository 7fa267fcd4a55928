using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace EPO.Framework.Threading
{
    /// <summary>
    /// A piece of work that runs <see cref="Run"/> on a thread of its own. It can be asked to quit
    /// (<see cref="ShouldQuit"/>, <see cref="QuitWaitHandle"/>), joined, and its result or
    /// exception read afterwards. A job that was never started counts as finished.
    /// </summary>
    public abstract class Job
    {
        private static readonly List<Job> runningJobs = new List<Job>();

        private readonly ManualResetEvent quitEvent = new ManualResetEvent(false);
        private readonly ManualResetEvent doneEvent = new ManualResetEvent(true);
        private Thread thread;
        private object[] arguments = new object[0];
        private object result;
        private Exception exception;

        /// <summary>
        /// The arguments the job was started with.
        /// </summary>
        public object[] Arguments
        {
            get { return arguments; }
        }

        public WaitHandle QuitWaitHandle
        {
            get { return quitEvent; }
        }

        public bool ShouldQuit
        {
            get { return quitEvent.WaitOne(0, false); }
        }

        public bool IsAlive
        {
            get { return !doneEvent.WaitOne(0, false); }
        }

        public void Start(params object[] args)
        {
            lock (this)
            {
                if (IsAlive)
                {
                    throw new InvalidOperationException(string.Format("Job {0} is already running", GetType().Name));
                }
                arguments = args ?? new object[0];
                result = null;
                exception = null;
                quitEvent.Reset();
                doneEvent.Reset();
                thread = new Thread(Execute);
                thread.Name = GetType().Name;
                // Background jobs never keep the process alive.
                thread.IsBackground = this is BackgroundJob;
                lock (runningJobs)
                {
                    runningJobs.Add(this);
                }
                thread.Start();
            }
        }

        protected abstract object Run();

        private void Execute()
        {
            try
            {
                result = Run();
            }
            catch (ThreadAbortException e)
            {
                exception = e;
                Thread.ResetAbort();
            }
            catch (Exception e)
            {
                exception = e;
            }
            finally
            {
                lock (runningJobs)
                {
                    runningJobs.Remove(this);
                }
                doneEvent.Set();
            }
        }

        /// <summary>
        /// Waits at most the given milliseconds; true when the job has finished.
        /// </summary>
        public bool Join(int millisecondsTimeout)
        {
            return doneEvent.WaitOne(millisecondsTimeout, false);
        }

        public void Join()
        {
            doneEvent.WaitOne();
        }

        public void AskToQuit()
        {
            quitEvent.Set();
        }

        public void Abort()
        {
            Thread t = thread;
            if (t != null && IsAlive)
            {
                t.Abort();
            }
        }

        /// <summary>
        /// The value <see cref="Run"/> returned. When it threw and throwException is set, the
        /// exception is thrown again, wrapped in a <see cref="TargetInvocationException"/>.
        /// </summary>
        public object GetResult(bool throwException)
        {
            if (throwException && exception != null)
            {
                throw new TargetInvocationException(exception);
            }
            return result;
        }

        /// <summary>
        /// All jobs that are running now.
        /// </summary>
        public static Job[] GetAllJobs()
        {
            lock (runningJobs)
            {
                return runningJobs.ToArray();
            }
        }
    }

    /// <summary>
    /// A job on a background thread, which does not keep the process alive.
    /// </summary>
    public abstract class BackgroundJob : Job
    {
        public static void AskAllBackgroundJobsToQuit()
        {
            foreach (Job job in GetAllJobs())
            {
                if (job is BackgroundJob)
                {
                    job.AskToQuit();
                }
            }
        }
    }
}
