namespace Vim25Api {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height, object userState) {
            // The completion delegate is created on first use and then reused by every later call
            // on this instance. The null check has no lock, so two threads racing here may each
            // create one. Both target the same handler, so whichever is kept behaves the same.
            if ((this.SetScreenResolutionOperationCompleted == null)) {
                this.SetScreenResolutionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetScreenResolutionOperationCompleted);
            }
            // The arguments are serialized by position, so this array must keep the parameter
            // order of the matching synchronous operation. The userState value is handed back in
            // the completion arguments. It is also the key CancelAsync uses to pick out one
            // pending call.
            this.InvokeAsync("SetScreenResolution", new object[] {
                        _this,
                        width,
                        height}, this.SetScreenResolutionOperationCompleted, userState);
        }
        
        /// <summary>
        /// This runs through the synchronization context that was current when InvokeAsync was
        /// called. Handlers may therefore touch UI state when the call started on a UI thread.
        /// </summary>
        private void OnSetScreenResolutionOperationCompleted(object arg) {
            // With no subscriber, the outcome is dropped, and that includes any fault in
            // invokeArgs.Error. No exception reaches the caller on this path.
            if ((this.SetScreenResolutionCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // A void operation has no results to carry, so plain AsyncCompletedEventArgs is
                // enough here.
                this.SetScreenResolutionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DefragmentAllDisks(ManagedObjectReference _this) {
            // Invoke finds the SOAP metadata by method name. This string must stay equal to the C#
            // method name, or the lookup fails at run time. A server fault comes back as a thrown
            // exception, not as a return value.
            this.Invoke("DefragmentAllDisks", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDefragmentAllDisks(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Each Begin call must be paired with the matching End call on the returned
            // IAsyncResult. Only End completes the call and surfaces its outcome.
            return this.BeginInvoke("DefragmentAllDisks", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDefragmentAllDisks(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call finishes. It rethrows any fault raised while the
            // request was in flight.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DefragmentAllDisksAsync(ManagedObjectReference _this) {
            // This passes a null userState, so the completion event cannot tell this call apart
            // from other calls started the same way.
            this.DefragmentAllDisksAsync(_this, null);
        }
        
        /// <remarks/>
        public void DefragmentAllDisksAsync(ManagedObjectReference _this, object userState) {
            // The delegate is made once per instance and shared by every DefragmentAllDisksAsync
            // call, whatever its userState.
            if ((this.DefragmentAllDisksOperationCompleted == null)) {
                this.DefragmentAllDisksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentAllDisksOperationCompleted);
            }
            this.InvokeAsync("DefragmentAllDisks", new object[] {
                        _this}, this.DefragmentAllDisksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Errors are visible only to subscribers of DefragmentAllDisksCompleted. Without one, a
        /// failed call goes unnoticed.
        /// </summary>
        private void OnDefragmentAllDisksOperationCompleted(object arg) {
            if ((this.DefragmentAllDisksCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DefragmentAllDisksCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The first argument is the SOAPAction header value. Request and response elements live in
        /// the urn:vim25 namespace. Wrapped style puts each parameter inside an element named after
        /// the operation, with the parameter name as the element name. Renaming _this or host
        /// therefore changes the XML that is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public FaultToleranceSecondaryOpResult CreateSecondaryVM(ManagedObjectReference _this, ManagedObjectReference host) {
            // The array order must match the parameter order, so _this goes first and host second.
            object[] results = this.Invoke("CreateSecondaryVM", new object[] {
                        _this,
                        host});
            // Invoke returns the return value at index 0. A null there casts without error and
            // reaches the caller as null. A value of another type throws InvalidCastException.
            return ((FaultToleranceSecondaryOpResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSecondaryVM(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // The operation name and argument order here must match the synchronous
            // CreateSecondaryVM exactly.
            return this.BeginInvoke("CreateSecondaryVM", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public FaultToleranceSecondaryOpResult EndCreateSecondaryVM(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows a server fault before the cast is reached. The cast only runs on
            // a successful response.
            object[] results = this.EndInvoke(asyncResult);
            return ((FaultToleranceSecondaryOpResult)(results[0]));
        }
        
        /// <remarks/>
        public void CreateSecondaryVMAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // The two-argument overload has no userState, so its completion cannot be matched to a
            // particular call.
            this.CreateSecondaryVMAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CreateSecondaryVMAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate is created lazily and kept for the life of the instance, like the other
            // *OperationCompleted fields.
            if ((this.CreateSecondaryVMOperationCompleted == null)) {
                this.CreateSecondaryVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSecondaryVMOperationCompleted);
            }
            this.InvokeAsync("CreateSecondaryVM", new object[] {
                        _this,
                        host}, this.CreateSecondaryVMOperationCompleted, userState);
        }
        
        /// <summary>
        /// The raw results array is passed on so the event-args type can expose the returned
        /// FaultToleranceSecondaryOpResult.
        /// </summary>
        private void OnCreateSecondaryVMOperationCompleted(object arg) {
            if ((this.CreateSecondaryVMCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are carried alongside Results. Subscribers should check them
                // before using the result.
                this.CreateSecondaryVMCompleted(this, new CreateSecondaryVMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }  
          
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ManagedObjectReference CreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host) {
            // This _Task form returns a reference to a server-side task, not the operation's
            // result. The call returns once the task exists, and the outcome has to be read from
            // that task.
            object[] results = this.Invoke("CreateSecondaryVM_Task", new object[] {
                        _this,
                        host});
            // The element at index 0 is the task reference, deserialized from the "returnval"
            // element named by the return attribute.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateSecondaryVM_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateSecondaryVM_Task(System.IAsyncResult asyncResult) {
            // The task reference only says the work was accepted. A fault here means the request
            // itself failed, not the task.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // With a null userState there is nothing to tell concurrent calls apart.
            this.CreateSecondaryVM_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate is created once and reused, so every call shares
            // OnCreateSecondaryVM_TaskOperationCompleted.
            if ((this.CreateSecondaryVM_TaskOperationCompleted == null)) {
                this.CreateSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSecondaryVM_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateSecondaryVM_Task", new object[] {
                        _this,
                        host}, this.CreateSecondaryVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// The args carry Results so subscribers can get the task reference. Without a subscriber,
        /// the reference and any error are lost.
        /// </summary>
        private void OnCreateSecondaryVM_TaskOperationCompleted(object arg) {
            if ((this.CreateSecondaryVM_TaskCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.CreateSecondaryVM_TaskCompleted(this, new CreateSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Wrapped literal style applies as for the other operations. The "returnval" element holds
        /// a sequence of recommendations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ClusterDasHostRecommendation[] RecommendHostsForSecondaryVM(ManagedObjectReference _this) {
            // Only _this is sent, so the server picks the candidate hosts.
            object[] results = this.Invoke("RecommendHostsForSecondaryVM", new object[] {
                        _this});
            // A null cast to an array type succeeds. A response with no recommendations may
            // therefore reach the caller as null as well as empty.
            return ((ClusterDasHostRecommendation[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecommendHostsForSecondaryVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecommendHostsForSecondaryVM", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ClusterDasHostRecommendation[] EndRecommendHostsForSecondaryVM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same cast applies after EndInvoke, so callers of the Begin/End pair must also
            // allow a null array.
            return ((ClusterDasHostRecommendation[])(results[0]));
        }
        
        /// <remarks/>
        public void RecommendHostsForSecondaryVMAsync(ManagedObjectReference _this) {
            this.RecommendHostsForSecondaryVMAsync(_this, null);
        }
        
        /// <remarks/>
        public void RecommendHostsForSecondaryVMAsync(ManagedObjectReference _this, object userState) {
            // This delegate field is separate from the _Task variant's field. Each operation keeps
            // its own cached callback.
            if ((this.RecommendHostsForSecondaryVMOperationCompleted == null)) {
                this.RecommendHostsForSecondaryVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommendHostsForSecondaryVMOperationCompleted);
            }
            this.InvokeAsync("RecommendHostsForSecondaryVM", new object[] {
                        _this}, this.RecommendHostsForSecondaryVMOperationCompleted, userState);
        }
        
        private void OnRecommendHostsForSecondaryVMOperationCompleted(object arg) {
            if ((this.RecommendHostsForSecondaryVMCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the event args can expose the recommendation array.
                this.RecommendHostsForSecondaryVMCompleted(this, new RecommendHostsForSecondaryVMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ManagedObjectReference RecommendHostsForSecondaryVM_Task(ManagedObjectReference _this) {
            // The _Task variant returns only a task reference. The recommendations have to be read
            // from the finished task, not from this return value.
            object[] results = this.Invoke("RecommendHostsForSecondaryVM_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecommendHostsForSecondaryVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecommendHostsForSecondaryVM_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRecommendHostsForSecondaryVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RecommendHostsForSecondaryVM_TaskAsync(ManagedObjectReference _this) {
            this.RecommendHostsForSecondaryVM_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RecommendHostsForSecondaryVM_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.RecommendHostsForSecondaryVM_TaskOperationCompleted == null)) {
                this.RecommendHostsForSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommendHostsForSecondaryVM_TaskOperationCompleted);
            }
            // The operation name includes the _Task suffix, which selects the task-returning SOAP
            // operation rather than the direct one.
            this.InvokeAsync("RecommendHostsForSecondaryVM_Task", new object[] {
                        _this}, this.RecommendHostsForSecondaryVM_TaskOperationCompleted, userState);
        }
        
        private void OnRecommendHostsForSecondaryVM_TaskOperationCompleted(object arg) {
            if ((this.RecommendHostsForSecondaryVM_TaskCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // The task reference travels in Results, and the subscriber must read it from the
                // event args.
                this.RecommendHostsForSecondaryVM_TaskCompleted(this, new RecommendHostsForSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSecondaryVM(ManagedObjectReference _this, ManagedObjectReference vm) {
            // This operation returns nothing. Success is the absence of an exception.
            this.Invoke("RemoveSecondaryVM", new object[] {
                        _this,
                        vm});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSecondaryVM(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSecondaryVM", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveSecondaryVM(System.IAsyncResult asyncResult) {
            // A void End call still has to be made, because it is where a fault from the server is
            // thrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveSecondaryVMAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.RemoveSecondaryVMAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void RemoveSecondaryVMAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is cached per instance and shared by all RemoveSecondaryVMAsync calls.
            if ((this.RemoveSecondaryVMOperationCompleted == null)) {
                this.RemoveSecondaryVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSecondaryVMOperationCompleted);
            }
            this.InvokeAsync("RemoveSecondaryVM", new object[] {
                        _this,
                        vm}, this.RemoveSecondaryVMOperationCompleted, userState);
        }
        
        private void OnRemoveSecondaryVMOperationCompleted(object arg) {
            // This is a void operation, so subscribers get only Error, Cancelled and UserState.
            if ((this.RemoveSecondaryVMCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.RemoveSecondaryVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ManagedObjectReference RemoveSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // The _Task form returns as soon as the server has created the task. It does not wait
            // for the removal to finish.
            object[] results = this.Invoke("RemoveSecondaryVM_Task", new object[] {
                        _this,
                        vm});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSecondaryVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRemoveSecondaryVM_Task(System.IAsyncResult asyncResult) {
            // The value at index 0 is the task reference. The outcome of the removal is not in it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.RemoveSecondaryVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void RemoveSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // This field is set on first use and reused after that.
            if ((this.RemoveSecondaryVM_TaskOperationCompleted == null)) {
                this.RemoveSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSecondaryVM_TaskOperationCompleted);
            }
            this.InvokeAsync("RemoveSecondaryVM_Task", new object[] {
                        _this,
                        vm}, this.RemoveSecondaryVM_TaskOperationCompleted, userState);
        }
        
        private void OnRemoveSecondaryVM_TaskOperationCompleted(object arg) {
            if ((this.RemoveSecondaryVM_TaskCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // The task reference is carried in Results for subscribers to read.
                this.RemoveSecondaryVM_TaskCompleted(this, new RemoveSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MakePrimaryVM(ManagedObjectReference _this, ManagedObjectReference vm) {
            // The argument order is the managed object first, then the vm. Swapping them sends
            // each value under the other element name.
            this.Invoke("MakePrimaryVM", new object[] {
                        _this,
                        vm});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMakePrimaryVM(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MakePrimaryVM", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMakePrimaryVM(System.IAsyncResult asyncResult) {
            // EndInvoke is where any fault for the primary switch is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MakePrimaryVMAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.MakePrimaryVMAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void MakePrimaryVMAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is created once per instance and reused.
            if ((this.MakePrimaryVMOperationCompleted == null)) {
                this.MakePrimaryVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakePrimaryVMOperationCompleted);
            }
            this.InvokeAsync("MakePrimaryVM", new object[] {
                        _this,
                        vm}, this.MakePrimaryVMOperationCompleted, userState);
        }
        
        private void OnMakePrimaryVMOperationCompleted(object arg) {
            // Without a subscriber, any error is discarded.
            if ((this.MakePrimaryVMCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.MakePrimaryVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ManagedObjectReference MakePrimaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // This returns a task reference. Completion of the switch must be checked through that
            // task.
            object[] results = this.Invoke("MakePrimaryVM_Task", new object[] {
                        _this,
                        vm});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMakePrimaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MakePrimaryVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMakePrimaryVM_Task(System.IAsyncResult asyncResult) {
            // The cast takes the task reference from index 0 of the results.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MakePrimaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.MakePrimaryVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void MakePrimaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is cached like the other operations' callbacks.
            if ((this.MakePrimaryVM_TaskOperationCompleted == null)) {
                this.MakePrimaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakePrimaryVM_TaskOperationCompleted);
            }
            this.InvokeAsync("MakePrimaryVM_Task", new object[] {
                        _this,
                        vm}, this.MakePrimaryVM_TaskOperationCompleted, userState);
        }
        
        private void OnMakePrimaryVM_TaskOperationCompleted(object arg) {
            if ((this.MakePrimaryVM_TaskCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // Results are passed through so the task reference reaches the subscriber.
                this.MakePrimaryVM_TaskCompleted(this, new MakePrimaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TerminateFaultTolerantVM(ManagedObjectReference _this, ManagedObjectReference vm) {
            // This is a void operation, so failure shows up only as a thrown exception.
            this.Invoke("TerminateFaultTolerantVM", new object[] {
                        _this,
                        vm});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTerminateFaultTolerantVM(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TerminateFaultTolerantVM", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndTerminateFaultTolerantVM(System.IAsyncResult asyncResult) {
            // The End call must still be made so that a fault is observed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void TerminateFaultTolerantVMAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.TerminateFaultTolerantVMAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void TerminateFaultTolerantVMAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is created lazily and shared across calls.
            if ((this.TerminateFaultTolerantVMOperationCompleted == null)) {
                this.TerminateFaultTolerantVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateFaultTolerantVMOperationCompleted);
            }
            this.InvokeAsync("TerminateFaultTolerantVM", new object[] {
                        _this,
                        vm}, this.TerminateFaultTolerantVMOperationCompleted, userState);
        }
        
        private void OnTerminateFaultTolerantVMOperationCompleted(object arg) {
            // Errors are seen only by subscribers of TerminateFaultTolerantVMCompleted.
            if ((this.TerminateFaultTolerantVMCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.TerminateFaultTolerantVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ManagedObjectReference TerminateFaultTolerantVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // This returns a task reference. The termination runs on the server after this call
            // returns.
            object[] results = this.Invoke("TerminateFaultTolerantVM_Task", new object[] {
                        _this,
                        vm});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTerminateFaultTolerantVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TerminateFaultTolerantVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndTerminateFaultTolerantVM_Task(System.IAsyncResult asyncResult) {
            // The value at index 0 is the task reference, not the result of the termination.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void TerminateFaultTolerantVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.TerminateFaultTolerantVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void TerminateFaultTolerantVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is made once per instance.
            if ((this.TerminateFaultTolerantVM_TaskOperationCompleted == null)) {
                this.TerminateFaultTolerantVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateFaultTolerantVM_TaskOperationCompleted);
            }
            this.InvokeAsync("TerminateFaultTolerantVM_Task", new object[] {
                        _this,
                        vm}, this.TerminateFaultTolerantVM_TaskOperationCompleted, userState);
        }
        
        private void OnTerminateFaultTolerantVM_TaskOperationCompleted(object arg) {
            if ((this.TerminateFaultTolerantVM_TaskCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                // The task reference is carried in Results for the subscriber.
                this.TerminateFaultTolerantVM_TaskCompleted(this, new TerminateFaultTolerantVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableSecondaryVM(ManagedObjectReference _this, ManagedObjectReference vm) {
            // This is a void operation, and the vm element is sent after _this.
            this.Invoke("DisableSecondaryVM", new object[] {
                        _this,
                        vm});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableSecondaryVM(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableSecondaryVM", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableSecondaryVM(System.IAsyncResult asyncResult) {
            // EndInvoke is where a fault from disabling the secondary is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableSecondaryVMAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.DisableSecondaryVMAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void DisableSecondaryVMAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The delegate is created on first use and reused.
            if ((this.DisableSecondaryVMOperationCompleted == null)) {
                this.DisableSecondaryVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableSecondaryVMOperationCompleted);
            }
            this.InvokeAsync("DisableSecondaryVM", new object[] {
                        _this,
                        vm}, this.DisableSecondaryVMOperationCompleted, userState);
        }
        
        private void OnDisableSecondaryVMOperationCompleted(object arg) {
            // Without a subscriber, any error is dropped.
            if ((this.DisableSecondaryVMCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.DisableSecondaryVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElement("returnval")]
        public ManagedObjectReference DisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // This returns a task reference rather than waiting for the secondary to be disabled.
            object[] results = this.Invoke("DisableSecondaryVM_Task", new object[] {
                        _this,
                        vm});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableSecondaryVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDisableSecondaryVM_Task(System.IAsyncResult asyncResult) {
            // The reference at index 0 identifies the task, and the outcome must be read from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.DisableSecondaryVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // This field is created once per instance, like the other cached callbacks.
            if ((this.DisableSecondaryVM_TaskOperationCompleted == null)) {
                this.DisableSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableSecondaryVM_TaskOperationCompleted);
            }
            // The operation name carries the _Task suffix, so this starts the task-returning SOAP
            // operation.
            this.InvokeAsync("DisableSecondaryVM_Task", new object[] {
                        _this,
                        vm}, this.DisableSecondaryVM_TaskOperationCompleted, userState);
        }
    }
}
