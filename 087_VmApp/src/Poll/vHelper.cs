using System;
using System.Collections.Generic;
using Vim25Api;

namespace VmApp.Poll
{
    /// <summary>
    /// Maps the vSphere strings to the states the tree works with, and reads the inventory.
    /// </summary>
    public static class vHelper
    {
        /// <summary>
        /// A greater value counts as worse when statuses roll up.
        /// </summary>
        public enum CalculatedStatus { Default, OK, Warning, Critical }

        public enum Status { Gray, Green, Yellow, Red }

        public enum VirtualMachinePowerState { Unknown, Off, On, Suspended }

        public enum VirtualMachineConnectionState { Unknown, Connected, Disconnected, Orphaned, Inaccessible, Invalid }

        public enum HostSystemConnectionState { Unknown, Connected, NotResponding, Disconnected }

        public static Status GetOverallStatusFromString(string status)
        {
            return Parse(status, Status.Gray);
        }

        public static VirtualMachinePowerState GetVirtualMachinePowerStateFromString(string state)
        {
            switch (state)
            {
                case "poweredOn": return VirtualMachinePowerState.On;
                case "poweredOff": return VirtualMachinePowerState.Off;
                case "suspended": return VirtualMachinePowerState.Suspended;
                default: return VirtualMachinePowerState.Unknown;
            }
        }

        public static VirtualMachineConnectionState GetVirtualMachineConnectionStateFromString(string state)
        {
            return Parse(state, VirtualMachineConnectionState.Unknown);
        }

        public static HostSystemConnectionState GetHostSystemConnectionStateFromString(string state)
        {
            return Parse(state, HostSystemConnectionState.Unknown);
        }

        private static T Parse<T>(string value, T unknown) where T : struct
        {
            T result;
            return Enum.TryParse(value, true, out result) ? result : unknown;
        }

        public static string[] GetVmPropertyNames()
        {
            return new[] { "name", "overallStatus", "config.template", "config.guestFullName", "runtime.host", "runtime.connectionState", "runtime.powerState" };
        }

        public static string[] GetHostPropertyNames()
        {
            return new[] { "name", "runtime.connectionState", "overallStatus" };
        }

        public static string[] GetDataCenterPropertyNames()
        {
            return new[] { "name", "vmFolder" };
        }

        public static AboutInfo GetAboutInfo(VimService svc, ServiceContent sc)
        {
            return sc.about;
        }

        /// <summary>
        /// Every managed entity below root (the root folder when null): folders, datacenters,
        /// compute resources, resource pools, hosts and virtual machines.
        /// </summary>
        public static ObjectContent[] GetContentsRecursively(VimService svc, ServiceContent sc, ManagedObjectReference root)
        {
            Func<string, SelectionSpec> sel = name => new SelectionSpec { name = name };
            Func<string, string, string, SelectionSpec[], TraversalSpec> trav = (name, type, path, next) =>
                new TraversalSpec { name = name, type = type, path = path, skip = false, skipSpecified = true, selectSet = next };

            var visitFolders = trav("visitFolders", "Folder", "childEntity",
                new[] { sel("visitFolders"), sel("dcToHf"), sel("dcToVmf"), sel("crToH"), sel("crToRp"), sel("HToVm"), sel("rpToVm") });
            var specs = new SelectionSpec[]
            {
                visitFolders,
                trav("dcToVmf", "Datacenter", "vmFolder", new[] { sel("visitFolders") }),
                trav("dcToHf", "Datacenter", "hostFolder", new[] { sel("visitFolders") }),
                trav("crToH", "ComputeResource", "host", null),
                trav("crToRp", "ComputeResource", "resourcePool", new[] { sel("rpToRp"), sel("rpToVm") }),
                trav("rpToRp", "ResourcePool", "resourcePool", new[] { sel("rpToRp"), sel("rpToVm") }),
                trav("rpToVm", "ResourcePool", "vm", null),
                trav("HToVm", "HostSystem", "vm", new[] { sel("visitFolders") }),
            };

            var spec = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = "ManagedEntity", all = false, allSpecified = true, pathSet = new[] { "name" } } },
                objectSet = new[] { new ObjectSpec { obj = root ?? sc.rootFolder, skip = false, skipSpecified = true, selectSet = specs } }
            };
            return svc.RetrieveProperties(sc.propertyCollector, new[] { spec });
        }
    }
}
