namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.Web.Services.Description;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) {
            // The base class matches "CreateSnapshot_Task" to this method's SoapDocumentMethod
            // attribute to build the request, so the string must equal the method name exactly.
            // The array order must follow the parameter list, because values are written as child
            // elements in that order. The call blocks until the response arrives, and a SOAP fault
            // comes back as a SoapException. memory and quiesce have no Specified companion, so
            // both are always sent.
            object[] results = this.Invoke("CreateSnapshot_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce});
            // Invoke returns one slot per returned value, and this operation has only returnval,
            // so index 0 is the whole answer. It is deserialized as a ManagedObjectReference
            // because of the XmlElement("returnval") attribute on this method's return.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSnapshot_Task(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as CreateSnapshot_Task without blocking and reuses that
            // method's metadata through the shared name. callback fires when the response is in,
            // and asyncState comes back through IAsyncResult.AsyncState. The IAsyncResult returned
            // here has to be passed to EndCreateSnapshot_Task to get the result.
            return this.BeginInvoke("CreateSnapshot_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateSnapshot_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any transport or SOAP
            // error from it, so a fault surfaces here and not in Begin. The array has the same
            // single-slot shape as in the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) {
            // Forwards with a null userState, so the Completed event of this call carries null in
            // UserState.
            this.CreateSnapshot_TaskAsync(_this, name, description, memory, quiesce, null);
        }
        
        /// <remarks/>
        public void CreateSnapshot_TaskAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, object userState) {
            // The callback delegate is created on the first event-based call and stored in the
            // field, so later calls reuse the same instance and do not allocate a new delegate
            // each time.
            if ((this.CreateSnapshot_TaskOperationCompleted == null)) {
                this.CreateSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSnapshot_TaskOperationCompleted);
            }
            // InvokeAsync captures the caller's SynchronizationContext and posts completion to it,
            // so on a UI thread the Completed handler runs back on that thread. userState is the
            // only way for a subscriber to tell overlapping calls apart.
            this.InvokeAsync("CreateSnapshot_Task", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce}, this.CreateSnapshot_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync built. When nothing is subscribed
        /// to CreateSnapshot_TaskCompleted, the result and any error are dropped without notice.
        /// </summary>
        private void OnCreateSnapshot_TaskOperationCompleted(object arg) {
            if ((this.CreateSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw Results array on together with Error, Cancelled and UserState, so
                // the typed args object can expose the reference held at index 0.
                this.CreateSnapshot_TaskCompleted(this, new CreateSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RevertToCurrentSnapshot(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressPowerOnSpecified) {
            // The XmlIgnore attribute keeps suppressPowerOnSpecified out of the message itself. By
            // the XmlSerializer "Specified" convention, it decides whether suppressPowerOn is
            // written at all. For example, the values (vm, host, true, false) send no
            // suppressPowerOn element, and only (vm, host, true, true) sends it as true. This
            // plain form returns nothing, so success means only that no exception was thrown.
            this.Invoke("RevertToCurrentSnapshot", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevertToCurrentSnapshot(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
            // This signature lacks the XmlIgnore attribute, but the serialization rules come from
            // RevertToCurrentSnapshot through the shared name. The Specified flag therefore still
            // controls the suppressPowerOn element here.
            return this.BeginInvoke("RevertToCurrentSnapshot", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRevertToCurrentSnapshot(System.IAsyncResult asyncResult) {
            // Nothing is returned, but the call is still needed: it ends the operation and is the
            // only place a fault from a Begin-started revert is raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RevertToCurrentSnapshotAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
            this.RevertToCurrentSnapshotAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
        }
        
        /// <remarks/>
        public void RevertToCurrentSnapshotAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
            // The field is filled lazily, as with the other operations, and stays set for the life
            // of this proxy instance.
            if ((this.RevertToCurrentSnapshotOperationCompleted == null)) {
                this.RevertToCurrentSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToCurrentSnapshotOperationCompleted);
            }
            // The argument array carries four values including the flag, matching the blocking
            // method's parameter list position by position.
            this.InvokeAsync("RevertToCurrentSnapshot", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, this.RevertToCurrentSnapshotOperationCompleted, userState);
        }
        
        private void OnRevertToCurrentSnapshotOperationCompleted(object arg) {
            if ((this.RevertToCurrentSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs is enough because the operation returns no
                // value. A subscriber learns of success only from Error being null and Cancelled
                // being false.
                this.RevertToCurrentSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressPowerOnSpecified) {
            // Same arguments and Specified rule as RevertToCurrentSnapshot, sent under the "_Task"
            // operation name, which has its own metadata with a returnval element.
            object[] results = this.Invoke("RevertToCurrentSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified});
            // The reference at index 0 is the only value this variant gets back. The revert call
            // itself gives the caller nothing to wait on beyond it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevertToCurrentSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
            // The Begin form for the "_Task" revert. Its IAsyncResult belongs with
            // EndRevertToCurrentSnapshot_Task, not with EndRevertToCurrentSnapshot.
            return this.BeginInvoke("RevertToCurrentSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRevertToCurrentSnapshot_Task(System.IAsyncResult asyncResult) {
            // Waits if needed, rethrows any failure and returns the same kind of reference as the
            // blocking "_Task" call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
            this.RevertToCurrentSnapshot_TaskAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
        }
        
        /// <remarks/>
        public void RevertToCurrentSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
            // This field is separate from RevertToCurrentSnapshotOperationCompleted, so calls to
            // the plain and "_Task" forms raise different events.
            if ((this.RevertToCurrentSnapshot_TaskOperationCompleted == null)) {
                this.RevertToCurrentSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToCurrentSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("RevertToCurrentSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, this.RevertToCurrentSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnRevertToCurrentSnapshot_TaskOperationCompleted(object arg) {
            if ((this.RevertToCurrentSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the plain revert handler, this one keeps invokeArgs.Results so that
                // RevertToCurrentSnapshot_TaskCompletedEventArgs can hand out the returned
                // reference.
                this.RevertToCurrentSnapshot_TaskCompleted(this, new RevertToCurrentSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAllSnapshots(ManagedObjectReference _this) {
            // Sends only the target reference. There is nothing else to say which snapshots go, so
            // the request covers whatever the server holds for that object.
            this.Invoke("RemoveAllSnapshots", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAllSnapshots(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The result must be collected with
            // EndRemoveAllSnapshots.
            return this.BeginInvoke("RemoveAllSnapshots", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveAllSnapshots(System.IAsyncResult asyncResult) {
            // Observing faults is the only reason to call this for a void operation. If it is
            // skipped, a failed removal goes unnoticed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveAllSnapshotsAsync(ManagedObjectReference _this) {
            // A null userState makes overlapping RemoveAllSnapshotsAsync calls indistinguishable
            // in the Completed event.
            this.RemoveAllSnapshotsAsync(_this, null);
        }
        
        /// <remarks/>
        public void RemoveAllSnapshotsAsync(ManagedObjectReference _this, object userState) {
            if ((this.RemoveAllSnapshotsOperationCompleted == null)) {
                this.RemoveAllSnapshotsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAllSnapshotsOperationCompleted);
            }
            // Completion goes to OnRemoveAllSnapshotsOperationCompleted through the delegate
            // cached just above.
            this.InvokeAsync("RemoveAllSnapshots", new object[] {
                        _this}, this.RemoveAllSnapshotsOperationCompleted, userState);
        }
        
        private void OnRemoveAllSnapshotsOperationCompleted(object arg) {
            if ((this.RemoveAllSnapshotsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded, which matches the void blocking method.
                this.RemoveAllSnapshotsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveAllSnapshots_Task(ManagedObjectReference _this) {
            // The "_Task" removal takes the same single argument as RemoveAllSnapshots but gets
            // back a reference in returnval.
            object[] results = this.Invoke("RemoveAllSnapshots_Task", new object[] {
                        _this});
            // The result is read from slot 0, as with every other reference-returning call here.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAllSnapshots_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form of the "_Task" removal. The matching End method casts the same slot.
            return this.BeginInvoke("RemoveAllSnapshots_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRemoveAllSnapshots_Task(System.IAsyncResult asyncResult) {
            // Any failure of the removal request is raised here as an exception, and no reference
            // is returned in that case.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this) {
            this.RemoveAllSnapshots_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RemoveAllSnapshots_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.RemoveAllSnapshots_TaskOperationCompleted == null)) {
                this.RemoveAllSnapshots_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAllSnapshots_TaskOperationCompleted);
            }
            // The event-based "_Task" removal uses its own cached callback, so it never crosses
            // with the plain RemoveAllSnapshotsAsync notifications.
            this.InvokeAsync("RemoveAllSnapshots_Task", new object[] {
                        _this}, this.RemoveAllSnapshots_TaskOperationCompleted, userState);
        }
        
        private void OnRemoveAllSnapshots_TaskOperationCompleted(object arg) {
            if ((this.RemoveAllSnapshots_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args get the Results array so the returned reference reaches
                // subscribers.
                this.RemoveAllSnapshots_TaskCompleted(this, new RemoveAllSnapshots_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigVM(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
            // XmlSerializer serializes the whole VirtualMachineConfigSpec object graph under a
            // spec element. Its type mapping comes from VirtualMachineConfigSpec, so members added
            // there change the request body without any change here.
            this.Invoke("ReconfigVM", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigVM(ManagedObjectReference _this, VirtualMachineConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // The argument order (_this, spec) must match ReconfigVM, because the metadata is
            // taken from it by name.
            return this.BeginInvoke("ReconfigVM", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigVM(System.IAsyncResult asyncResult) {
            // Rethrows any error from a Begin-started reconfigure. There is no result to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigVMAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
            this.ReconfigVMAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigVMAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, object userState) {
            // Lazy delegate setup, shared by every ReconfigVMAsync call on this instance.
            if ((this.ReconfigVMOperationCompleted == null)) {
                this.ReconfigVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigVMOperationCompleted);
            }
            // Passes the same two-element array as the blocking call. A subscriber to
            // ReconfigVMCompleted gets userState back unchanged.
            this.InvokeAsync("ReconfigVM", new object[] {
                        _this,
                        spec}, this.ReconfigVMOperationCompleted, userState);
        }
        
        private void OnReconfigVMOperationCompleted(object arg) {
            if ((this.ReconfigVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Completion carries only Error, Cancelled and UserState, because ReconfigVM
                // returns nothing.
                this.ReconfigVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
            // Same spec serialization as ReconfigVM, under the "_Task" operation name whose
            // metadata adds the returnval element.
            object[] results = this.Invoke("ReconfigVM_Task", new object[] {
                        _this,
                        spec});
            // The reference in slot 0 is returned as is.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the "_Task" reconfigure. Pair it with EndReconfigVM_Task.
            return this.BeginInvoke("ReconfigVM_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconfigVM_Task(System.IAsyncResult asyncResult) {
            // A fault raised by the server during the reconfigure request shows up here as an
            // exception instead of a return value.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ReconfigVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec) {
            this.ReconfigVM_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, object userState) {
            if ((this.ReconfigVM_TaskOperationCompleted == null)) {
                this.ReconfigVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigVM_TaskOperationCompleted);
            }
            // The callback field checked above sends completion to
            // OnReconfigVM_TaskOperationCompleted.
            this.InvokeAsync("ReconfigVM_Task", new object[] {
                        _this,
                        spec}, this.ReconfigVM_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigVM_TaskOperationCompleted(object arg) {
            if ((this.ReconfigVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so that ReconfigVM_TaskCompletedEventArgs can expose the
                // returned reference.
                this.ReconfigVM_TaskCompleted(this, new ReconfigVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpgradeVM(ManagedObjectReference _this, string version) {
            // version is written as an element exactly as given, with no checks here, so any
            // validation of the text happens on the server side.
            this.Invoke("UpgradeVM", new object[] {
                        _this,
                        version});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpgradeVM(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            // Uses the UpgradeVM metadata, so the order (_this, version) must match the blocking
            // method.
            return this.BeginInvoke("UpgradeVM", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpgradeVM(System.IAsyncResult asyncResult) {
            // Ends a Begin-started upgrade and rethrows its failure, if there was one.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpgradeVMAsync(ManagedObjectReference _this, string version) {
            this.UpgradeVMAsync(_this, version, null);
        }
        
        /// <remarks/>
        public void UpgradeVMAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.UpgradeVMOperationCompleted == null)) {
                this.UpgradeVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVMOperationCompleted);
            }
            // Two-element argument array, the same as in the blocking form. Completion comes back
            // through OnUpgradeVMOperationCompleted.
            this.InvokeAsync("UpgradeVM", new object[] {
                        _this,
                        version}, this.UpgradeVMOperationCompleted, userState);
        }
        
        private void OnUpgradeVMOperationCompleted(object arg) {
            if ((this.UpgradeVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only status fields are reported because UpgradeVM has no return value.
                this.UpgradeVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpgradeVM_Task(ManagedObjectReference _this, string version) {
            // The "_Task" upgrade sends the same version argument and reads a reference back.
            object[] results = this.Invoke("UpgradeVM_Task", new object[] {
                        _this,
                        version});
            // Slot 0 holds the deserialized returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpgradeVM_Task(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            // Begin form of the "_Task" upgrade, to be finished with EndUpgradeVM_Task.
            return this.BeginInvoke("UpgradeVM_Task", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpgradeVM_Task(System.IAsyncResult asyncResult) {
            // Returns the reference once the call finishes, or throws if it failed.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version) {
            this.UpgradeVM_TaskAsync(_this, version, null);
        }
        
        /// <remarks/>
        public void UpgradeVM_TaskAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.UpgradeVM_TaskOperationCompleted == null)) {
                this.UpgradeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVM_TaskOperationCompleted);
            }
            // Uses its own cached callback, separate from the plain UpgradeVMAsync path.
            this.InvokeAsync("UpgradeVM_Task", new object[] {
                        _this,
                        version}, this.UpgradeVM_TaskOperationCompleted, userState);
        }
        
        private void OnUpgradeVM_TaskOperationCompleted(object arg) {
            if ((this.UpgradeVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UpgradeVM_TaskCompletedEventArgs receives the Results array holding the
                // reference.
                this.UpgradeVM_TaskCompleted(this, new UpgradeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string ExtractOvfEnvironment(ManagedObjectReference _this) {
            // The only operation shown here whose return is text and not a reference. It takes
            // just the target reference.
            object[] results = this.Invoke("ExtractOvfEnvironment", new object[] {
                        _this});
            // If the response carries no returnval element, the deserializer leaves slot 0 null,
            // and the string cast passes that null to the caller.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtractOvfEnvironment(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the extraction without blocking. The string is read in
            // EndExtractOvfEnvironment.
            return this.BeginInvoke("ExtractOvfEnvironment", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndExtractOvfEnvironment(System.IAsyncResult asyncResult) {
            // Same single-slot layout and null behaviour as the blocking call, and any fault is
            // rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ExtractOvfEnvironmentAsync(ManagedObjectReference _this) {
            this.ExtractOvfEnvironmentAsync(_this, null);
        }
        
        /// <remarks/>
        public void ExtractOvfEnvironmentAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExtractOvfEnvironmentOperationCompleted == null)) {
                this.ExtractOvfEnvironmentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractOvfEnvironmentOperationCompleted);
            }
            // The event-based path sends the same one-element array. The string reaches
            // subscribers through the Completed event's args.
            this.InvokeAsync("ExtractOvfEnvironment", new object[] {
                        _this}, this.ExtractOvfEnvironmentOperationCompleted, userState);
        }
        
        private void OnExtractOvfEnvironmentOperationCompleted(object arg) {
            if ((this.ExtractOvfEnvironmentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are kept because ExtractOvfEnvironmentCompletedEventArgs needs slot 0 to
                // hand out the string.
                this.ExtractOvfEnvironmentCompleted(this, new ExtractOvfEnvironmentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PowerOnVM(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends the target and a host reference in that order. No other argument goes with the
            // request.
            this.Invoke("PowerOnVM", new object[] {
                        _this,
                        host});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnVM(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begin form of PowerOnVM. Its IAsyncResult goes to EndPowerOnVM.
            return this.BeginInvoke("PowerOnVM", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPowerOnVM(System.IAsyncResult asyncResult) {
            // A power-on started with BeginPowerOnVM reports failure only by this call throwing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PowerOnVMAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.PowerOnVMAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void PowerOnVMAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.PowerOnVMOperationCompleted == null)) {
                this.PowerOnVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVMOperationCompleted);
            }
            // Completion is posted back through the captured synchronization context to
            // OnPowerOnVMOperationCompleted.
            this.InvokeAsync("PowerOnVM", new object[] {
                        _this,
                        host}, this.PowerOnVMOperationCompleted, userState);
        }
        
        private void OnPowerOnVMOperationCompleted(object arg) {
            if ((this.PowerOnVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Status-only completion, matching the void blocking call.
                this.PowerOnVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host) {
            // Same (_this, host) arguments as PowerOnVM, under the "_Task" name, which has a
            // returnval.
            object[] results = this.Invoke("PowerOnVM_Task", new object[] {
                        _this,
                        host});
            // Returns the reference from slot 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOnVM_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the "_Task" power-on.
            return this.BeginInvoke("PowerOnVM_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPowerOnVM_Task(System.IAsyncResult asyncResult) {
            // Returns the reference or rethrows the failure of the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.PowerOnVM_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void PowerOnVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.PowerOnVM_TaskOperationCompleted == null)) {
                this.PowerOnVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVM_TaskOperationCompleted);
            }
            // Two-element array again. The cached delegate routes completion to
            // OnPowerOnVM_TaskOperationCompleted.
            this.InvokeAsync("PowerOnVM_Task", new object[] {
                        _this,
                        host}, this.PowerOnVM_TaskOperationCompleted, userState);
        }
        
        private void OnPowerOnVM_TaskOperationCompleted(object arg) {
            if ((this.PowerOnVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args get Results so that the returned reference is available to
                // subscribers.
                this.PowerOnVM_TaskCompleted(this, new PowerOnVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PowerOffVM(ManagedObjectReference _this) {
            // Power-off takes only the target reference, unlike power-on, which also sends a host.
            this.Invoke("PowerOffVM", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOffVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form of PowerOffVM, to be finished with EndPowerOffVM.
            return this.BeginInvoke("PowerOffVM", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPowerOffVM(System.IAsyncResult asyncResult) {
            // Rethrows any failure of a Begin-started power-off. There is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PowerOffVMAsync(ManagedObjectReference _this) {
            this.PowerOffVMAsync(_this, null);
        }
        
        /// <remarks/>
        public void PowerOffVMAsync(ManagedObjectReference _this, object userState) {
            if ((this.PowerOffVMOperationCompleted == null)) {
                this.PowerOffVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVMOperationCompleted);
            }
            // One-element argument array, matching the blocking call, with completion through
            // OnPowerOffVMOperationCompleted.
            this.InvokeAsync("PowerOffVM", new object[] {
                        _this}, this.PowerOffVMOperationCompleted, userState);
        }
        
        private void OnPowerOffVMOperationCompleted(object arg) {
            if ((this.PowerOffVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState reach subscribers, since PowerOffVM returns
                // nothing.
                this.PowerOffVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOffVM_Task(ManagedObjectReference _this) {
            // The "_Task" power-off sends the same single argument as PowerOffVM but reads a
            // reference back.
            object[] results = this.Invoke("PowerOffVM_Task", new object[] {
                        _this});
            // Slot 0 holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPowerOffVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the "_Task" power-off without blocking. The request uses PowerOffVM_Task's
            // metadata through the shared name string.
            return this.BeginInvoke("PowerOffVM_Task", new object[] {
                        _this}, callback, asyncState);
        }
    }
}
