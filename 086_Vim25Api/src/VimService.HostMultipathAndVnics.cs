namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Web.Services.Description;

    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Event-based form of DisableMultipathPath. The outcome arrives through
        /// DisableMultipathPathCompleted, not as a return value or an exception from this call.
        /// </summary>
        public void DisableMultipathPathAsync(ManagedObjectReference _this, string pathName, object userState) {
            // The callback delegate is built on the first asynchronous call and kept in the field.
            // Later calls reuse that instance instead of allocating a new one each time.
            if ((this.DisableMultipathPathOperationCompleted == null)) {
                this.DisableMultipathPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableMultipathPathOperationCompleted);
            }
            // The name must match the C# method that carries the SOAP attribute, because the base
            // class finds the operation's serialization mapping by that name. The array must list
            // the arguments in that method's parameter order, since they are serialized by
            // position.
            this.InvokeAsync("DisableMultipathPath", new object[] {
                        _this,
                        pathName}, this.DisableMultipathPathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the request finishes. It is posted through the context captured when
        /// InvokeAsync was called, so in a UI application the Completed handler runs on the UI
        /// thread.
        /// </summary>
        private void OnDisableMultipathPathOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any fault. An asynchronous call
            // never throws a server error at the caller; it is only reported through this event.
            if ((this.DisableMultipathPathCompleted != null)) {
                // InvokeAsync always hands its callback an InvokeCompletedEventArgs, so this cast
                // holds for every call that reaches here through the stored delegate.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // DisableMultipathPath returns nothing, so only the error, the cancel flag and the
                // caller's state are forwarded. The Results array is not used.
                this.DisableMultipathPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) {
            // Blocks until the reply arrives. A SOAP fault from the server surfaces here as an
            // exception, and nothing is returned because the operation has no result element.
            this.Invoke("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy, System.AsyncCallback callback, object asyncState) {
            // Uses the serialization settings of SetMultipathLunPolicy, looked up by name, so this
            // method needs no SOAP attribute of its own.
            return this.BeginInvoke("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetMultipathLunPolicy(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginSetMultipathLunPolicy on this same
            // instance. Server faults are thrown here, not by the Begin call.
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes null as userState. Overlapping calls made through this overload cannot be told
        /// apart in the Completed handler or cancelled one by one with CancelAsync.
        /// </summary>
        public void SetMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) {
            this.SetMultipathLunPolicyAsync(_this, lunId, policy, null);
        }
        
        /// <summary>
        /// Give each overlapping call its own userState. It comes back unchanged in the Completed
        /// event args and is the key CancelAsync uses.
        /// </summary>
        public void SetMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy, object userState) {
            // Same one-time delegate creation as the other asynchronous methods; the field is
            // reused on every later call.
            if ((this.SetMultipathLunPolicyOperationCompleted == null)) {
                this.SetMultipathLunPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetMultipathLunPolicyOperationCompleted);
            }
            this.InvokeAsync("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, this.SetMultipathLunPolicyOperationCompleted, userState);
        }
        
        private void OnSetMultipathLunPolicyOperationCompleted(object arg) {
            if ((this.SetMultipathLunPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No return value, so plain AsyncCompletedEventArgs is enough and no typed args
                // class is involved.
                this.SetMultipathLunPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostPathSelectionPolicyOption[] QueryPathSelectionPolicyOptions(ManagedObjectReference _this) {
            // The wrapped response is unpacked into an array of returned values. The single
            // returnval element is the only entry, so it sits at index 0.
            object[] results = this.Invoke("QueryPathSelectionPolicyOptions", new object[] {
                        _this});
            // The cast type must stay equal to the declared return type, since the serializer
            // builds the value from that type.
            return ((HostPathSelectionPolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPathSelectionPolicyOptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The Begin form has no return attribute. Index 0 of the End result still maps to
            // returnval because the mapping comes from QueryPathSelectionPolicyOptions.
            return this.BeginInvoke("QueryPathSelectionPolicyOptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostPathSelectionPolicyOption[] EndQueryPathSelectionPolicyOptions(System.IAsyncResult asyncResult) {
            // The reply is read only here. A server fault, or a transport error during the call,
            // is thrown at this point.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the synchronous form, with the return value at index 0.
            return ((HostPathSelectionPolicyOption[])(results[0]));
        }
        
        public void QueryPathSelectionPolicyOptionsAsync(ManagedObjectReference _this) {
            // Null userState; see the note on the other convenience overloads about overlapping
            // calls.
            this.QueryPathSelectionPolicyOptionsAsync(_this, null);
        }
        
        public void QueryPathSelectionPolicyOptionsAsync(ManagedObjectReference _this, object userState) {
            // The delegate is created once per client instance and reused afterwards.
            if ((this.QueryPathSelectionPolicyOptionsOperationCompleted == null)) {
                this.QueryPathSelectionPolicyOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPathSelectionPolicyOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryPathSelectionPolicyOptions", new object[] {
                        _this}, this.QueryPathSelectionPolicyOptionsOperationCompleted, userState);
        }
        
        private void OnQueryPathSelectionPolicyOptionsOperationCompleted(object arg) {
            if ((this.QueryPathSelectionPolicyOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the typed args receive Results so handlers can read
                // the returned options.
                this.QueryPathSelectionPolicyOptionsCompleted(this, new QueryPathSelectionPolicyOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostStorageArrayTypePolicyOption[] QueryStorageArrayTypePolicyOptions(ManagedObjectReference _this) {
            // Returns the value at index 0, the returnval element of the wrapped response.
            object[] results = this.Invoke("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this});
            return ((HostStorageArrayTypePolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryStorageArrayTypePolicyOptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Serialization settings come from QueryStorageArrayTypePolicyOptions, looked up by
            // name.
            return this.BeginInvoke("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostStorageArrayTypePolicyOption[] EndQueryStorageArrayTypePolicyOptions(System.IAsyncResult asyncResult) {
            // Faults from the server are thrown here, not when the Begin call is made.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostStorageArrayTypePolicyOption[])(results[0]));
        }
        
        public void QueryStorageArrayTypePolicyOptionsAsync(ManagedObjectReference _this) {
            this.QueryStorageArrayTypePolicyOptionsAsync(_this, null);
        }
        
        public void QueryStorageArrayTypePolicyOptionsAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryStorageArrayTypePolicyOptionsOperationCompleted == null)) {
                this.QueryStorageArrayTypePolicyOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryStorageArrayTypePolicyOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this}, this.QueryStorageArrayTypePolicyOptionsOperationCompleted, userState);
        }
        
        private void OnQueryStorageArrayTypePolicyOptionsOperationCompleted(object arg) {
            if ((this.QueryStorageArrayTypePolicyOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so the typed args can expose the returned array to
                // handlers.
                this.QueryStorageArrayTypePolicyOptionsCompleted(this, new QueryStorageArrayTypePolicyOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateScsiLunDisplayName(ManagedObjectReference _this, string lunUuid, string displayName) {
            // lunUuid and displayName are sent as given, in this order; no check is made here for
            // null or empty strings.
            this.Invoke("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateScsiLunDisplayName(ManagedObjectReference _this, string lunUuid, string displayName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateScsiLunDisplayName(System.IAsyncResult asyncResult) {
            // Pair only with the IAsyncResult from BeginUpdateScsiLunDisplayName.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateScsiLunDisplayNameAsync(ManagedObjectReference _this, string lunUuid, string displayName) {
            this.UpdateScsiLunDisplayNameAsync(_this, lunUuid, displayName, null);
        }
        
        public void UpdateScsiLunDisplayNameAsync(ManagedObjectReference _this, string lunUuid, string displayName, object userState) {
            if ((this.UpdateScsiLunDisplayNameOperationCompleted == null)) {
                this.UpdateScsiLunDisplayNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateScsiLunDisplayNameOperationCompleted);
            }
            this.InvokeAsync("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName}, this.UpdateScsiLunDisplayNameOperationCompleted, userState);
        }
        
        private void OnUpdateScsiLunDisplayNameOperationCompleted(object arg) {
            if ((this.UpdateScsiLunDisplayNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to forward; only the error, the cancel flag and userState reach the
                // handler.
                this.UpdateScsiLunDisplayNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageSystem(ManagedObjectReference _this) {
            // Blocks until the server replies; there is no result, and a fault arrives as an
            // exception.
            this.Invoke("RefreshStorageSystem", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshStorageSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshStorageSystem(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the server.
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshStorageSystemAsync(ManagedObjectReference _this) {
            this.RefreshStorageSystemAsync(_this, null);
        }
        
        public void RefreshStorageSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshStorageSystemOperationCompleted == null)) {
                this.RefreshStorageSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshStorageSystem", new object[] {
                        _this}, this.RefreshStorageSystemOperationCompleted, userState);
        }
        
        private void OnRefreshStorageSystemOperationCompleted(object arg) {
            if ((this.RefreshStorageSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to forward for RefreshStorageSystem.
                this.RefreshStorageSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpConfig(ManagedObjectReference _this, HostIpConfig ipConfig) {
            // ipConfig is serialized through the mapping of this method; the server's reply
            // carries no value.
            this.Invoke("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateIpConfig(ManagedObjectReference _this, HostIpConfig ipConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateIpConfig(System.IAsyncResult asyncResult) {
            // Rethrows any fault from UpdateIpConfig.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateIpConfigAsync(ManagedObjectReference _this, HostIpConfig ipConfig) {
            this.UpdateIpConfigAsync(_this, ipConfig, null);
        }
        
        public void UpdateIpConfigAsync(ManagedObjectReference _this, HostIpConfig ipConfig, object userState) {
            if ((this.UpdateIpConfigOperationCompleted == null)) {
                this.UpdateIpConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig}, this.UpdateIpConfigOperationCompleted, userState);
        }
        
        private void OnUpdateIpConfigOperationCompleted(object arg) {
            if ((this.UpdateIpConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIpConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectVnic(ManagedObjectReference _this, string device) {
            // device is sent as given; no check is made here.
            this.Invoke("SelectVnic", new object[] {
                        _this,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVnic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVnic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSelectVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SelectVnicAsync(ManagedObjectReference _this, string device) {
            this.SelectVnicAsync(_this, device, null);
        }
        
        public void SelectVnicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.SelectVnicOperationCompleted == null)) {
                this.SelectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVnicOperationCompleted);
            }
            this.InvokeAsync("SelectVnic", new object[] {
                        _this,
                        device}, this.SelectVnicOperationCompleted, userState);
        }
        
        private void OnSelectVnicOperationCompleted(object arg) {
            if ((this.SelectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeselectVnic(ManagedObjectReference _this) {
            // DeselectVnic sends only the object reference, so the array holds a single entry.
            this.Invoke("DeselectVnic", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeselectVnic(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeselectVnic", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeselectVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeselectVnicAsync(ManagedObjectReference _this) {
            this.DeselectVnicAsync(_this, null);
        }
        
        public void DeselectVnicAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeselectVnicOperationCompleted == null)) {
                this.DeselectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeselectVnicOperationCompleted);
            }
            this.InvokeAsync("DeselectVnic", new object[] {
                        _this}, this.DeselectVnicOperationCompleted, userState);
        }
        
        private void OnDeselectVnicOperationCompleted(object arg) {
            if ((this.DeselectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeselectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVirtualNic[] QueryCandidateVnic(ManagedObjectReference _this, string nicType) {
            // nicType is sent as given. The returned array comes from the returnval element at
            // index 0.
            object[] results = this.Invoke("QueryCandidateVnic", new object[] {
                        _this,
                        nicType});
            // The cast must match the declared HostVirtualNic[] return type.
            return ((HostVirtualNic[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryCandidateVnic(ManagedObjectReference _this, string nicType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryCandidateVnic", new object[] {
                        _this,
                        nicType}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostVirtualNic[] EndQueryCandidateVnic(System.IAsyncResult asyncResult) {
            // A fault from the server is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVirtualNic[])(results[0]));
        }
        
        public void QueryCandidateVnicAsync(ManagedObjectReference _this, string nicType) {
            this.QueryCandidateVnicAsync(_this, nicType, null);
        }
        
        public void QueryCandidateVnicAsync(ManagedObjectReference _this, string nicType, object userState) {
            if ((this.QueryCandidateVnicOperationCompleted == null)) {
                this.QueryCandidateVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCandidateVnicOperationCompleted);
            }
            this.InvokeAsync("QueryCandidateVnic", new object[] {
                        _this,
                        nicType}, this.QueryCandidateVnicOperationCompleted, userState);
        }
        
        private void OnQueryCandidateVnicOperationCompleted(object arg) {
            if ((this.QueryCandidateVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed args can expose the returned HostVirtualNic
                // array.
                this.QueryCandidateVnicCompleted(this, new QueryCandidateVnicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVirtualNic[] QuerySelectedVnic(ManagedObjectReference _this, string nicType) {
            // Same wire shape as QueryCandidateVnic; only the request element name differs.
            object[] results = this.Invoke("QuerySelectedVnic", new object[] {
                        _this,
                        nicType});
            return ((HostVirtualNic[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQuerySelectedVnic(ManagedObjectReference _this, string nicType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuerySelectedVnic", new object[] {
                        _this,
                        nicType}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostVirtualNic[] EndQuerySelectedVnic(System.IAsyncResult asyncResult) {
            // A fault from the server is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVirtualNic[])(results[0]));
        }
        
        public void QuerySelectedVnicAsync(ManagedObjectReference _this, string nicType) {
            this.QuerySelectedVnicAsync(_this, nicType, null);
        }
        
        public void QuerySelectedVnicAsync(ManagedObjectReference _this, string nicType, object userState) {
            if ((this.QuerySelectedVnicOperationCompleted == null)) {
                this.QuerySelectedVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySelectedVnicOperationCompleted);
            }
            this.InvokeAsync("QuerySelectedVnic", new object[] {
                        _this,
                        nicType}, this.QuerySelectedVnicOperationCompleted, userState);
        }
        
        private void OnQuerySelectedVnicOperationCompleted(object arg) {
            if ((this.QuerySelectedVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded to the typed args for handlers to read.
                this.QuerySelectedVnicCompleted(this, new QuerySelectedVnicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VirtualNicManagerSelectVnic(ManagedObjectReference _this, string nicType, string device) {
            // With wrapped style and no RequestElementName, the request element takes the C#
            // method name. Renaming VirtualNicManagerSelectVnic therefore changes what is sent on
            // the wire. Every operation here shares the same SOAPAction value, so only that body
            // element tells them apart.
            this.Invoke("VirtualNicManagerSelectVnic", new object[] {
                        _this,
                        nicType,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVirtualNicManagerSelectVnic(ManagedObjectReference _this, string nicType, string device, System.AsyncCallback callback, object asyncState) {
            // Serialization settings come from VirtualNicManagerSelectVnic, looked up by name.
            return this.BeginInvoke("VirtualNicManagerSelectVnic", new object[] {
                        _this,
                        nicType,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndVirtualNicManagerSelectVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void VirtualNicManagerSelectVnicAsync(ManagedObjectReference _this, string nicType, string device) {
            this.VirtualNicManagerSelectVnicAsync(_this, nicType, device, null);
        }
        
        public void VirtualNicManagerSelectVnicAsync(ManagedObjectReference _this, string nicType, string device, object userState) {
            if ((this.VirtualNicManagerSelectVnicOperationCompleted == null)) {
                this.VirtualNicManagerSelectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVirtualNicManagerSelectVnicOperationCompleted);
            }
            this.InvokeAsync("VirtualNicManagerSelectVnic", new object[] {
                        _this,
                        nicType,
                        device}, this.VirtualNicManagerSelectVnicOperationCompleted, userState);
        }
        
        private void OnVirtualNicManagerSelectVnicOperationCompleted(object arg) {
            if ((this.VirtualNicManagerSelectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VirtualNicManagerSelectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void VirtualNicManagerDeselectVnic(ManagedObjectReference _this, string nicType, string device) {
            // Distinct from SelectVnic on the wire because the request element is named after this
            // method. The nicType and device arguments are sent in this order.
            this.Invoke("VirtualNicManagerDeselectVnic", new object[] {
                        _this,
                        nicType,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVirtualNicManagerDeselectVnic(ManagedObjectReference _this, string nicType, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VirtualNicManagerDeselectVnic", new object[] {
                        _this,
                        nicType,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndVirtualNicManagerDeselectVnic(System.IAsyncResult asyncResult) {
            // Rethrows any fault from VirtualNicManagerDeselectVnic.
            this.EndInvoke(asyncResult);
        }
        
        public void VirtualNicManagerDeselectVnicAsync(ManagedObjectReference _this, string nicType, string device) {
            this.VirtualNicManagerDeselectVnicAsync(_this, nicType, device, null);
        }
        
        public void VirtualNicManagerDeselectVnicAsync(ManagedObjectReference _this, string nicType, string device, object userState) {
            if ((this.VirtualNicManagerDeselectVnicOperationCompleted == null)) {
                this.VirtualNicManagerDeselectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVirtualNicManagerDeselectVnicOperationCompleted);
            }
            this.InvokeAsync("VirtualNicManagerDeselectVnic", new object[] {
                        _this,
                        nicType,
                        device}, this.VirtualNicManagerDeselectVnicOperationCompleted, userState);
        }
        
        private void OnVirtualNicManagerDeselectVnicOperationCompleted(object arg) {
            if ((this.VirtualNicManagerDeselectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VirtualNicManagerDeselectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OptionValue[] QueryOptions(ManagedObjectReference _this, string name) {
            // Returns the value at index 0 of the unpacked response.
            object[] results = this.Invoke("QueryOptions", new object[] {
                        _this,
                        name});
            return ((OptionValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryOptions(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryOptions", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public OptionValue[] EndQueryOptions(System.IAsyncResult asyncResult) {
            // A fault from the server is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((OptionValue[])(results[0]));
        }
        
        public void QueryOptionsAsync(ManagedObjectReference _this, string name) {
            this.QueryOptionsAsync(_this, name, null);
        }
        
        public void QueryOptionsAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.QueryOptionsOperationCompleted == null)) {
                this.QueryOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryOptions", new object[] {
                        _this,
                        name}, this.QueryOptionsOperationCompleted, userState);
        }
        
        private void OnQueryOptionsOperationCompleted(object arg) {
            if ((this.QueryOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so handlers can read the returned OptionValue array.
                this.QueryOptionsCompleted(this, new QueryOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOptions(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("changedValue")] OptionValue[] changedValue) {
            // The XmlElement attribute on changedValue writes each OptionValue as its own
            // changedValue element, with no wrapping array element around them.
            this.Invoke("UpdateOptions", new object[] {
                        _this,
                        changedValue});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateOptions(ManagedObjectReference _this, OptionValue[] changedValue, System.AsyncCallback callback, object asyncState) {
            // This parameter has no XmlElement attribute of its own, yet the flat changedValue
            // encoding still applies. The mapping is taken from UpdateOptions by name, not from
            // this signature.
            return this.BeginInvoke("UpdateOptions", new object[] {
                        _this,
                        changedValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateOptions(System.IAsyncResult asyncResult) {
            // Pair only with the IAsyncResult from BeginUpdateOptions; a server fault is thrown
            // here.
            this.EndInvoke(asyncResult);
        }
    }
}
