// Stand-in for the EPO server (EPOServerSvc), which is not in the code base: it publishes
// "EPOServerSvc" at tcp://<address>:7471/EPOUiSvc (the framework's gtcp URI), accepts the logins of
// the accounts it was given, and runs the actions its clients send, keeping in memory who logged
// in and what ran. Its settings store is registered in its process and, with the Snipe-IT and
// status-tree extender plug-ins it loaded, handed to each client session.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using EPO.Framework;
using EPO.Framework.Actions;
using EPO.Framework.Lifetime;
using EPO.Framework.Plugins;
using EPO.Framework.Security;
using EPO.Interfaces.Security;
using EPO.Interfaces.Server;
using EPO.Interfaces.Snipeit;
using EPO.Interfaces.StatusTree.Extenders;

namespace EPOServerSvc
{
    /// <summary>
    /// An action as the server ran it.
    /// </summary>
    public class ExecutedAction
    {
        public string UserName;
        public EPOAction Action;
        public object Result;
        public DateTime When;
    }

    public class EPOServer : MarshalByRefObject, IEPOServer, IDisposable
    {
        public const int Port = 7471;

        private readonly Dictionary<string, string> accounts = new Dictionary<string, string>();
        private readonly List<string> logins = new List<string>();
        private readonly List<ExecutedAction> executedActions = new List<ExecutedAction>();
        private TcpChannel channel;
        private readonly PluginEntry settingsEntry;

        public readonly SettingsStore Settings = new SettingsStore();

        /// <summary>
        /// The web service of the web view; Program starts it with the server.
        /// </summary>
        public readonly WebService Web;

        /// <param name="accounts">"user:password" of each account that may log in</param>
        public EPOServer(IEnumerable<string> accounts)
        {
            foreach (string account in accounts)
            {
                int colon = account.IndexOf(':');
                this.accounts[account.Substring(0, colon)] = account.Substring(colon + 1);
            }
            settingsEntry = EPOApp.RegisterPlugin(Settings);
            Web = new WebService(this);
        }

        internal bool CheckPassword(string userName, string password)
        {
            string expected;
            return userName != null && accounts.TryGetValue(userName, out expected) && expected == password;
        }

        /// <summary>
        /// Starts listening on the given address.
        /// </summary>
        public void Start(string address)
        {
            IDictionary properties = new Hashtable();
            properties["name"] = "EPOServerSvc";
            properties["port"] = Port;
            properties["bindTo"] = address;
            BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
            formatter.TypeFilterLevel = TypeFilterLevel.Full;
            channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), formatter);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(this, "EPOUiSvc/EPOServerSvc");
        }

        public void Dispose()
        {
            EPOApp.UnregisterPlugin(settingsEntry);
            Web.Dispose();
            RemotingServices.Disconnect(this);
            if (channel != null)
            {
                channel.StopListening(null);
                ChannelServices.UnregisterChannel(channel);
                channel = null;
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// The users that logged in, in order.
        /// </summary>
        public string[] Logins
        {
            get { lock (logins) return logins.ToArray(); }
        }

        public ExecutedAction[] ExecutedActions
        {
            get { lock (executedActions) return executedActions.ToArray(); }
        }

        public IEPOServerClientSession Login(UserPasswordHolder credentials, int clientRevision)
        {
            if (!CheckPassword(credentials.UserName, credentials.Password))
            {
                Console.WriteLine("Login refused for {0}", credentials.UserName);
                throw new UnauthorizedAccessException(string.Format("Login failed for {0}", credentials.UserName));
            }
            lock (logins)
            {
                logins.Add(credentials.UserName);
            }
            Console.WriteLine("Login of {0} (client revision {1})", credentials.UserName, clientRevision);
            return new ClientSession(this, credentials.UserName);
        }

        internal object Execute(string userName, EPOAction action)
        {
            object result = action.ExecuteAction();
            lock (executedActions)
            {
                executedActions.Add(new ExecutedAction { UserName = userName, Action = action, Result = result, When = DateTime.Now });
            }
            Console.WriteLine("Ran {0} for {1}: {2}", action.GetType().Name, userName, result);
            return result;
        }

        private class ClientSession : MarshalByRefObject, IEPOServerClientSession, IMustBeKeptAlive
        {
            private readonly EPOPrincipal principal;
            private readonly object[] globalPlugins;

            public ClientSession(EPOServer server, string userName)
            {
                principal = new EPOPrincipal(userName, new string[0]);
                List<object> plugins = new List<object> { new ActionServer(server, userName), server.Settings };
                foreach (Type type in new[] { typeof(ISnipeitAPIPlugin), typeof(IStatusTreeExtender) })
                {
                    object plugin = EPOApp.FindPlugin(type);
                    if (plugin != null)
                    {
                        plugins.Add(plugin);
                    }
                }
                globalPlugins = plugins.ToArray();
            }

            public IPrincipal Principal
            {
                get { return principal; }
            }

            public object[] GlobalServerPlugins
            {
                get { return globalPlugins; }
            }

            public object[] UserServerPlugins
            {
                get { return new object[0]; }
            }

            public void Ping()
            {
            }
        }

        private class ActionServer : MarshalByRefObject, IExecuteActions, IMustBeKeptAlive
        {
            private readonly EPOServer server;
            private readonly string userName;

            public ActionServer(EPOServer server, string userName)
            {
                this.server = server;
                this.userName = userName;
            }

            public object Execute(EPOAction action)
            {
                return server.Execute(userName, action);
            }

            public void Ping()
            {
            }
        }
    }
}
