/*
 * Checks that a server's SDK endpoint answers and accepts the given credentials, without blocking
 * the caller. Start queues the check on the thread pool, where it fetches the service content,
 * logs in and logs straight out, then reports through Succeeded or Failed. While the check runs,
 * the host is listed in PendingServers.
 */
using System;
using System.Net;
using System.Threading;
using Vim25Api;

namespace VmApp
{
    //// Initializes a connection against a Vim Web service and sets an event on complete
    internal sealed class ConnectivityTest
    {
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check when nobody
        /// subscribed. They are raised on a thread-pool thread, not the caller's.
        /// </summary>
        public event EventHandler Failed = (object e, EventArgs h) => { };
        public event EventHandler Succeeded = (object e, EventArgs h) => { };

        //// Initialize a test for connecting to the server with the given credentials
        public ConnectivityTest(string host, string username, string password)
        {
            this.Host = host;
            this.Username = username;
            this.Password = password;
        }

        public string Host { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }

        /// <summary>
        /// Stays null until a failure. It is set just before Failed is raised, to a fixed text or
        /// the caught exception's message.
        /// </summary>
        public string FailMessage { get; private set; }

        //// Start the test connection on a new thread
        public void Start()
        {
            WaitCallback testConn = x =>
                {
                    try
                    {
                        VimService svc = new VimService { Timeout = 60000, Url = "https://" + this.Host + "/sdk", CookieContainer = new CookieContainer() };
                        WebRequest.Create("https://" + Host + "/sdk");
                        // PendingServers.Remove in finally runs on every exit from this block,
                        // including the early return and exceptions.
                        PendingServers.Add(this.Host);

                        // The fixed ServiceInstance reference yields the service content, whose
                        // session manager Login and Logout both need.
                        ManagedObjectReference searchRef = new ManagedObjectReference { type = "ServiceInstance", Value = "ServiceInstance" };
                        ServiceContent svcContent = svc.RetrieveServiceContent(searchRef);
                        if (svcContent.sessionManager == null)
                        {
                            this.FailMessage = "Session Manager is null.";
                            this.Failed(this, EventArgs.Empty);
                            return;
                        }

                        // Succeeded is raised only after Login and Logout both return without
                        // throwing, so a passed test leaves no session open.
                        svc.Login(svcContent.sessionManager, this.Username, this.Password, null);
                        svc.Logout(svcContent.sessionManager);
                        this.Succeeded(this, EventArgs.Empty);
                    }
#pragma warning disable
                    catch (Exception ex)
#pragma warning restore
                    {
                        this.FailMessage = ex.Message;
                        this.Failed(this, EventArgs.Empty);
                    }
                    finally
                    {
                        PendingServers.Remove(this.Host);
                    }
                };

            // Start returns at once; the result arrives only through the events.
            ThreadPool.QueueUserWorkItem(testConn);
        }
    }
}
