/*
 * Models the polled inventory as a tree: datacenters hold hosts, and hosts hold virtual machines.
 * Each node carries an ID, a name, a managed object reference and a CalculatedStatus. VMs and
 * hosts derive an initial status in their constructors from connection, power and overall-status
 * strings, while datacenters start at Default. CalculateRollupStatus lifts a parent's status to
 * the largest value among its children, so hosts must be rolled up before their datacenter for VM
 * results to reach it. SetRollupStatus lets a caller replace any computed status directly.
 */
using System;
using System.Collections.Generic;
using Vim25Api;

namespace VmApp.Poll
{
    public abstract class vmItem
    {
        protected String _id;
        protected String _name;
        protected ManagedObjectReference _mor;
        /// <summary>
        /// This is the node's severity. Rollups compare these values with &gt;, so the larger
        /// underlying enum value wins.
        /// </summary>
        protected vHelper.CalculatedStatus _rollupStatus;

        public vmItem(String id, String name, ManagedObjectReference mor)
        {
            _id = id;
            _name = name;
            _mor = mor;
        }

        /// <summary>
        /// Nodes have no children by default, so the base rollup leaves the status unchanged. Hosts
        /// and datacenters override it.
        /// </summary>
        public virtual void CalculateRollupStatus()
        {
        }

        /// <summary>
        /// Exposed read-only through Reason, and empty until something assigns it.
        /// </summary>
        public String _reason = String.Empty;

        public String ID
        {
            get { return _id; }
        }

        public String Name
        {
            get { return _name; }
        }

        public String Reason
        {
            get { return _reason; }
        }

        public ManagedObjectReference moRef
        {
            get { return _mor; }
        }

        public vHelper.CalculatedStatus RollupStatus
        {
            get { return _rollupStatus; }
        }

        /// <summary>
        /// Overwrites whatever the constructor or a rollup computed, and does not trigger any
        /// rollup itself.
        /// </summary>
        public void SetRollupStatus(vHelper.CalculatedStatus status)
        {
            this._rollupStatus = status;
        }
    }

    public class vmMachine : vmItem
    {
        private vHelper.VirtualMachineConnectionState _connState;
        private vHelper.VirtualMachinePowerState _powerState;
        private vHelper.Status _status;
        private String _hostId;
        private vmHost _host;
        private Boolean _template;
        private String _OS;
        private vmDataCenter _dataCenter;

        /// <summary>
        /// The three strings are converted through vHelper before CalculateStatus runs, so the
        /// initial status reflects them. hostID is kept as given until SetHost replaces it.
        /// </summary>
        public vmMachine(String id, String name, ManagedObjectReference mor, String connState, String powerState, String status, String hostID)
            : base(id, name, mor)
        {
            this._connState = vHelper.GetVirtualMachineConnectionStateFromString(connState);
            this._powerState = vHelper.GetVirtualMachinePowerStateFromString(powerState);
            this._status = vHelper.GetOverallStatusFromString(status);
            this._hostId = hostID;
            CalculateStatus();
        }

        /// <summary>
        /// The checks run in order, so a Critical condition is caught before Warning. For example,
        /// Green, On and Connected gives OK. Yellow, On and Connected gives Warning. Yellow with
        /// Off gives Critical, because the power check comes first. Any connection state other than
        /// Connected gives Critical. A status that is not Green, Red or Yellow, with On and
        /// Connected, gives Default.
        /// </summary>
        private void CalculateStatus()
        {
            if (_status == vHelper.Status.Green && _powerState == vHelper.VirtualMachinePowerState.On && _connState == vHelper.VirtualMachineConnectionState.Connected)
            {
                _rollupStatus = vHelper.CalculatedStatus.OK;
            }
            else if (_status == vHelper.Status.Red || _powerState == vHelper.VirtualMachinePowerState.Off || _connState != vHelper.VirtualMachineConnectionState.Connected)
            {
                _rollupStatus = vHelper.CalculatedStatus.Critical;
            }
            else if (_status == vHelper.Status.Yellow || _powerState == vHelper.VirtualMachinePowerState.Suspended)
            {
                _rollupStatus = vHelper.CalculatedStatus.Warning;
            }
            else
            {
                _rollupStatus = vHelper.CalculatedStatus.Default;
            }
        }

        /// <summary>
        /// A VM has no children, so this keeps the status set by CalculateStatus or
        /// SetRollupStatus.
        /// </summary>
        public override void CalculateRollupStatus()
        {
            base.CalculateRollupStatus();
        }

        public void SetDataCenter(vmDataCenter dc)
        {
            this._dataCenter = dc;
        }

        /// <summary>
        /// Also copies the host's ID so HostID stays in step with Host. h must not be null.
        /// </summary>
        public void SetHost(vmHost h)
        {
            this._host = h;
            this._hostId = _host.ID;
        }

        public vmHost Host
        {
            get { return _host; }
        }

        public String HostID
        {
            get { return _hostId; }
        }

        public String OS
        {
            get { return _OS; }
            set { _OS = value; }
        }

