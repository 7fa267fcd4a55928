/*
 * Turns successive poll results into change sets for a tree of servers, datacenters, hosts and
 * VMs. Each poller tick hands the new server list to ProcessPoll. ProcessPoll sorts the new list
 * and the cached previous list by key and merges them with GetDeltas. The same walk repeats one
 * level down inside CompareServers, CompareDatacenters and CompareHosts, building nested delta
 * objects. The results are published in the MostRecent* properties, the new list replaces the
 * cache, and DataReady is raised. _lastPoll is the shared state: ProcessPoll and
 * RemoveCachedServer reassign it under _lock, and GetAllData replays it as all-additions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VmApp.Poll;
using VmApp.TreeItems;

namespace VmApp.DataModel
{
    internal sealed class PollComparer
    {
        private IPoller _poller;

        /// <summary>
        /// Starts with an empty handler, so the Invoke in ProcessPoll always has a target even with
        /// no subscribers.
        /// </summary>
        public event EventHandler DataReady = (e, h) => { };

        /// <summary>
        /// Null until the first poll completes. Each of the three MostRecent* properties is
        /// replaced as a set under _lock, once per poll.
        /// </summary>
        public IEnumerable<VmServerDelta> MostRecentAdds { get; private set; }

        public IEnumerable<VmServerDelta> MostRecentUpdates { get; private set; }

        public IEnumerable<string> MostRecentDeletes { get; private set; }

        /// <summary>
        /// Both stamps start at DateTime.MinValue. Each poll moves Current into Previous and then
        /// sets Current to the local time of that poll.
        /// </summary>
        public DateTime CurrentDataStamp { get; private set; }

        public DateTime PreviousDataStamp { get; private set; }

        /// <summary>
        /// Holds the server list from the last poll, the baseline for the next comparison. It
        /// starts empty, so the first poll reports every server as an add.
        /// </summary>
        private IEnumerable<Server> _lastPoll = Enumerable.Empty<Server>();

        private object _lock = new object();

        public PollComparer(IPoller poller)
        {
            this._poller = poller;

            // The tick handler ignores the event arguments and reads the data from the poller's
            // CurrentContext instead.
            this._poller.PollerTick += (o, e) => this.PollerTickHandler();

            this.CurrentDataStamp = this.PreviousDataStamp = DateTime.MinValue;
        }

        /// <summary>
        /// Rebuilds the whole cached tree as insert deltas, so a consumer can fill a view from
        /// scratch rather than applying increments.
        /// </summary>
        public IEnumerable<VmServerDelta> GetAllData()
        {
            foreach (var server in _lastPoll)
            {
                yield return CreateAsAdds(server);
            }
        }

        public void RemoveCachedServer(string serverId)
        {
            lock (this._lock)
            {
                // Wraps the cached sequence in a filter rather than copying it. The next poll will
                // then see this server as absent from the old data and report it as an add if it
                // is still polled.
                this._lastPoll = this._lastPoll.Where(x => !String.Equals(x.ServerName, serverId));
            }
        }

        private void PollerTickHandler()
        {
            this.ProcessPoll(this._poller.CurrentContext.Request.ServersEnum);
        }

        private void PollerErrorHandler()
        {

        }

        /// <summary>
        /// Runs on whichever thread raises PollerTick. The diff itself is built outside the lock,
        /// and only the swap of results and cache is guarded.
        /// </summary>
        private void ProcessPoll(IEnumerable<Server> newData)
        {
            this.PreviousDataStamp = this.CurrentDataStamp;
            this.CurrentDataStamp = DateTime.Now;

            // GetDeltas only works as a merge when both sides are sorted by the same key. Sorting
            // with OrderBy's default string ordering keeps this consistent with the CompareTo used
            // inside it.
            var oldData = this._lastPoll.OrderBy(x => x.ServerName);
            var nwData = newData.OrderBy(x => x.ServerName);

            IEnumerable<string> deletes = Enumerable.Empty<string>();
            IEnumerable<VmServerDelta> adds = Enumerable.Empty<VmServerDelta>();
            IEnumerable<VmServerDelta> updates = Enumerable.Empty<VmServerDelta>();

            // The callbacks collect server names for deletions, full add trees for new servers,
            // and nested update deltas for servers present on both sides. The update callback
            // receives null from CompareServers when nothing changed.
            GetDeltas<Server>(oldData, nwData,
                x => { deletes = deletes.Append(x.ServerName); },
                x => { adds = adds.Append(CreateAsAdds(x)); },
                (x, y) => { updates = updates.AppendIfNotNull(CompareServers(x, y)); },
                x => x.ServerName);

            lock (_lock)
            {
                MostRecentAdds = adds.OrderBy(x => x.DisplayName);
                MostRecentUpdates = updates.OrderBy(x => x.DisplayName);
                MostRecentDeletes = deletes.OrderBy(x => x);
                // The raw new sequence becomes the baseline for the next tick. Consumers reading
                // the MostRecent* properties see them and the cache change together.
                this._lastPoll = newData;
            }

            // Raised outside the lock, so handlers may call GetAllData or RemoveCachedServer
            // without contending with this poll's swap.
            this.DataReady.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns null when the reason text and all datacenters are unchanged. Otherwise it
        /// returns a server delta carrying only the changed children. The server's own state is
        /// always reported as Gray.
        /// </summary>
        private static VmServerDelta CompareServers(Server oldData, Server newData)
        {
            IEnumerable<string> deletes = Enumerable.Empty<string>();
            IEnumerable<VmDatacenterDelta> adds = Enumerable.Empty<VmDatacenterDelta>();
            IEnumerable<VmDatacenterDelta> updates = Enumerable.Empty<VmDatacenterDelta>();

            Boolean messageDiff = !String.Equals(oldData.Reason, newData.Reason);

            var oldDcs = oldData.Datacenters.OrderBy(x => x.ID);
            var newDcs = newData.Datacenters.OrderBy(x => x.ID);

            GetDeltas<vmDataCenter>(oldDcs, newDcs,
                x => { deletes = deletes.Append(x.ID); },
                x => { adds = adds.Append(CreateAsAdds(x, newData.ServerName)); },
                (x, y) => { updates = updates.AppendIfNotNull(CompareDatacenters(x, y, newData.ServerName)); },
                x => x.ID);

            // Any single change qualifies. For example, one host renamed deep inside a datacenter
            // yields a non-null datacenter update here, which produces a server delta.
            if (messageDiff || deletes.Count() > 0 || adds.Count() > 0 || updates.Count() > 0)
            {
                var returnMe = new VmServerDelta(newData.ServerName, newData.ServerName, VmObjectState.Gray, newData.Reason, newData.IsEsx);
                returnMe.AddInsertDeltas(adds);
                returnMe.AddRemoveDeltas(deletes);
                returnMe.AddUpdateDeltas(updates);
                return returnMe;
            }
            return null;
        }

        /// <summary>
        /// Compares the datacenter's name, rollup status and reason, then merges its hosts by ID.
        /// It returns null only if none of these differ.
        /// </summary>
        private static VmDatacenterDelta CompareDatacenters(vmDataCenter oldData, vmDataCenter newData, String serverId)
        {
            Boolean nameDiff = !oldData.Name.Equals(newData.Name);
            Boolean statusDiff = oldData.RollupStatus != newData.RollupStatus;
            Boolean messageDiff = !String.Equals(oldData.Reason, newData.Reason);

            IEnumerable<string> deletes = Enumerable.Empty<string>();
            IEnumerable<VmHostDelta> adds = Enumerable.Empty<VmHostDelta>();
            IEnumerable<VmHostDelta> updates = Enumerable.Empty<VmHostDelta>();

            var oldHosts = oldData.Hosts.OrderBy(x => x.ID);
            var newHosts = newData.Hosts.OrderBy(x => x.ID);

            GetDeltas<vmHost>(oldHosts, newHosts,
                x => { deletes = deletes.Append(x.ID); },
                x => { adds = adds.Append(CreateAsAdds(x, serverId)); },
                (x, y) => { updates = updates.AppendIfNotNull(CompareHosts(x, y, serverId)); },
                x => x.ID);

            // The delta always carries the new values, with status mapped through MapStatus.
            if (messageDiff || nameDiff || statusDiff || deletes.Count() > 0 || adds.Count() > 0 || updates.Count() > 0)
            {
                var returnMe = new VmDatacenterDelta(newData.ID, newData.Name, MapStatus(newData.RollupStatus), newData.Reason);
                returnMe.AddInsertDeltas(adds);
                returnMe.AddRemoveDeltas(deletes);
                returnMe.AddUpdateDeltas(updates);
                return returnMe;
            }
            return null;
        }

        private static VmHostDelta CompareHosts(vmHost oldData, vmHost newData, String serverId)
        {
            Boolean nameDiff = !oldData.Name.Equals(newData.Name);
            Boolean statusDiff = oldData.RollupStatus != newData.RollupStatus;
            Boolean messageDiff = !String.Equals(oldData.Reason, newData.Reason);

            IEnumerable<string> deletes = Enumerable.Empty<string>();
            IEnumerable<VmDelta> adds = Enumerable.Empty<VmDelta>();
            IEnumerable<VmDelta> updates = Enumerable.Empty<VmDelta>();

            var oldVms = oldData.VMs.OrderBy(x => x.ID);
            var newVms = newData.VMs.OrderBy(x => x.ID);

            GetDeltas<vmMachine>(oldVms, newVms,
                x => { deletes = deletes.Append(x.ID); },
                x => { adds = adds.Append(CreateDeltaFromVm(x, serverId)); },
                (x, y) => { updates = updates.AppendIfNotNull(CompareVMs(x, y, serverId)); },
                x => x.ID);

            if (messageDiff || nameDiff || statusDiff || deletes.Count() > 0 || adds.Count() > 0 || updates.Count() > 0)
            {
                var returnMe = new VmHostDelta(newData.ID, newData.Name, MapStatus(newData.RollupStatus), newData.Reason);
                returnMe.AddInsertDeltas(adds);
                returnMe.AddRemoveDeltas(deletes);
                returnMe.AddUpdateDeltas(updates);
                return returnMe;
            }
            return null;
        }

        /// <summary>
        /// A VM is reported when its name, rollup status or reason changes. The delta is then
        /// rebuilt wholesale from the new VM rather than holding a partial diff.
        /// </summary>
        private static VmDelta CompareVMs(vmMachine oldData, vmMachine newData, String serverId)
        {
            Boolean nameDiff = !oldData.Name.Equals(newData.Name);
            Boolean statusDiff = oldData.RollupStatus != newData.RollupStatus;
            Boolean messageDiff = !String.Equals(oldData.Reason, newData.Reason);

            if (messageDiff || nameDiff || statusDiff)
            {
                return CreateDeltaFromVm(newData, serverId);
            }
            return null;
        }

        /// <summary>
        /// Itterates the oldData and newData collections comparing differences. Dependant
        /// on elements being listed by alphabetical order so IComparable can be used to 
        /// detect new, removed and existing elements.
        /// </summary>
        private static void GetDeltas<T>(IEnumerable<T> oldData, IEnumerable<T> newData,
            Action<T> onDeleted, Action<T> onAdded, Action<T, T> onKeySame, Func<T, String> keySelector)
        {                        
            // Both inputs must already be sorted ascending by keySelector. The walk then advances
            // whichever enumerator holds the smaller key, like a merge join, visiting each element
            // once.
            using (IEnumerator<T> oldDs = oldData.GetEnumerator(), newDs = newData.GetEnumerator())
            {
                // The MoveNext results are tracked separately because Current may not be read once
                // an enumerator is exhausted.
                bool moreOld = oldDs.MoveNext(); bool moreNew = newDs.MoveNext(); 
                while (true)
                {                    
                    // No more old data so everything new is added
                    if (!moreOld)
                    {
                        if (!moreNew)
                        {
                            break;
                        }

                        onAdded(newDs.Current);

                        while (newDs.MoveNext())
                        { 
                            onAdded(newDs.Current); 
                        }
                        break;
                    }

                    // No more new data data so everything old is removed
                    if (!moreNew)
                    {
                        onDeleted(oldDs.Current);
                        while (oldDs.MoveNext())
                        {
                            onDeleted(oldDs.Current); 
                        }
                        break;
                    }

                    var newObj = keySelector(newDs.Current);
                    var oldObj = keySelector(oldDs.Current);

                    // Worked example: old keys [a, c] and new keys [b, c]. First a<b, so a is
                    // deleted. Then c>b, so b is added. Then c==c, so onKeySame runs. Both sides
                    // are now exhausted and the loop breaks.
                    var keyDiff = oldObj.CompareTo(newObj);

                    // Less than 0 if the old object sorts before the new object, so it
                    // is missing from the new data; greater than 0 if the new object
                    // sorts before the old object, so it is missing from the old data.
                    if (keyDiff < 0)
                    {
                        onDeleted(oldDs.Current);
                        moreOld = oldDs.MoveNext();
                    }
                    if (keyDiff > 0)
                    {
                        onAdded(newDs.Current);
                        moreNew = newDs.MoveNext();
                    }
                    // The three branches are exclusive because keyDiff is fixed for this pass.
                    // Each pass advances at least one enumerator, so the loop terminates.
                    if (keyDiff == 0)
                    {
                        /* Old and New are the same so mark that 
                             * and move onto the next, check for updates to old*/
                        onKeySame(oldDs.Current, newDs.Current);
                        moreOld = oldDs.MoveNext();
                        moreNew = newDs.MoveNext();
                    }
                }
            }
        }

        #region Create delta objects methods ######################

        /// <summary>
        /// Builds a full insert tree for a new server: every datacenter, host and VM below it
        /// becomes an add.
        /// </summary>
        private static VmServerDelta CreateAsAdds(Server svr)
        {
            var returnMe = new VmServerDelta(svr.ServerName, svr.ServerName, VmObjectState.Gray,
                                             svr.Reason, svr.IsEsx);

            IEnumerable<VmDatacenterDelta> dcs = svr.Datacenters.Select(x => CreateAsAdds(x, svr.ServerName));

            returnMe.AddInsertDeltas(dcs);

            return returnMe;
        }

        private static VmDatacenterDelta CreateAsAdds(vmDataCenter dc, String serverId)
        {
            VmDatacenterDelta returnMe = new VmDatacenterDelta(dc.ID, dc.Name, MapStatus(dc.RollupStatus), dc.Reason);

            IEnumerable<VmHostDelta> hostDeltas = dc.Hosts.Select(x => CreateAsAdds(x, serverId));

            returnMe.AddInsertDeltas(hostDeltas);

            return returnMe;
        }

        private static VmHostDelta CreateAsAdds(vmHost host, String serverId)
        {
            VmHostDelta returnMe = new VmHostDelta(host.ID, host.Name, MapStatus(host.RollupStatus), host.Reason);

            IEnumerable<VmDelta> adds = host.VMs.Select(x => CreateDeltaFromVm(x, serverId));

            returnMe.AddInsertDeltas(adds);

            return returnMe;
        }

        /// <summary>
        /// Maps vSphere Health Status to our Status Object
        /// </summary>
        private static VmObjectState MapStatus(vHelper.CalculatedStatus status)
        {
            // Only OK, Warning and Critical map to colours. Any other status value falls through
            // to Gray.
            switch (status)
            {
                case vHelper.CalculatedStatus.OK: return VmObjectState.Green;
                case vHelper.CalculatedStatus.Warning: return VmObjectState.Yellow;
                case vHelper.CalculatedStatus.Critical: return VmObjectState.Red;
                default: return VmObjectState.Gray;
            }
        }

        /// <summary>
        /// A VM that is not Connected is Gray whatever its power state. Otherwise Off is Red, On is
        /// Green, Suspended is Suspended, and any other power state is Yellow.
        /// </summary>
        private static VmObjectState GetVmStatus(vmMachine machine)
        {
            if (machine.ConnectionState != vHelper.VirtualMachineConnectionState.Connected)
                return VmObjectState.Gray;

            switch (machine.PowerState)
            {
                case vHelper.VirtualMachinePowerState.Off: return VmObjectState.Red;
                case vHelper.VirtualMachinePowerState.On: return VmObjectState.Green;
                case vHelper.VirtualMachinePowerState.Suspended: return VmObjectState.Suspended;
                default: return VmObjectState.Yellow;
            }
        }

        /// <summary>
        /// A missing datacenter, host or OS becomes an empty string, so the delta never carries
        /// nulls for these three fields.
        /// </summary>
        private static VmDelta CreateDeltaFromVm(vmMachine x, String serverId)
        {
            return new VmDelta(x.ID, x.Name, GetVmStatus(x), serverId, x.Reason,
                    x.DataCenter == null ? String.Empty : x.DataCenter.Name,
                    x.OS ?? String.Empty,
                    x.Host == null ? String.Empty : x.Host.Name);
        }

        #endregion
    }
}
