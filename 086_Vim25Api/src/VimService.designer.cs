namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private void OnUpdateVirtualSwitchOperationCompleted(object arg) {
            if ((this.UpdateVirtualSwitchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVirtualSwitchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddPortGroup(ManagedObjectReference _this, HostPortGroupSpec portgrp) {
            this.Invoke("AddPortGroup", new object[] {
                        _this,
                        portgrp});
        }
        
        public System.IAsyncResult BeginAddPortGroup(ManagedObjectReference _this, HostPortGroupSpec portgrp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddPortGroup", new object[] {
                        _this,
                        portgrp}, callback, asyncState);
        }
        
        public void EndAddPortGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void AddPortGroupAsync(ManagedObjectReference _this, HostPortGroupSpec portgrp) {
            this.AddPortGroupAsync(_this, portgrp, null);
        }
        
        public void AddPortGroupAsync(ManagedObjectReference _this, HostPortGroupSpec portgrp, object userState) {
            if ((this.AddPortGroupOperationCompleted == null)) {
                this.AddPortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddPortGroupOperationCompleted);
            }
            this.InvokeAsync("AddPortGroup", new object[] {
                        _this,
                        portgrp}, this.AddPortGroupOperationCompleted, userState);
        }
        
        private void OnAddPortGroupOperationCompleted(object arg) {
            if ((this.AddPortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddPortGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemovePortGroup(ManagedObjectReference _this, string pgName) {
            this.Invoke("RemovePortGroup", new object[] {
                        _this,
                        pgName});
        }
        
        public System.IAsyncResult BeginRemovePortGroup(ManagedObjectReference _this, string pgName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemovePortGroup", new object[] {
                        _this,
                        pgName}, callback, asyncState);
        }
        
        public void EndRemovePortGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemovePortGroupAsync(ManagedObjectReference _this, string pgName) {
            this.RemovePortGroupAsync(_this, pgName, null);
        }
        
        public void RemovePortGroupAsync(ManagedObjectReference _this, string pgName, object userState) {
            if ((this.RemovePortGroupOperationCompleted == null)) {
                this.RemovePortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemovePortGroupOperationCompleted);
            }
            this.InvokeAsync("RemovePortGroup", new object[] {
                        _this,
                        pgName}, this.RemovePortGroupOperationCompleted, userState);
        }
        
        private void OnRemovePortGroupOperationCompleted(object arg) {
            if ((this.RemovePortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemovePortGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePortGroup(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp) {
            this.Invoke("UpdatePortGroup", new object[] {
                        _this,
                        pgName,
                        portgrp});
        }
        
        public System.IAsyncResult BeginUpdatePortGroup(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePortGroup", new object[] {
                        _this,
                        pgName,
                        portgrp}, callback, asyncState);
        }
        
        public void EndUpdatePortGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdatePortGroupAsync(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp) {
            this.UpdatePortGroupAsync(_this, pgName, portgrp, null);
        }
        
        public void UpdatePortGroupAsync(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp, object userState) {
            if ((this.UpdatePortGroupOperationCompleted == null)) {
                this.UpdatePortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePortGroupOperationCompleted);
            }
            this.InvokeAsync("UpdatePortGroup", new object[] {
                        _this,
                        pgName,
                        portgrp}, this.UpdatePortGroupOperationCompleted, userState);
        }
        
        private void OnUpdatePortGroupOperationCompleted(object arg) {
            if ((this.UpdatePortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePortGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePhysicalNicLinkSpeed(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed) {
            this.Invoke("UpdatePhysicalNicLinkSpeed", new object[] {
                        _this,
                        device,
                        linkSpeed});
        }
        
        public System.IAsyncResult BeginUpdatePhysicalNicLinkSpeed(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePhysicalNicLinkSpeed", new object[] {
                        _this,
                        device,
                        linkSpeed}, callback, asyncState);
        }
        
        public void EndUpdatePhysicalNicLinkSpeed(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdatePhysicalNicLinkSpeedAsync(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed) {
            this.UpdatePhysicalNicLinkSpeedAsync(_this, device, linkSpeed, null);
        }
        
        public void UpdatePhysicalNicLinkSpeedAsync(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed, object userState) {
            if ((this.UpdatePhysicalNicLinkSpeedOperationCompleted == null)) {
                this.UpdatePhysicalNicLinkSpeedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePhysicalNicLinkSpeedOperationCompleted);
            }
            this.InvokeAsync("UpdatePhysicalNicLinkSpeed", new object[] {
                        _this,
                        device,
                        linkSpeed}, this.UpdatePhysicalNicLinkSpeedOperationCompleted, userState);
        }
        
        private void OnUpdatePhysicalNicLinkSpeedOperationCompleted(object arg) {
            if ((this.UpdatePhysicalNicLinkSpeedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePhysicalNicLinkSpeedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PhysicalNicHintInfo[] QueryNetworkHint(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("device")] string[] device) {
            object[] results = this.Invoke("QueryNetworkHint", new object[] {
                        _this,
                        device});
            return ((PhysicalNicHintInfo[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryNetworkHint(ManagedObjectReference _this, string[] device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryNetworkHint", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public PhysicalNicHintInfo[] EndQueryNetworkHint(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PhysicalNicHintInfo[])(results[0]));
        }
        
        public void QueryNetworkHintAsync(ManagedObjectReference _this, string[] device) {
            this.QueryNetworkHintAsync(_this, device, null);
        }
        
        public void QueryNetworkHintAsync(ManagedObjectReference _this, string[] device, object userState) {
            if ((this.QueryNetworkHintOperationCompleted == null)) {
                this.QueryNetworkHintOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryNetworkHintOperationCompleted);
            }
            this.InvokeAsync("QueryNetworkHint", new object[] {
                        _this,
                        device}, this.QueryNetworkHintOperationCompleted, userState);
        }
        
        private void OnQueryNetworkHintOperationCompleted(object arg) {
            if ((this.QueryNetworkHintCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryNetworkHintCompleted(this, new QueryNetworkHintCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AddVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            object[] results = this.Invoke("AddVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAddVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, callback, asyncState);
        }
        
        public string EndAddVirtualNic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AddVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            this.AddVirtualNicAsync(_this, portgroup, nic, null);
        }
        
        public void AddVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, object userState) {
            if ((this.AddVirtualNicOperationCompleted == null)) {
                this.AddVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddVirtualNicOperationCompleted);
            }
            this.InvokeAsync("AddVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, this.AddVirtualNicOperationCompleted, userState);
        }
        
        private void OnAddVirtualNicOperationCompleted(object arg) {
            if ((this.AddVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddVirtualNicCompleted(this, new AddVirtualNicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveVirtualNic(ManagedObjectReference _this, string device) {
            this.Invoke("RemoveVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        public System.IAsyncResult BeginRemoveVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public void EndRemoveVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveVirtualNicAsync(ManagedObjectReference _this, string device) {
            this.RemoveVirtualNicAsync(_this, device, null);
        }
        
        public void RemoveVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.RemoveVirtualNicOperationCompleted == null)) {
                this.RemoveVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveVirtualNicOperationCompleted);
            }
            this.InvokeAsync("RemoveVirtualNic", new object[] {
                        _this,
                        device}, this.RemoveVirtualNicOperationCompleted, userState);
        }
        
        private void OnRemoveVirtualNicOperationCompleted(object arg) {
            if ((this.RemoveVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.Invoke("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic});
        }
        
        public System.IAsyncResult BeginUpdateVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, callback, asyncState);
        }
        
        public void EndUpdateVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.UpdateVirtualNicAsync(_this, device, nic, null);
        }
        
        public void UpdateVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, object userState) {
            if ((this.UpdateVirtualNicOperationCompleted == null)) {
                this.UpdateVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualNicOperationCompleted);
            }
            this.InvokeAsync("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, this.UpdateVirtualNicOperationCompleted, userState);
        }
        
        private void OnUpdateVirtualNicOperationCompleted(object arg) {
            if ((this.UpdateVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AddServiceConsoleVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            object[] results = this.Invoke("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAddServiceConsoleVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, callback, asyncState);
        }
        
        public string EndAddServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AddServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            this.AddServiceConsoleVirtualNicAsync(_this, portgroup, nic, null);
        }
        
        public void AddServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, object userState) {
            if ((this.AddServiceConsoleVirtualNicOperationCompleted == null)) {
                this.AddServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, this.AddServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnAddServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.AddServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddServiceConsoleVirtualNicCompleted(this, new AddServiceConsoleVirtualNicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveServiceConsoleVirtualNic(ManagedObjectReference _this, string device) {
            this.Invoke("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        public System.IAsyncResult BeginRemoveServiceConsoleVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public void EndRemoveServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device) {
            this.RemoveServiceConsoleVirtualNicAsync(_this, device, null);
        }
        
        public void RemoveServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.RemoveServiceConsoleVirtualNicOperationCompleted == null)) {
                this.RemoveServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, this.RemoveServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnRemoveServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.RemoveServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServiceConsoleVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.Invoke("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic});
        }
        
        public System.IAsyncResult BeginUpdateServiceConsoleVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, callback, asyncState);
        }
        
        public void EndUpdateServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.UpdateServiceConsoleVirtualNicAsync(_this, device, nic, null);
        }
        
        public void UpdateServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, object userState) {
            if ((this.UpdateServiceConsoleVirtualNicOperationCompleted == null)) {
                this.UpdateServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, this.UpdateServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnUpdateServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.UpdateServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestartServiceConsoleVirtualNic(ManagedObjectReference _this, string device) {
            this.Invoke("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        public System.IAsyncResult BeginRestartServiceConsoleVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public void EndRestartServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RestartServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device) {
            this.RestartServiceConsoleVirtualNicAsync(_this, device, null);
        }
        
        public void RestartServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.RestartServiceConsoleVirtualNicOperationCompleted == null)) {
                this.RestartServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestartServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, this.RestartServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnRestartServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.RestartServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestartServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshNetworkSystem(ManagedObjectReference _this) {
            this.Invoke("RefreshNetworkSystem", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginRefreshNetworkSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshNetworkSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndRefreshNetworkSystem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshNetworkSystemAsync(ManagedObjectReference _this) {
            this.RefreshNetworkSystemAsync(_this, null);
        }
        
        public void RefreshNetworkSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshNetworkSystemOperationCompleted == null)) {
                this.RefreshNetworkSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshNetworkSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshNetworkSystem", new object[] {
                        _this}, this.RefreshNetworkSystemOperationCompleted, userState);
        }
        
        private void OnRefreshNetworkSystemOperationCompleted(object arg) {
            if ((this.RefreshNetworkSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshNetworkSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostPatchManagerStatus[] ScanHostPatch(ManagedObjectReference _this, HostPatchManagerLocator repository, [System.Xml.Serialization.XmlElementAttribute("updateID")] string[] updateID) {
            object[] results = this.Invoke("ScanHostPatch", new object[] {
                        _this,
                        repository,
                        updateID});
            return ((HostPatchManagerStatus[])(results[0]));
        }
    }
}