        public Boolean Template
        {
            get { return _template; }
            set { _template = value; }
        }

        public vmDataCenter DataCenter
        {
            get { return _dataCenter; }
        }

        public vHelper.VirtualMachineConnectionState ConnectionState
        {
            get { return _connState; }
        }

        public vHelper.VirtualMachinePowerState PowerState
        {
            get { return _powerState; }
        }
    }

    /// <summary>
    /// A host node that owns its VM list and folds their statuses into its own during rollup.
    /// </summary>
    public class vmHost : vmItem
    {
        private vHelper.HostSystemConnectionState _connState;
        private vHelper.Status _status;
        private List<vmMachine> _vms = new List<vmMachine>();

        public vmHost(String id, String name, ManagedObjectReference mor, String connState, String status)
            : base(id, name, mor)
        {
            this._connState = vHelper.GetHostSystemConnectionStateFromString(connState);
            this._status = vHelper.GetOverallStatusFromString(status);
            // When no reference is passed, one is built from the ID with type HostSystem, so moRef
            // is never null for a host.
            if (_mor == null)
            {
                _mor = new ManagedObjectReference();
                _mor.Value = id;
                _mor.type = "HostSystem";
            }
            CalculateStatus();
        }

        /// <summary>
        /// Same ordering as for VMs, without the power state. Green and Connected gives OK, Red or
        /// not Connected gives Critical, Yellow gives Warning, and anything else gives Default.
        /// </summary>
        private void CalculateStatus()
        {
            if (_status == vHelper.Status.Green && _connState == vHelper.HostSystemConnectionState.Connected)
            {
                _rollupStatus = vHelper.CalculatedStatus.OK;
            }
            else if (_status == vHelper.Status.Red || _connState != vHelper.HostSystemConnectionState.Connected)
            {
                _rollupStatus = vHelper.CalculatedStatus.Critical;
            }
            else if (_status == vHelper.Status.Yellow)
            {
                _rollupStatus = vHelper.CalculatedStatus.Warning;
            }
            else
            {
                _rollupStatus = vHelper.CalculatedStatus.Default;
            }
        }

        /// <summary>
        /// Takes the largest value among the host's own status and its VMs' statuses. The status
        /// only ever rises: with a host at underlying value 1 and VMs at 0 and 2, the host becomes
        /// 2. A later call after the VMs drop back does not lower it.
        /// </summary>
        public override void CalculateRollupStatus()
        {
            vHelper.CalculatedStatus max = RollupStatus;
            foreach (vmMachine vm in _vms)
            {
                if (vm.RollupStatus > max)
                {
                    max = vm.RollupStatus;
                }
            }
            if (max > RollupStatus)
            {
                _rollupStatus = max;
            }
        }

        public vHelper.HostSystemConnectionState ConnectionState
        {
            get { return _connState; }
        }

        public vHelper.Status Status
        {
            get { return _status; }
        }

        public List<vmMachine> VMs
        {
            get { return _vms; }
        }

        /// <summary>
        /// Null is rejected with false. Duplicates are not checked, so the same VM can be added
        /// twice.
        /// </summary>
        public Boolean AddVm(vmMachine vm)
        {
            if (vm == null)
            {
                return false;
            }

            _vms.Add(vm);

            return true;
        }
    }

    /// <summary>
    /// A datacenter node whose status starts at Default and can only be raised by its hosts.
    /// </summary>
    public class vmDataCenter : vmItem
    {
        private String _vmFolderId;
        private List<vmMachine> _vmList = new List<vmMachine>();
        private List<vmHost> _hosts = new List<vmHost>();


        /// <summary>
        /// vmFolderId is stored as given. A null reference is replaced by one built from the ID
        /// with type Datacenter.
        /// </summary>
        public vmDataCenter(String id, String name, ManagedObjectReference mor, String vmFolderId) : base (id, name, mor)
        {
            this._vmFolderId = vmFolderId;
            if (_mor == null)
            {
                _mor = new ManagedObjectReference();
                _mor.Value = id;
                _mor.type = "Datacenter";
            }

            _rollupStatus = vHelper.CalculatedStatus.Default;
        }

        /// <summary>
        /// Reads each host's current RollupStatus, so host rollups must run first. Otherwise VM
        /// severities not yet folded into a host are missed here.
        /// </summary>
        public override void CalculateRollupStatus()
        {
            vHelper.CalculatedStatus max = RollupStatus;
            foreach (vmHost vm in _hosts)
            {
                if (vm.RollupStatus > max)
                {
                    max = vm.RollupStatus;
                }
            }
            if (max > RollupStatus)
            {
                _rollupStatus = max;
            }
        }

        public String vmFolderID
        {
            get { return _vmFolderId; }
        }

        public List<vmHost> Hosts
        {
            get { return _hosts; }
        }

        public Boolean AddVm(vmMachine vm)
        {
            if (vm == null)
            {
                return false;
            }

            _vmList.Add(vm);

            return true;
        }

    }
}
