/*
 * Polls one vSphere endpoint and fills a Server with a datacenter, host and virtual machine tree.
 * Poll calls Connect to log in through VimService, fetches object contents through vHelper, keeps
 * datacenters, hosts and VMs, and reads their properties in one batch. LinkData turns those
 * results into linked objects, making further RetrieveProperties calls for datacenter VM folders.
 * CalculateStatus then rolls up host and datacenter status before logout. The VimService and
 * ServiceContent fields are set by Connect and used by every later step, so Connect must run
 * first, and failures end up as text in Server.Reason.
 */
using System;
using System.Net;
using Vim25Api;
using System.Collections.Generic;
using System.IO;
using VmApp.Poll;

namespace VmApp.Poll
{
    public class Task
    {
        private ServiceContent _serviceContent;
        private VimService _vimService;
        /// <summary>
        /// Set by Connect when it fails and read by Poll to build the Reason text.
        /// </summary>
        private string _errorMsg = string.Empty;

        private List<vmDataCenter> _dcs = new List<vmDataCenter>();

        /// <summary>
        /// Shared placeholder for hosts that came back without a name and for VMs whose host is
        /// unknown. There is one instance per Task, so all such VMs attach to the same object.
        /// </summary>
        private vmHost _defaultHost = new vmHost("x_defaultHost", "Unknown", null, string.Empty, string.Empty);
        /// <summary>
        /// Stands in for each datacenter that came back without a vmFolder, so all of them collapse
        /// into this single entry.
        /// </summary>
        private vmDataCenter _defaultDatacenter = new vmDataCenter("x_defaultDataCenter", "Datacenter", null, string.Empty);

