using System;
using System.Linq;
using System.Net;
using System.Threading;
using Vim25Api;

namespace VmApp.Poll
{
    //// Internal class of Operation performed in separate thread of execution.
    internal abstract class VmOperation
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them never needs a null check. They
        /// are raised on a thread-pool thread, so UI handlers must marshal back themselves.
        /// </summary>
        public event EventHandler Finished = (object e, EventArgs h) => { };
        public event EventHandler Failed = (object e, EventArgs h) => { };
        private Action _logoutAction;
        private bool _reported;

        //// Initialize the operation with the VM ID, server name, username, and password.
        //// These will be used to access the service before calling DoWork().
        protected VmOperation(string virtualMachineId, string svr, string username, string pw)
        {
            VmId = virtualMachineId;
            ServerName = svr;
            Username = username;
            Password = pw;
        }

        public string VmId { get; private set; }

        public string ServerName { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        public string FailMessage { get; protected set; }

        //// Start the entire operation, logging in, executing, and logging out.
        public void Start()
        {
            // Returns at once; the outcome arrives later through Finished or Failed.
            ThreadPool.QueueUserWorkItem((object x) => DoWorkProc());
        }

        //// First log in to the service, create a mapping, perform
        /// specialized actions, then close the session.
        private void DoWorkProc()
        {
            try
            {
                // Timeout is in milliseconds, so each SOAP call gets 60 seconds. Each operation
                // has its own cookie container, which holds its own session cookie.
                VimService svc = new VimService { Timeout = 60000, Url = "https://" + ServerName + "/sdk", CookieContainer = new CookieContainer() };
                ManagedObjectReference searchRef = new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" };
                ServiceContent svcContent = svc.RetrieveServiceContent(searchRef);
                // Without a session manager there is nothing to log in to. Failed is raised
                // directly because no session exists yet to close.
                if (svcContent.sessionManager == null)
                {
                    FailMessage = "Session Manager is null.";
                    this.Failed(this, EventArgs.Empty);
                    return;
                }

                svc.Login(svcContent.sessionManager, Username, Password, null);

                // This is set only after Login returns, so a failed login never triggers a logout.
                this._logoutAction = () => svc.Logout(svcContent.sessionManager);

                this.DoWork(svc, svcContent);
            }
#pragma warning disable
            catch (Exception ex)
#pragma warning restore
            {
                // Any exception from connecting, login or DoWork ends here. OnFailed logs out only
                // if login had succeeded.
                if (this._reported)
                {
                    return;
                }

                this.FailMessage = ex.Message;
                this.OnFailed();
            }
        }

        //// This method is implemented by overriding classes to provide
        //// special implementation of operation
        protected abstract void DoWork(VimService svc, ServiceContent content);

        //// Call to publish that the operation has completed.
        protected void OnFinished()
        {
            this._reported = true;
            try
            {
                this.Finished(this, EventArgs.Empty);
            }
            finally
            {
                // Inside finally, logout runs even when a Finished handler throws.
                if (this._logoutAction != null)
                {
                    this._logoutAction();
                }
            }
        }

        //// Call to publish the operation has failed.
        protected void OnFailed()
        {
            this._reported = true;
            try
            {
                this.Failed(this, EventArgs.Empty);
            }
            finally
            {
                // Inside finally, logout runs even when a Failed handler throws.
                if (this._logoutAction != null)
                {
                    this._logoutAction();
                }
            }
        }

        //// Call this method after creating a Task to wait for it to complete.
        //// The Finished event will be raised if successful, and
        //// the Failed event if an error was encounterred.
        protected void WaitForTaskCompletion(VimService svc, ManagedObjectReference taskRef, ServiceContent content)
        {
            //// Initialize a filter to listen for task completion
            PropertyFilterSpec spec = new PropertyFilterSpec
            {
                objectSet = new[] 
                { 
                    new ObjectSpec 
                    { 
                        // Only this one task object is watched, and only its state and error
                        // properties.
                        obj = taskRef
                    }
                },
                propSet = new[] 
                { 
                    new PropertySpec 
                    { 
                        type = taskRef.type, 
                        allSpecified = true, 
                        all = false,
                        pathSet = new[] { "info.state", "info.error" }
                    }
                }
            };

            svc.CreateFilter(content.propertyCollector, spec, false);

            //// Listen until the task completes successfully or is in error
            string version = String.Empty;
            bool cont = false;
            string error = String.Empty;
            while (!cont)
            {
                // An empty version returns the full current state first. Passing back the returned
                // version makes the next call block until something changes.
                UpdateSet update;
                try
                {
                    update = svc.WaitForUpdates(content.propertyCollector, version);
                }
                catch (WebException wex)
                {
                    if (wex.Status != WebExceptionStatus.Timeout)
                    {
                        throw;
                    }

                    continue;
                }
                version = update.version;

                // No filter reported a change, so wait again.
                if (update.filterSet == null)
                {
                    continue;
                }

                var objSet = from x in update.filterSet where x.objectSet != null from y in x.objectSet select y;
                // Changes for other objects are dropped by comparing against the task's id.
                var filtChanges = from x in objSet where x.obj.Value.Equals(taskRef.Value) where x.changeSet != null from y in x.changeSet select y;
                var state = (from x in filtChanges where x.name.Equals("info.state") where x.val is TaskInfoState select (TaskInfoState)x.val).FirstOrDefault();
                switch (state)
                {
                    case TaskInfoState.error:
                        error = (from x in filtChanges
                                where x.name.Equals("info.error")
                                select x.val
                                into x
                                where x is LocalizedMethodFault
                                select (LocalizedMethodFault)x
                                into x
                                select x.localizedMessage).FirstOrDefault() ?? String.Empty;
                        if (String.IsNullOrEmpty(error))
                        {
                            error = "Task failed.";
                        }

                        cont = true;
                        break;
                    case TaskInfoState.success:
                        cont = true;
                        break;
                    // The task is still in progress; keep waiting.
                    case TaskInfoState.queued:
                    case TaskInfoState.running:
                        break;
                }

                if (cont)
                {
                    break;
                }
            }

            // The error text decides the outcome: empty raises Finished, anything else raises
            // Failed.
            this.FailMessage = error;
            if (!String.IsNullOrEmpty(error))
            {
                this.OnFailed();
            }
            else
            {
                this.OnFinished();
            }
        }
    }
}
