/*
 * Stands in for a real poller by reading servers, datacenters, hosts and VMs from VmPollerData.xml
 * on the user's desktop. A FileSystemWatcher calls the change handler whenever that file changes,
 * and Start also queues one read so data arrives without waiting for an edit. Each successful read
 * builds a fresh PollerContext, publishes it through CurrentContext and raises PollerTick. A
 * failed read stores the exception and raises PollerError instead. Start and Stop only toggle a
 * flag that the handler checks, so the watcher keeps running between them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using System.Threading;

namespace VmApp.Poll
{
    sealed class MockPoller : IPoller
    {
        private FileSystemWatcher _watcher;
        /// <summary>
        /// These fields are volatile because the handler runs on watcher and thread-pool threads,
        /// while Start and Stop are called from other threads.
        /// </summary>
        private volatile Boolean _started;
        private volatile Exception _currentException;

        public MockPoller()
        {
            var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            _watcher = new FileSystemWatcher(desktop, "VmPollerData.xml");
            _watcher.Changed += DataFileChangedHandler;
            _watcher.EnableRaisingEvents = true;
        }

        private void DataFileChangedHandler(object sender, FileSystemEventArgs e)
        {
            if (!_started) return;
            Thread.Sleep(250); // file might not be completely saved yet

            PollerContext context;
            // Any failure in here, such as an unreadable file, a missing root element or a missing
            // Name attribute, lands in the catch below, and CurrentContext keeps its previous
            // value.
            try
            {
            var doc = XDocument.Load(e.FullPath);
            var servers = new List<String>();
            String curServerName = String.Empty;
            // The first pass collects only the server names, so the request can be built. The
            // second pass fills each server from the same document.
            foreach (var serverElem in doc.Root.Elements("Server"))
            {
                servers.Add(serverElem.Attribute("Name").Value);
            }
            context = new PollerContext(null, new PollerRequest(servers));
            foreach (var server in context.Request.Servers)
            {
                // Datacenters are matched per server by the Name attribute. Each datacenter, host
                // and VM uses its Name as both its ID and its display name.
                foreach (var dcElem in doc.Root.XPathSelectElements("./Server[@Name='" + server.ServerName + "']/DataCenter"))
                {
                    curServerName = dcElem.Attribute("Name").Value;
                    var dataCenter = new vmDataCenter(curServerName, curServerName, null, String.Empty);

                    dataCenter.SetRollupStatus(ParseStatus(dcElem));
                    server.AddDataCenter(dataCenter);
                    foreach (var hostElem in dcElem.Elements("Host"))
                    {
                        curServerName = hostElem.Attribute("Name").Value;
                        var host = new vmHost(curServerName, curServerName, null, String.Empty, String.Empty);
                        host.SetRollupStatus(ParseStatus(hostElem));
                        dataCenter.Hosts.Add(host);
                        foreach (var vmElem in hostElem.Elements("VM"))
                        {
                            curServerName = vmElem.Attribute("Name").Value;
                            // Empty state strings go to the constructor, and the status it
                            // computes from them is then replaced by the file's Status attribute.
                            var vm = new vmMachine(curServerName, curServerName, null,
                                                String.Empty, String.Empty, String.Empty, host.Name);
                            vm.SetRollupStatus(ParseStatus(vmElem));
                            host.AddVm(vm);
                        }
                    }
                }
            }
            // The error is cleared before the new context is published, so a listener reading both
            // after a tick sees no stale exception.
            _currentException = null;
            CurrentContext = context;
            }
            catch (Exception ex)
            {
                _currentException = ex;
                // Copying the delegate to a local first means a handler removed between the null
                // check and the call cannot cause a null invocation.
                var errorHandler = PollerError;
                if (errorHandler != null) errorHandler(this, EventArgs.Empty);
                return;
            }
            OnPollerTick(EventArgs.Empty);
        }

        /// <summary>
        /// A missing Status attribute, or a value that Enum.Parse does not accept, yields Default,
        /// so one bad status never fails the whole read.
        /// </summary>
        private static vHelper.CalculatedStatus ParseStatus(XElement elem)
        {
            try
            {
                return (vHelper.CalculatedStatus) Enum.Parse(typeof(vHelper.CalculatedStatus), elem.Attribute("Status").Value);
            }
            catch (Exception)
            {
                return vHelper.CalculatedStatus.Default;
            }
        }

        public PollerContext CurrentContext { get; private set; }

        public Exception CurrentException { get { return _currentException; } }

        public event EventHandler PollerError;

        public event EventHandler PollerTick;

        private void OnPollerTick(EventArgs e)
        {
            var handler = PollerTick;
            if (handler != null) handler(this, e);
        }

        public void Start()
        {
            _started = true;
            // Queues an immediate read, using the same desktop path and file name the watcher
            // uses, so the first tick does not wait for the file to change.
            ThreadPool.QueueUserWorkItem(x =>
                DataFileChangedHandler(null, new FileSystemEventArgs(
                    WatcherChangeTypes.Changed,
                    Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                    "VmPollerData.xml")));
        }

        /// <summary>
        /// Only clears the flag. The watcher stays enabled, so later change events still arrive but
        /// return at once.
        /// </summary>
        public void Stop(bool waitForExit)
        {
            _started = false;
        }

    }
}