        private Server _server;
        public Task(Server server, List<Server> validServers)
        {
            _server = server;
        }

      
        /// <summary>
        /// Returns false with Reason set when connecting fails or anything throws. Returns true
        /// even when no properties came back, because GetData yields null when there is nothing
        /// to read. Logout is skipped if an earlier step throws.
        /// </summary>
        public bool Poll()
        {
            // Cleared first so a Reason from an earlier poll on the same Server does not survive a
            // successful one.
            _server.Reason = string.Empty;

            try
            {
                if (Connect())
                {
                    // Only the obj reference of each returned content is used below. The about
                    // info is stored on the Server before any property is read.
                    ObjectContent[] arr = vHelper.GetContentsRecursively(_vimService, _serviceContent, null);
                    _server.SetAboutInfo(vHelper.GetAboutInfo(_vimService, _serviceContent));
                    List<object> vms = new List<object>();
                    List<object> hosts = new List<object>();
                    List<object> dcs = new List<object>();
                    // Splits the references by type into the three lists that GetData turns into
                    // property requests.
                    FillObjectsOfInterest(arr, vms, hosts, dcs);

                    //Retrieve properties
                    ObjectContent[] obs = GetData(vms, hosts, dcs);

                    // A null result (nothing to query) or an empty one skips linking, but
                    // CalculateStatus still runs over whatever datacenters the Server already
                    // holds.
                    if (obs != null && obs.Length > 0)
                    {
                        //build into structure
                        LinkData(obs);

                    }

                    CalculateStatus();
                    // Logout uses the session manager obtained in Connect and only runs after the
                    // status pass has finished.
                    _vimService.Logout(_serviceContent.sessionManager);
                }
                else
                {
                    _server.Reason = "Unable to connect: " + _errorMsg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                _server.Reason = "Poll failed: " + ex.Message;
                return false;
            }

           
            return true;
        }

        private bool Connect()
        {
            try
            {
                _vimService = new VimService
                {
                    Timeout = 60000,
                    Url = string.Format("https://{0}/sdk", _server.ServerName),
                    CookieContainer = new CookieContainer()
                };

                if (_vimService == null)
                {
                    _errorMsg = "VIM Service is null.";
                    return false;
                }

                WebRequest.Create(string.Format("https://{0}/sdk", _server.ServerName));

                // The fixed ServiceInstance reference is the entry point for
                // RetrieveServiceContent. That call supplies the session manager and the property
                // collector used by the later steps.
                ManagedObjectReference serviceInstanceRef = new ManagedObjectReference()
                {
                    type = "ServiceInstance",
                    Value = "ServiceInstance"
                };

                _serviceContent = _vimService.RetrieveServiceContent(serviceInstanceRef);
                // Without a session manager no login can be made, so Connect stops here with a
                // message.
                if (_serviceContent.sessionManager == null)
                {
                    _errorMsg = "Session Manager is null.";
                    return false;
                }

                // Logs in with the Server's stored credentials. Any exception, including a
                // rejected login, sets _errorMsg and returns false.
                _vimService.Login(_serviceContent.sessionManager, _server.Username, _server.Password, null);
                
            }
            catch(Exception ex)
            {
                _errorMsg = ex.Message;
                return false;
            }
            
            return true;
        }

       

        /// <summary>
        /// Sorts references by their type string. Types other than the three are dropped, and a
        /// null array leaves all three lists empty.
        /// </summary>
        private void FillObjectsOfInterest(ObjectContent[] arr, List<object> vms, List<object> hosts, List<object> dcs)
        {
            if(arr == null)
            {
                return;
            }

            for(int i=0;i<arr.Length;i++)
            {
                // The type is compared in its string form, so only exact, case-sensitive names
                // match.
                string objType = arr[i].obj.type.ToString();
                
                if (objType == "Datacenter")
                {
                    dcs.Add(arr[i].obj);
                }

                if (objType == "HostSystem")
                {
                    hosts.Add(arr[i].obj);
                }

                if (objType == "VirtualMachine")
                {
                    vms.Add(arr[i].obj);
                }

            }
        }

        /// <summary>
        /// Builds one filter spec per object and reads them all in one RetrieveProperties call.
        /// Returns null when there are no objects; an error from the call is passed to the caller.
        /// </summary>
        private ObjectContent[] GetData(List<object> vms, List<object> hosts, List<object> dataCenters)
        {
            // Specs are gathered in the order VMs, hosts, datacenters, so a single request covers
            // all three kinds.
            ObjectContent[] ocs = null;
            try
            {
                List<PropertyFilterSpec> pSpec = null; 
                List<PropertyFilterSpec> pList = new List<PropertyFilterSpec>();
                
                pSpec = GetPropertyFilterSpec(vms, "VirtualMachine", vHelper.GetVmPropertyNames());
                // Each type's list goes through GetPropertyFilterSpec, which keeps only references
                // whose type matches the given string.
                if (pSpec != null && pSpec.Count > 0)
                {
                    pList.AddRange(pSpec.ToArray());
                }

                pSpec = GetPropertyFilterSpec(hosts, "HostSystem", vHelper.GetHostPropertyNames());
                if (pSpec != null && pSpec.Count > 0)
                {
                    pList.AddRange(pSpec.ToArray());
                }

                pSpec = GetPropertyFilterSpec(dataCenters, "Datacenter", vHelper.GetDataCenterPropertyNames());
                if(pSpec != null && pSpec.Count > 0)
                {
                    pList.AddRange(pSpec.ToArray());
                }

                if (pList != null && pList.Count > 0)
                {
                    // The property collector from ServiceContent answers all filter specs in one
                    // round trip.
                    ocs = _vimService.RetrieveProperties(_serviceContent.propertyCollector, pList.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return ocs;
        }

        /// <summary>
        /// Builds one PropertyFilterSpec per matching reference, each holding a single ObjectSpec
        /// and a PropertySpec that shares the same properties array. For example, three
        /// VirtualMachine references with typeString "VirtualMachine" give three specs. Items that
        /// are not a ManagedObjectReference, or whose type differs, are skipped. An empty list
        /// gives an empty result.
        /// </summary>
        private static List<PropertyFilterSpec> GetPropertyFilterSpec(List<object> list, string typeString, string[] properties)
        {
            List<PropertyFilterSpec> specs = new List<PropertyFilterSpec>();
            
            foreach(object l in list)
            {
                try
                {
                    ManagedObjectReference machine = l as ManagedObjectReference;

                    if (machine != null && machine.type == typeString)
                    {
                        PropertySpec pSpec = new PropertySpec()
                        {
                            type = machine.type,
                            pathSet = properties
                        };

                        ObjectSpec oSpec = new ObjectSpec()
                        {
                            obj = machine,
                        };

                        PropertyFilterSpec pfSpec = new PropertyFilterSpec()
                        {
                            objectSet = new ObjectSpec[] { oSpec },
                            propSet = new PropertySpec[] { pSpec }
                        };

                        specs.Add(pfSpec);
                    }
                }
                catch(Exception ex)
                {
                }
            }

            return specs;
        }

        /// <summary>
        /// A first pass over the property results builds datacenter, host and VM objects in three
        /// lookup maps. The datacenter VM folders are then read to attach VMs to datacenters. Next,
        /// each VM is attached to its host, and that host to the VM's datacenter. Finally every
        /// datacenter is handed to the Server. An exception on one object is caught so that only
        /// that object is skipped.
        /// </summary>
        private void LinkData(ObjectContent[] ocs)
        {
            int vmCount = 0, hostCount = 0, datacenterCount = 0, datacentersWithoutFolder = 0, hostsWithoutName = 0;
            // Keyed by the vmFolder value rather than the datacenter id, because the folder query
            // below returns folder references and must find each datacenter from them.
            Dictionary<string, vmDataCenter> datacentersByFolder = new Dictionary<string, vmDataCenter>();
            Dictionary<string, vmHost> hostsById = new Dictionary<string, vmHost>();
            Dictionary<string, vmMachine> vmsById = new Dictionary<string, vmMachine>();
            // Collects datacenter vmFolder references for the folder query after the loop.
            List<object> vmFolders = new List<object>();

            


            foreach(ObjectContent o in ocs)
            {
                try
                {
                    ManagedObjectReference objectRef = o.obj;
                    if (objectRef != null)
                    {
                        string objectId = objectRef.Value;
                        string name = string.Empty;

                        if (objectRef.type == "Datacenter")
                        {
                            // Stays empty when no vmFolder reference arrives, which sends the
                            // datacenter to the placeholder.
                            string dcFolder = string.Empty;

                            if (o.propSet != null)
                            {
                                foreach (DynamicProperty v in o.propSet)
                                {
                                    if (v.name == "name")
                                    {
                                        name = v.val.ToString();
                                    }

                                    if (v.name == "vmFolder")
                                    {
                                        ManagedObjectReference fid = v.val as ManagedObjectReference;
                                        if (fid != null)
                                        {
                                            vmFolders.Add(fid);
                                            dcFolder = fid.Value;
                                        }
                                    }
                                }
                            }

                            vmDataCenter dc = null;
                            // Two folderless datacenters both map to _defaultDatacenter under one
                            // key, so only one placeholder entry results and their own names are
                            // not kept.
                            if (dcFolder == "")
                            {
                                datacentersWithoutFolder++;
                                dc = _defaultDatacenter;
                            }
                            else
                            {
                                datacenterCount++;
                                dc = new vmDataCenter(objectId, name, objectRef, dcFolder);
                            }
                            datacentersByFolder[dc.vmFolderID] = dc;
                        }
                        else if (objectRef.type == "HostSystem")
                        {
                            string hostState = string.Empty;
                            string hostStatus = string.Empty;
                            name = "";
                            if (o.propSet != null)
                            {
                                foreach (DynamicProperty v in o.propSet)
                                {
                                    if (v.name == "name")
                                    {
                                        name = v.val.ToString();
                                    }
                                    else if (v.name == "runtime.connectionState")
                                    {
                                        hostState = v.val.ToString();
                                    }
                                    else if (v.name == "overallStatus")
                                    {
                                        hostStatus = v.val.ToString();
                                    }
                                }
                            }

                            vmHost host = null;
                            // Hosts without a name all become _defaultHost, and their own id,
                            // state and status are not kept.
                            if (name == "")
                            {
                                hostsWithoutName++;
                                host = _defaultHost;
                            }
                            else
                            {
                                hostCount++;
                                host = new vmHost(objectId, name, objectRef, hostState, hostStatus);
                            }
                            // Keyed by host.ID so that VMs can find their host later from the
                            // runtime.host value they carry.
                            hostsById[host.ID] = host;
                            
                        }
                        else if (objectRef.type == "VirtualMachine")
                        {
                            // A VM that came back with no properties is dropped entirely.
                            if (o.propSet != null && o.propSet.Length > 0)
                            {
                                // Each field stays an empty string when its property is absent.
                                // hostID also stays empty when runtime.host is not a reference.
                                string hostID = string.Empty, state = string.Empty, pState = string.Empty, status = string.Empty, os = string.Empty;
                                bool isTemplate = false;
                                foreach (DynamicProperty v in o.propSet)
                                {
                                    if (v.name == "name")
                                    {
                                        name = v.val.ToString();
                                    }
                                    else if (v.name == "overallStatus")
                                    {
                                        status = v.val.ToString();
                                    }
                                    else if (v.name == "config.template")
                                    {
                                        // A value that does not parse leaves isTemplate false, so
                                        // the VM is treated as a regular machine.
                                        bool.TryParse(v.val.ToString(), out isTemplate);
                                    }
                                    else if (v.name == "config.guestFullName")
                                    {
                                        os = v.val.ToString();
                                    }
                                    else if (v.name == "runtime.host")
                                    {
                                        ManagedObjectReference hid = v.val as ManagedObjectReference;
                                        if (hid != null)
                                        {
                                            hostID = hid.Value;
                                        }
                                    }
                                    else if (v.name == "runtime.connectionState")
                                    {
                                        state = v.val.ToString();
                                    }
                                    else if (v.name == "runtime.powerState")
                                    {
                                        pState = v.val.ToString();
                                    }
                                }

                                vmCount++;
                                vmMachine virtualMachine = new vmMachine(objectId, name, objectRef, state, pState, status, hostID);
                                virtualMachine.OS = os;
                                virtualMachine.Template = isTemplate;

                                // Templates are built but not stored, so they never join a
                                // datacenter or a host.
                                if (!virtualMachine.Template)
                                {
                                    vmsById[virtualMachine.ID] = virtualMachine;
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    
                }

                    
            }

            List<string> childNames = new List<string>();
            childNames.Add("childEntity");

            // vmFolders holds the vmFolder references of the datacenters read above, which are of type
            // Folder.
            List<PropertyFilterSpec> folderSpecs = GetPropertyFilterSpec(vmFolders, "Folder", childNames.ToArray());
            ObjectContent[] folderList = null;
            if (folderSpecs != null && folderSpecs.Count > 0)
            {
                try
                {
                    
                    folderList = _vimService.RetrieveProperties(_serviceContent.propertyCollector, folderSpecs.ToArray());
                }
                catch(Exception ex)
                {
                    // When the folder read fails, no VM gets a datacenter, but host linking below
                    // still runs.
                    folderList = new ObjectContent[] { };
                }

                foreach(ObjectContent folderContent in folderList)
                {
                    try
                    {
                        // Folder results are matched back to their datacenter by folder value, the
                        // key used in datacentersByFolder.
                        if(datacentersByFolder.ContainsKey(folderContent.obj.Value))
                        {
                            vmDataCenter dc = datacentersByFolder[folderContent.obj.Value];
                            if (dc != null)
                            {
                                foreach (DynamicProperty p in folderContent.propSet)
                                {
                                    if (p.name == "childEntity" && p.val is ManagedObjectReference[])
                                    {

                                        ManagedObjectReference[] ents = p.val as ManagedObjectReference[];
                                        if (ents != null)
                                        {
                                            // Direct children that are stored, non-template VMs
                                            // are linked both ways. Any other child except a
                                            // Folder is ignored.
                                            foreach (ManagedObjectReference ent in ents)
                                            {
                                                //To handle the ResourcePool issue with multi level resource pool
                                                //We need to drill down the VMs from the retrieved object id.
                                                if (vmsById.ContainsKey(ent.Value))
                                                {
                                                    dc.AddVm(vmsById[ent.Value]);
                                                    vmsById[ent.Value].SetDataCenter(dc);
                                                }
                                                else if (ent.type == "Folder")
                                                {    
                                                    // Each child Folder costs one extra
                                                    // RetrieveProperties call. Only VMs directly inside
                                                    // it are matched, and folders nested deeper are not
                                                    // followed. An exception here lands in the
                                                    // per-folder catch and ends processing of that
                                                    // folder's remaining children.
                                                    List<object> subfolderRefs = new List<object>();
                                                    subfolderRefs.Add(ent);

                                                    List<PropertyFilterSpec> subfolderSpecs = GetPropertyFilterSpec(subfolderRefs, "Folder", childNames.ToArray());
                                                    ObjectContent[] subfolderContents = _vimService.RetrieveProperties(_serviceContent.propertyCollector, subfolderSpecs.ToArray());
                                                    foreach(ObjectContent f in subfolderContents)
                                                    {
                                                        foreach(DynamicProperty d in f.propSet)
                                                        {
                                                            // Here the property name is compared
                                                            // case-insensitively, unlike the exact match used
                                                            // for top-level folders.
                                                            if(d.name.ToLowerInvariant() == "childentity")
                                                            {
                                                                ManagedObjectReference[] subfolderEntities = d.val as ManagedObjectReference[];
                                                                if (subfolderEntities != null)
                                                                {
                                                                    foreach (ManagedObjectReference e in subfolderEntities)
                                                                    {
                                                                        if (vmsById.ContainsKey(e.Value))
                                                                        {
                                                                            dc.AddVm(vmsById[e.Value]);
                                                                            vmsById[e.Value].SetDataCenter(dc);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }    
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception ex)
                    {

                    }
                    
                }
            }

            // Every stored VM gets a host. It is the host named by its runtime.host id when that
            // host was read, and _defaultHost otherwise, for example when the id is empty or names
            // a host missing from the results.
            foreach (var vmEntry in vmsById)
            {
                vmHost host = _defaultHost;
                if (hostsById.ContainsKey(vmEntry.Value.HostID))
                {
                    host = hostsById[vmEntry.Value.HostID];
                }

                if(host == null)
                {
                    host = _defaultHost;
                }

                if(host == _defaultHost)
                {
                    hostsById[host.ID] = host;
                }

                vmEntry.Value.SetHost(host);
                host.AddVm(vmEntry.Value);

                // Hosts reach a datacenter only through their VMs, and the Contains check adds
                // each host once. A host with no non-template VMs, or whose VMs have no
                // datacenter, is attached to none.
                if (vmEntry.Value.DataCenter != null && !vmEntry.Value.DataCenter.Hosts.Contains(host))
                {
                    vmEntry.Value.DataCenter.Hosts.Add(host);
                }
            }

            // Includes the placeholder datacenter when any datacenter came back without a folder.
            foreach (var kv in datacentersByFolder)
            {
                _server.AddDataCenter(kv.Value);
            }

        }

        /// <summary>
        /// Walks the datacenters stored on the Server and computes each host's rollup before that
        /// datacenter's. A host listed under several datacenters, such as _defaultHost, is
        /// recomputed for each one.
        /// </summary>
        private void CalculateStatus()
        {
            foreach(vmDataCenter dc in _server.Datacenters)
            {
                foreach (vmHost host in dc.Hosts)
                    host.CalculateRollupStatus();
                dc.CalculateRollupStatus();
            }
        }

        
    }
}
