namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;


    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public System.IAsyncResult BeginScanHostPatch(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID, System.AsyncCallback callback, object asyncState) {
            // Begin half of the Begin/End pair. The base class finds the method named
            // "ScanHostPatch" on this class and reads its SOAP attributes, so this string must
            // match that method's name exactly. The array must list the values in that method's
            // parameter order, because they are serialized by position.
            return this.BeginInvoke("ScanHostPatch", new object[] {
                _this,
                repository,
                updateID}, callback, asyncState);
        }

        /// <remarks/>
        public HostPatchManagerStatus[] EndScanHostPatch(System.IAsyncResult asyncResult) {
            // Blocks until the response arrives if it has not already. A SOAP fault returned by
            // the server is rethrown here as a SoapException. Pass the IAsyncResult from the
            // matching Begin call, once.
            object[] results = this.EndInvoke(asyncResult);
            // The response holds a single "returnval" value in slot 0. This cast must stay in step
            // with the return type of the operation named in BeginScanHostPatch.
            return ((HostPatchManagerStatus[])(results[0]));
        }

        /// <remarks/>
        public void ScanHostPatchAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID) {
            // Convenience overload that passes a null userState to the overload below.
            this.ScanHostPatchAsync(_this, repository, updateID, null);
        }

        /// <remarks/>
        public void ScanHostPatchAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID, object userState) {
            // The completion delegate is created on first use and then shared by every later
            // ScanHostPatchAsync call on this instance.
            if ((this.ScanHostPatchOperationCompleted == null)) {
                this.ScanHostPatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanHostPatchOperationCompleted);
            }
            // The base class captures the caller's SynchronizationContext here.
            // ScanHostPatchCompleted is raised through it, so on a UI thread the handler runs on
            // that thread. userState tags this call in the completed event and is the key for
            // CancelAsync.
            this.InvokeAsync("ScanHostPatch", new object[] {
                        _this,
                        repository,
                        updateID}, this.ScanHostPatchOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once for each finished ScanHostPatchAsync call. If no handler is attached, the
        /// result and any error or cancellation are dropped without notice.
        /// </summary>
        private void OnScanHostPatchOperationCompleted(object arg) {
            if ((this.ScanHostPatchCompleted != null)) {
                // arg is the InvokeCompletedEventArgs the base class builds for each completed
                // InvokeAsync call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed over. The typed event args pick out the return
                // value themselves.
                this.ScanHostPatchCompleted(this, new ScanHostPatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ScanHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, [System.Xml.Serialization.XmlElementAttribute("updateID")] string[] updateID) {
            // Synchronous call that blocks until the server answers. A fault is thrown as a
            // SoapException. With the Wrapped style, "ScanHostPatch_Task" is both the name of the
            // request element and the key used to find this method's attributes.
            object[] results = this.Invoke("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID});
            // Unlike EndScanHostPatch, this returns a ManagedObjectReference, not an array of
            // HostPatchManagerStatus.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginScanHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID, System.AsyncCallback callback, object asyncState) {
            // Same parameter layout and method-name lookup as ScanHostPatch_Task. The string must
            // match that method's name.
            return this.BeginInvoke("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndScanHostPatch_Task(System.IAsyncResult asyncResult) {
            // A fault from the server surfaces here as a SoapException, not in
            // BeginScanHostPatch_Task.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ScanHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID) {
            // Convenience overload that passes a null userState.
            this.ScanHostPatch_TaskAsync(_this, repository, updateID, null);
        }

        /// <remarks/>
        public void ScanHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID, object userState) {
            // Lazily creates one delegate that is reused for every ScanHostPatch_TaskAsync call on
            // this instance.
            if ((this.ScanHostPatch_TaskOperationCompleted == null)) {
                this.ScanHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanHostPatch_TaskOperationCompleted);
            }
            // Completion is raised on the SynchronizationContext captured at this call. Pass the
            // same userState to CancelAsync to cancel this call.
            this.InvokeAsync("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID}, this.ScanHostPatch_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// With no ScanHostPatch_TaskCompleted handler attached, the returned reference and any
        /// error are discarded.
        /// </summary>
        private void OnScanHostPatch_TaskOperationCompleted(object arg) {
            if ((this.ScanHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScanHostPatch_TaskCompleted(this, new ScanHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InstallHostPatch(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // forceSpecified carries XmlIgnore, so it is never written as an element of its own.
            // Under the XmlSerializer "Specified" convention, when it is false the "force" element
            // is left out of the request whatever force holds. It still has to take its slot in
            // this array, in signature order.
            this.Invoke("InstallHostPatch", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified});
        }

        /// <remarks/>
        public System.IAsyncResult BeginInstallHostPatch(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // The array layout must match InstallHostPatch, including forceSpecified, because the
            // base class serializes by that method's signature. Leaving forceSpecified false omits
            // "force" from the request.
            return this.BeginInvoke("InstallHostPatch", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified}, callback, asyncState);
        }

        /// <remarks/>
        public void EndInstallHostPatch(System.IAsyncResult asyncResult) {
            // Nothing is returned, but this call is still needed to finish the request and to
            // surface a fault as a SoapException.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void InstallHostPatchAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified) {
            // Passes a null userState. force is only sent when forceSpecified is true.
            this.InstallHostPatchAsync(_this, repository, updateID, force, forceSpecified, null);
        }

        /// <remarks/>
        public void InstallHostPatchAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, object userState) {
            // One delegate is created on first use and shared by all later InstallHostPatchAsync
            // calls.
            if ((this.InstallHostPatchOperationCompleted == null)) {
                this.InstallHostPatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallHostPatchOperationCompleted);
            }
            // The values are positional, in the same order as InstallHostPatch. Completion comes
            // back through the SynchronizationContext captured here.
            this.InvokeAsync("InstallHostPatch", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified}, this.InstallHostPatchOperationCompleted, userState);
        }

        /// <summary>
        /// Without a handler attached, a failed install raised here goes unnoticed.
        /// </summary>
        private void OnInstallHostPatchOperationCompleted(object arg) {
            if ((this.InstallHostPatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This is a void operation, so the plain AsyncCompletedEventArgs carries only
                // Error, Cancelled and UserState, with no Results.
                this.InstallHostPatchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InstallHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Same "force"/"forceSpecified" rule as InstallHostPatch: force reaches the server
            // only when forceSpecified is true. The result comes from "returnval" in slot 0.
            object[] results = this.Invoke("InstallHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified});
            // The cast must match the declared ManagedObjectReference return type.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginInstallHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // The array order must match InstallHostPatch_Task, with forceSpecified kept in its
            // fifth slot.
            return this.BeginInvoke("InstallHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndInstallHostPatch_Task(System.IAsyncResult asyncResult) {
            // A server fault is rethrown here as a SoapException.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void InstallHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified) {
            this.InstallHostPatch_TaskAsync(_this, repository, updateID, force, forceSpecified, null);
        }

        /// <remarks/>
        public void InstallHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, object userState) {
            // The completion delegate is created once per instance and reused.
            if ((this.InstallHostPatch_TaskOperationCompleted == null)) {
                this.InstallHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallHostPatch_TaskOperationCompleted);
            }
            this.InvokeAsync("InstallHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified}, this.InstallHostPatch_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// With no handler attached, the result of InstallHostPatch_TaskAsync is discarded.
        /// </summary>
        private void OnInstallHostPatch_TaskOperationCompleted(object arg) {
            if ((this.InstallHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallHostPatch_TaskCompleted(this, new InstallHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Refresh(ManagedObjectReference _this) {
            // Only the target object reference is sent. "Refresh" and "RefreshServices" are
            // separate SOAP operations with separate completed events.
            this.Invoke("Refresh", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefresh(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The name must match the Refresh method above, because the base class reads that
            // method's SOAP attributes by this name.
            return this.BeginInvoke("Refresh", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRefresh(System.IAsyncResult asyncResult) {
            // Needed to complete the call and observe a fault, even though nothing is returned.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RefreshAsync(ManagedObjectReference _this) {
            this.RefreshAsync(_this, null);
        }

        /// <remarks/>
        public void RefreshAsync(ManagedObjectReference _this, object userState) {
            // One delegate per instance, created on the first RefreshAsync call.
            if ((this.RefreshOperationCompleted == null)) {
                this.RefreshOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshOperationCompleted);
            }
            this.InvokeAsync("Refresh", new object[] {
                        _this}, this.RefreshOperationCompleted, userState);
        }

        /// <summary>
        /// With no RefreshCompleted handler attached, errors from RefreshAsync are lost.
        /// </summary>
        private void OnRefreshOperationCompleted(object arg) {
            if ((this.RefreshCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePassthruConfig(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("config")] HostPciPassthruConfig[] config) {
            // XmlElement("config") writes each array item as its own repeated "config" element,
            // with no wrapping array element. A null or empty array sends no "config" elements at
            // all.
            this.Invoke("UpdatePassthruConfig", new object[] {
                        _this,
                        config});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdatePassthruConfig(ManagedObjectReference _this, HostPciPassthruConfig[] config, System.AsyncCallback callback, object asyncState) {
            // Positional values, matching UpdatePassthruConfig's parameter order.
            return this.BeginInvoke("UpdatePassthruConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUpdatePassthruConfig(System.IAsyncResult asyncResult) {
            // A fault is reported here as a SoapException rather than in
            // BeginUpdatePassthruConfig.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdatePassthruConfigAsync(ManagedObjectReference _this, HostPciPassthruConfig[] config) {
            this.UpdatePassthruConfigAsync(_this, config, null);
        }

        /// <remarks/>
        public void UpdatePassthruConfigAsync(ManagedObjectReference _this, HostPciPassthruConfig[] config, object userState) {
            // The delegate is created lazily and shared by all later UpdatePassthruConfigAsync
            // calls.
            if ((this.UpdatePassthruConfigOperationCompleted == null)) {
                this.UpdatePassthruConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePassthruConfigOperationCompleted);
            }
            this.InvokeAsync("UpdatePassthruConfig", new object[] {
                        _this,
                        config}, this.UpdatePassthruConfigOperationCompleted, userState);
        }

        /// <summary>
        /// Void operation: only Error, Cancelled and UserState reach the handler, and only if one
        /// is attached.
        /// </summary>
        private void OnUpdatePassthruConfigOperationCompleted(object arg) {
            if ((this.UpdatePassthruConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePassthruConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServicePolicy(ManagedObjectReference _this, string id, string policy) {
            // id and policy are sent in that order. A null string is left out of the request as an
            // element rather than sent as an empty value.
            this.Invoke("UpdateServicePolicy", new object[] {
                        _this,
                        id,
                        policy});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateServicePolicy(ManagedObjectReference _this, string id, string policy, System.AsyncCallback callback, object asyncState) {
            // The order of id and policy must match UpdateServicePolicy, because the values are
            // serialized by position.
            return this.BeginInvoke("UpdateServicePolicy", new object[] {
                        _this,
                        id,
                        policy}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUpdateServicePolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateServicePolicyAsync(ManagedObjectReference _this, string id, string policy) {
            this.UpdateServicePolicyAsync(_this, id, policy, null);
        }

        /// <remarks/>
        public void UpdateServicePolicyAsync(ManagedObjectReference _this, string id, string policy, object userState) {
            // One delegate per instance, reused by every UpdateServicePolicyAsync call.
            if ((this.UpdateServicePolicyOperationCompleted == null)) {
                this.UpdateServicePolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServicePolicyOperationCompleted);
            }
            this.InvokeAsync("UpdateServicePolicy", new object[] {
                        _this,
                        id,
                        policy}, this.UpdateServicePolicyOperationCompleted, userState);
        }

        /// <summary>
        /// Errors from UpdateServicePolicyAsync are only seen if UpdateServicePolicyCompleted has a
        /// handler.
        /// </summary>
        private void OnUpdateServicePolicyOperationCompleted(object arg) {
            if ((this.UpdateServicePolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateServicePolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StartService(ManagedObjectReference _this, string id) {
            // StartService, StopService, RestartService and UninstallService share the same shape:
            // target reference plus id. Only the operation name tells them apart, so a mistyped
            // string here silently calls a different operation.
            this.Invoke("StartService", new object[] {
                        _this,
                        id});
        }

        /// <remarks/>
        public System.IAsyncResult BeginStartService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            // The name must match StartService exactly, for the method lookup by name.
            return this.BeginInvoke("StartService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public void EndStartService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void StartServiceAsync(ManagedObjectReference _this, string id) {
            this.StartServiceAsync(_this, id, null);
        }

        /// <remarks/>
        public void StartServiceAsync(ManagedObjectReference _this, string id, object userState) {
            // The delegate is created on the first StartServiceAsync call and reused after that.
            if ((this.StartServiceOperationCompleted == null)) {
                this.StartServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartServiceOperationCompleted);
            }
            this.InvokeAsync("StartService", new object[] {
                        _this,
                        id}, this.StartServiceOperationCompleted, userState);
        }

        private void OnStartServiceOperationCompleted(object arg) {
            if ((this.StartServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StopService(ManagedObjectReference _this, string id) {
            // Same parameter shape as StartService. The operation name alone picks the action.
            this.Invoke("StopService", new object[] {
                        _this,
                        id});
        }

        /// <remarks/>
        public System.IAsyncResult BeginStopService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            // Must name StopService exactly, not one of the sibling service operations.
            return this.BeginInvoke("StopService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public void EndStopService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void StopServiceAsync(ManagedObjectReference _this, string id) {
            this.StopServiceAsync(_this, id, null);
        }

        /// <remarks/>
        public void StopServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.StopServiceOperationCompleted == null)) {
                this.StopServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopServiceOperationCompleted);
            }
            this.InvokeAsync("StopService", new object[] {
                        _this,
                        id}, this.StopServiceOperationCompleted, userState);
        }

        private void OnStopServiceOperationCompleted(object arg) {
            if ((this.StopServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestartService(ManagedObjectReference _this, string id) {
            // Same shape as StartService. Only the operation name differs.
            this.Invoke("RestartService", new object[] {
                        _this,
                        id});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRestartService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestartService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRestartService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RestartServiceAsync(ManagedObjectReference _this, string id) {
            this.RestartServiceAsync(_this, id, null);
        }

        /// <remarks/>
        public void RestartServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.RestartServiceOperationCompleted == null)) {
                this.RestartServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestartServiceOperationCompleted);
            }
            this.InvokeAsync("RestartService", new object[] {
                        _this,
                        id}, this.RestartServiceOperationCompleted, userState);
        }

        private void OnRestartServiceOperationCompleted(object arg) {
            if ((this.RestartServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestartServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UninstallService(ManagedObjectReference _this, string id) {
            // Same shape as StartService. Only the operation name differs.
            this.Invoke("UninstallService", new object[] {
                        _this,
                        id});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUninstallService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UninstallService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUninstallService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UninstallServiceAsync(ManagedObjectReference _this, string id) {
            this.UninstallServiceAsync(_this, id, null);
        }

        /// <remarks/>
        public void UninstallServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.UninstallServiceOperationCompleted == null)) {
                this.UninstallServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallServiceOperationCompleted);
            }
            this.InvokeAsync("UninstallService", new object[] {
                        _this,
                        id}, this.UninstallServiceOperationCompleted, userState);
        }

        private void OnUninstallServiceOperationCompleted(object arg) {
            if ((this.UninstallServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UninstallServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshServices(ManagedObjectReference _this) {
            // Separate from Refresh: the SOAP operation is "RefreshServices".
            this.Invoke("RefreshServices", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshServices(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshServices", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRefreshServices(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RefreshServicesAsync(ManagedObjectReference _this) {
            this.RefreshServicesAsync(_this, null);
        }

        /// <remarks/>
        public void RefreshServicesAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshServicesOperationCompleted == null)) {
                this.RefreshServicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshServicesOperationCompleted);
            }
            this.InvokeAsync("RefreshServices", new object[] {
                        _this}, this.RefreshServicesOperationCompleted, userState);
        }

        private void OnRefreshServicesOperationCompleted(object arg) {
            if ((this.RefreshServicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshServicesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureSnmpAgent(ManagedObjectReference _this, HostSnmpConfigSpec spec) {
            // spec is serialized as a single "spec" element after the target reference.
            this.Invoke("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec});
        }

        /// <remarks/>
        public System.IAsyncResult BeginReconfigureSnmpAgent(ManagedObjectReference _this, HostSnmpConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Positional values in ReconfigureSnmpAgent's order.
            return this.BeginInvoke("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public void EndReconfigureSnmpAgent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ReconfigureSnmpAgentAsync(ManagedObjectReference _this, HostSnmpConfigSpec spec) {
            this.ReconfigureSnmpAgentAsync(_this, spec, null);
        }

        /// <remarks/>
        public void ReconfigureSnmpAgentAsync(ManagedObjectReference _this, HostSnmpConfigSpec spec, object userState) {
            if ((this.ReconfigureSnmpAgentOperationCompleted == null)) {
                this.ReconfigureSnmpAgentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureSnmpAgentOperationCompleted);
            }
            this.InvokeAsync("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec}, this.ReconfigureSnmpAgentOperationCompleted, userState);
        }

        private void OnReconfigureSnmpAgentOperationCompleted(object arg) {
            if ((this.ReconfigureSnmpAgentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureSnmpAgentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendTestNotification(ManagedObjectReference _this) {
            // Only the target reference is sent. No result comes back.
            this.Invoke("SendTestNotification", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSendTestNotification(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SendTestNotification", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSendTestNotification(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SendTestNotificationAsync(ManagedObjectReference _this) {
            this.SendTestNotificationAsync(_this, null);
        }

        /// <remarks/>
        public void SendTestNotificationAsync(ManagedObjectReference _this, object userState) {
            if ((this.SendTestNotificationOperationCompleted == null)) {
                this.SendTestNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendTestNotificationOperationCompleted);
            }
            this.InvokeAsync("SendTestNotification", new object[] {
                        _this}, this.SendTestNotificationOperationCompleted, userState);
        }

        private void OnSendTestNotificationOperationCompleted(object arg) {
            if ((this.SendTestNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendTestNotificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo[] RetrieveDiskPartitionInfo(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("devicePath")] string[] devicePath) {
            // Each devicePath entry becomes a repeated "devicePath" element. A null or empty array
            // sends none.
            object[] results = this.Invoke("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath});
            // The returned "returnval" elements are collected into slot 0 as a
            // HostDiskPartitionInfo array.
            return ((HostDiskPartitionInfo[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRetrieveDiskPartitionInfo(ManagedObjectReference _this, string[] devicePath, System.AsyncCallback callback, object asyncState) {
            // The name must match RetrieveDiskPartitionInfo for the attribute lookup, and
            // devicePath must stay second.
            return this.BeginInvoke("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath}, callback, asyncState);
        }

        /// <remarks/>
        public HostDiskPartitionInfo[] EndRetrieveDiskPartitionInfo(System.IAsyncResult asyncResult) {
            // A fault is rethrown here as a SoapException. The cast must stay in step with
            // RetrieveDiskPartitionInfo's return type.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskPartitionInfo[])(results[0]));
        }

        /// <remarks/>
        public void RetrieveDiskPartitionInfoAsync(ManagedObjectReference _this, string[] devicePath) {
            // Forwards to the overload that takes userState, with null.
            this.RetrieveDiskPartitionInfoAsync(_this, devicePath, null);
        }
    }
}
