using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace EPO.Framework.Remoting
{
    /// <summary>
    /// A connection to one remote host: its URI names the host, port and service application
    /// ("gtcp://server:7471/EPOUiSvc"); objects published there are reached by name.
    /// </summary>
    public interface IRemotingEnvironment
    {
        string Name { get; }
        string Uri { get; set; }
        bool IsStarted { get; }
        void Start();
        object CreateObject(string objectName);
    }

    /// <summary>
    /// A remoting environment over TCP. "gtcp" URIs are served by .NET remoting's TCP channel: the
    /// object "Name" of "gtcp://host:port/App" is "tcp://host:port/App/Name".
    /// </summary>
    public class RemotingEnvironment : IRemotingEnvironment
    {
        private static readonly object channelLock = new object();
        private static bool channelRegistered;

        private readonly string name;
        private string uri;
        private bool isStarted;

        public RemotingEnvironment(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public string Uri
        {
            get { return uri; }
            set
            {
                if (isStarted)
                {
                    throw new InvalidOperationException(string.Format("Remoting environment {0} is already started", name));
                }
                uri = value;
            }
        }

        public bool IsStarted
        {
            get { return isStarted; }
        }

        public void Start()
        {
            if (uri == null)
            {
                throw new InvalidOperationException(string.Format("Remoting environment {0} has no URI", name));
            }
            lock (channelLock)
            {
                if (!channelRegistered)
                {
                    // A client channel of its own name, so a program may still register the
                    // standard "tcp" channel.
                    IDictionary properties = new Hashtable();
                    properties["name"] = "gtcp";
                    ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                    channelRegistered = true;
                }
            }
            isStarted = true;
        }

        public object CreateObject(string objectName)
        {
            if (!isStarted)
            {
                throw new InvalidOperationException(string.Format("Remoting environment {0} is not started", name));
            }
            string url = uri.StartsWith("gtcp://", StringComparison.OrdinalIgnoreCase) ? uri.Substring(1) : uri;
            return Activator.GetObject(typeof(MarshalByRefObject), url.TrimEnd('/') + "/" + objectName);
        }
    }

    /// <summary>
    /// The remoting environments of this process; the default one has no name.
    /// </summary>
    public static class Remoting
    {
        private static readonly List<IRemotingEnvironment> environments = new List<IRemotingEnvironment> { new RemotingEnvironment(null) };

        public static IRemotingEnvironment[] Environments
        {
            get
            {
                lock (environments)
                {
                    return environments.ToArray();
                }
            }
        }

        public static void StartAll()
        {
            foreach (IRemotingEnvironment e in Environments)
            {
                if (!e.IsStarted)
                {
                    e.Start();
                }
            }
        }

        /// <summary>
        /// A proxy to the named object of the named environment (null: the default one).
        /// </summary>
        public static object CreateObject(string environmentName, string objectName)
        {
            foreach (IRemotingEnvironment e in Environments)
            {
                if (e.Name == environmentName)
                {
                    return e.CreateObject(objectName);
                }
            }
            throw new ArgumentException(string.Format("No remoting environment {0}", environmentName));
        }
    }
}
