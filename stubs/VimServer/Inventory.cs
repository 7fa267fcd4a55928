// Stand-in for a vSphere server's inventory: the managed objects it was given (folders,
// datacenters, compute resources, hosts, VMs) and the tasks run on them, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VimServer
{
    public sealed class MoRef
    {
        public MoRef(string type, string value) { Type = type; Value = value; }
        public string Type { get; private set; }
        public string Value { get; private set; }
    }

    /// <summary>A value of a vim25 enumeration, sent with its type name.</summary>
    public sealed class EnumValue
    {
        public EnumValue(string type, string value) { Type = type; Value = value; }
        public string Type { get; private set; }
        public string Value { get; private set; }
        public override string ToString() { return Value; }
    }

    /// <summary>A LocalizedMethodFault: the fault's type and its message.</summary>
    public sealed class FaultValue
    {
        public FaultValue(string type, string message) { Type = type; Message = message; }
        public string Type { get; private set; }
        public string Message { get; private set; }
    }

    public sealed class ManagedObject
    {
        public ManagedObject(string type, string id) { Type = type; Id = id; Props = new Dictionary<string, object>(); }
        public string Type { get; private set; }
        public string Id { get; private set; }
        /// <summary>Property paths ("runtime.powerState") to string, bool, MoRef, List&lt;MoRef&gt;, EnumValue or FaultValue.</summary>
        public Dictionary<string, object> Props { get; private set; }
        public MoRef Ref { get { return new MoRef(Type, Id); } }
    }

    public sealed class Inventory
    {
        private readonly Dictionary<string, ManagedObject> _objects = new Dictionary<string, ManagedObject>();
        private readonly Dictionary<string, int> _counters = new Dictionary<string, int>();

        /// <summary>
        /// inventory.xml: an Inventory element (user, password and the about fields name, version,
        /// osType, productLineId, apiType, apiVersion as attributes) holding Datacenter elements,
        /// which hold Host elements (connectionState, overallStatus), which hold VM elements
        /// (powerState, connectionState, overallStatus, guestFullName, template, folder).
        /// </summary>
        public Inventory(string xml)
        {
            var root = XDocument.Parse(xml).Root;
            User = (string)root.Attribute("user") ?? string.Empty;
            Password = (string)root.Attribute("password") ?? string.Empty;
            About = root.Attributes().Where(a => a.Name != "user" && a.Name != "password").ToDictionary(a => a.Name.LocalName, a => a.Value);

            RootFolder = Add("Folder", "group-d", "Datacenters");
            RootFolder.Props["childEntity"] = new List<MoRef>();
            foreach (var dcElem in root.Elements("Datacenter"))
            {
                var dc = Add("Datacenter", "datacenter-", (string)dcElem.Attribute("name"));
                Child(RootFolder, dc);
                // Each datacenter gets only vmFolder and hostFolder here, while a vSphere
                // Datacenter also has datastoreFolder and networkFolder; no Datastore or Network
                // objects are ever made.
                var vmFolder = Add("Folder", "group-v", "vm");
                var hostFolder = Add("Folder", "group-h", "host");
                vmFolder.Props["childEntity"] = new List<MoRef>();
                hostFolder.Props["childEntity"] = new List<MoRef>();
                dc.Props["vmFolder"] = vmFolder.Ref;
                dc.Props["hostFolder"] = hostFolder.Ref;
                dc.Props["overallStatus"] = new EnumValue("ManagedEntityStatus", (string)dcElem.Attribute("overallStatus") ?? "green");

                foreach (var hostElem in dcElem.Elements("Host"))
                {
                    var host = Add("HostSystem", "host-", (string)hostElem.Attribute("name"));
                    var cr = Add("ComputeResource", "domain-s", host.Props["name"].ToString());
                    var pool = Add("ResourcePool", "resgroup-", "Resources");
                    Child(hostFolder, cr);
                    // The host and the Resources pool get no parent property here, whereas in
                    // vSphere both have the ComputeResource as their parent.
                    cr.Props["host"] = new List<MoRef> { host.Ref };
                    cr.Props["resourcePool"] = pool.Ref;
                    pool.Props["resourcePool"] = new List<MoRef>();
                    pool.Props["vm"] = new List<MoRef>();
                    host.Props["vm"] = new List<MoRef>();
                    host.Props["runtime.connectionState"] = new EnumValue("HostSystemConnectionState", (string)hostElem.Attribute("connectionState") ?? "connected");
                    host.Props["overallStatus"] = new EnumValue("ManagedEntityStatus", (string)hostElem.Attribute("overallStatus") ?? "green");

                    foreach (var vmElem in hostElem.Elements("VM"))
                    {
                        var vm = Add("VirtualMachine", "vm-", (string)vmElem.Attribute("name"));
                        // No resourcePool property is set on the VM, unlike a vSphere
                        // VirtualMachine, though the pool's vm list does hold it.
                        vm.Props["runtime.host"] = host.Ref;
                        vm.Props["runtime.powerState"] = new EnumValue("VirtualMachinePowerState", (string)vmElem.Attribute("powerState") ?? "poweredOff");
                        vm.Props["runtime.connectionState"] = new EnumValue("VirtualMachineConnectionState", (string)vmElem.Attribute("connectionState") ?? "connected");
                        vm.Props["overallStatus"] = new EnumValue("ManagedEntityStatus", (string)vmElem.Attribute("overallStatus") ?? "green");
                        vm.Props["config.guestFullName"] = (string)vmElem.Attribute("guestFullName") ?? string.Empty;
                        vm.Props["config.template"] = (bool?)vmElem.Attribute("template") ?? false;
                        ((List<MoRef>)host.Props["vm"]).Add(vm.Ref);
                        ((List<MoRef>)pool.Props["vm"]).Add(vm.Ref);

                        var folderName = (string)vmElem.Attribute("folder");
                        var folder = vmFolder;
                        if (folderName != null)
                        {
                            folder = ((List<MoRef>)vmFolder.Props["childEntity"]).Select(r => _objects[r.Value])
                                .FirstOrDefault(o => o.Type == "Folder" && (string)o.Props["name"] == folderName);
                            if (folder == null)
                            {
                                folder = Add("Folder", "group-v", folderName);
                                folder.Props["childEntity"] = new List<MoRef>();
                                Child(vmFolder, folder);
                            }
                        }
                        Child(folder, vm);
                    }
                }
            }
        }

        public string User { get; private set; }
        public string Password { get; private set; }
        public IDictionary<string, string> About { get; private set; }
        public ManagedObject RootFolder { get; private set; }

        public ManagedObject Get(string id)
        {
            ManagedObject mo;
            return _objects.TryGetValue(id ?? string.Empty, out mo) ? mo : null;
        }

        public IEnumerable<ManagedObject> All { get { return _objects.Values; } }

        /// <summary>New object with the next id of its prefix ("vm-" gives vm-1, vm-2, ...).</summary>
        public ManagedObject Add(string type, string prefix, string name)
        {
            int n;
            _counters.TryGetValue(prefix, out n);
            _counters[prefix] = ++n;
            var mo = new ManagedObject(type, prefix + n);
            if (name != null)
                mo.Props["name"] = name;
            _objects[mo.Id] = mo;
            return mo;
        }

        private static void Child(ManagedObject folder, ManagedObject child)
        {
            ((List<MoRef>)folder.Props["childEntity"]).Add(child.Ref);
            child.Props["parent"] = folder.Ref;
        }

        /// <summary>
        /// Datastore, Network and VirtualApp are left out of this list, though vSphere counts them
        /// as ManagedEntity types, and IsA does not treat VirtualApp as a ResourcePool as vSphere
        /// does.
        /// </summary>
        private static readonly string[] Entities = { "Folder", "Datacenter", "ComputeResource", "ClusterComputeResource", "ResourcePool", "HostSystem", "VirtualMachine" };

        /// <summary>Whether an object of type objType is a specType (ManagedEntity covers every inventory object).</summary>
        public static bool IsA(string objType, string specType)
        {
            return objType == specType
                || (specType == "ManagedEntity" && Entities.Contains(objType))
                || (specType == "ComputeResource" && objType == "ClusterComputeResource");
        }
    }
}
