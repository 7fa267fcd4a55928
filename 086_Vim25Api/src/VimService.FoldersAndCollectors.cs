/*
 * Client-side proxy calls to a SOAP service in the urn:vim25 namespace for folder, host,
 * datacenter and collector operations, built on SoapHttpClientProtocol. Each operation comes in up
 * to three styles: a blocking call through Invoke, a Begin/End pair around an IAsyncResult, and an
 * event-based XxxAsync call whose reply passes through a private OnXxxOperationCompleted method
 * into a public XxxCompleted event. In every style the arguments travel as an object array in
 * parameter order, and a returned value is element zero of the results array, cast to the declared
 * type. Each event-based operation lazily creates one SendOrPostCallback field and reuses it, and
 * each Begin call needs a matching End call.
 */
namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateClusterEx(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec, System.AsyncCallback callback, object asyncState) {
            // The string must match the name of a method on this class that carries the SOAP
            // method attribute, because the base class looks up the serialization details by that
            // name. The three arguments are serialized in that method's parameter order, so
            // reordering this array would send values under the wrong element names.
            return this.BeginInvoke("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateClusterEx(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply arrives if the call has not finished yet, and
            // rethrows any SOAP fault or transport error from the call; it must be given the
            // IAsyncResult that BeginCreateClusterEx returned.
            object[] results = this.EndInvoke(asyncResult);
            // Only element zero is read. The cast is a plain reference conversion, so a null
            // result passes through as null instead of throwing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateClusterExAsync(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec) {
            // Forwards with a null user state, so completions of calls started through this
            // overload cannot be told apart by UserState in the event args.
            this.CreateClusterExAsync(_this, name, spec, null);
        }
        
        /// <remarks/>
        public void CreateClusterExAsync(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec, object userState) {
            // The callback delegate is built only while the field is still null; after that the
            // same instance serves every later CreateClusterExAsync call on this proxy.
            if ((this.CreateClusterExOperationCompleted == null)) {
                // The delegate wraps the private completion handler below, which the base class
                // runs through the synchronization context captured when the call started, so
                // handlers in a UI app run on the UI thread.
                this.CreateClusterExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateClusterExOperationCompleted);
            }
            // InvokeAsync returns at once; the result, error or cancellation reaches the caller
            // only through the callback. userState comes back unchanged in the event args and is
            // also the value CancelAsync takes to cancel this particular call.
            this.InvokeAsync("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec}, this.CreateClusterExOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the object the base class posts on completion: an InvokeCompletedEventArgs
        /// holding the results array, any exception, the cancelled flag and the user state.
        /// </summary>
        private void OnCreateClusterExOperationCompleted(object arg) {
            // An event with no subscribers is null, so this test avoids a NullReferenceException;
            // with no handler attached the outcome, including any error, is simply dropped.
            if ((this.CreateClusterExCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs through the untyped parameter,
                // so this cast recovers the results and status fields.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender is this proxy, so one handler shared by several proxy instances can
                // still tell which one finished; the operation-specific args type carries the raw
                // results array.
                this.CreateClusterExCompleted(this, new CreateClusterExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddStandaloneHost(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            // Blocks the calling thread for the whole round trip. For example,
            // AddStandaloneHost(folder, spec, null, true, null) sends the array {folder, spec,
            // null, true, null}: each null still fills its slot so later values keep their
            // positions, and the bool is boxed. A SOAP fault from the server is thrown here as a
            // SoapException.
            object[] results = this.Invoke("AddStandaloneHost", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license});
            // The response element named returnval, set by the return attribute above, is what the
            // base class deserializes into element zero.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddStandaloneHost(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking; callback runs once the reply is in, and
            // asyncState is exposed as IAsyncResult.AsyncState so the callback can recover its
            // context.
            return this.BeginInvoke("AddStandaloneHost", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAddStandaloneHost(System.IAsyncResult asyncResult) {
            // Call this once for each BeginAddStandaloneHost call, from the callback or any other
            // thread; it is the only point where a fault from the asynchronous request is thrown.
            object[] results = this.EndInvoke(asyncResult);
            // Same single-element unpacking as the blocking call, so both paths yield the same
            // reference for the same reply.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AddStandaloneHostAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            // Passes a null user state; use the other overload when several calls may be in flight
            // at once and the handler must match each completion to its request.
            this.AddStandaloneHostAsync(_this, spec, compResSpec, addConnected, license, null);
        }
        
        /// <remarks/>
        public void AddStandaloneHostAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, object userState) {
            // The field is set on the first event-based call and never reset here, so every later
            // call reuses this one delegate.
            if ((this.AddStandaloneHostOperationCompleted == null)) {
                this.AddStandaloneHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddStandaloneHostOperationCompleted);
            }
            // The operation name selects the same method metadata as the blocking
            // AddStandaloneHost, so both paths send the same SOAPAction and element layout for the
            // five arguments.
            this.InvokeAsync("AddStandaloneHost", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, this.AddStandaloneHostOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class's generic completion to the AddStandaloneHostCompleted event.
        /// </summary>
        private void OnAddStandaloneHostOperationCompleted(object arg) {
            // Skipped when no handler is attached, which also means a failed call goes unnoticed
            // in that case.
            if ((this.AddStandaloneHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through in that order; the
                // returned reference is still at element zero of Results.
                this.AddStandaloneHostCompleted(this, new AddStandaloneHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddStandaloneHost_Task(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            // Takes the same five arguments as AddStandaloneHost but uses a different operation
            // name, so the server receives a different request element; the string must equal this
            // method's own name for the base class lookup to succeed.
            object[] results = this.Invoke("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license});
            // Returns whatever reference the returnval element holds; this proxy makes no further
            // call on it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddStandaloneHost_Task(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, System.AsyncCallback callback, object asyncState) {
            // The name here must stay identical to the one in the blocking AddStandaloneHost_Task,
            // since both resolve to the same method metadata.
            return this.BeginInvoke("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAddStandaloneHost_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the request started by BeginAddStandaloneHost_Task; pass
            // exactly the IAsyncResult that call returned.
            object[] results = this.EndInvoke(asyncResult);
            // Element zero again holds the reference deserialized from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AddStandaloneHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            // Null user state; the completed event still fires, only without a way to match it to
            // a specific call.
            this.AddStandaloneHost_TaskAsync(_this, spec, compResSpec, addConnected, license, null);
        }
        
        /// <remarks/>
        public void AddStandaloneHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, object userState) {
            // Built once and reused, separate from the AddStandaloneHost field, so each operation
            // keeps its own completion route.
            if ((this.AddStandaloneHost_TaskOperationCompleted == null)) {
                this.AddStandaloneHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddStandaloneHost_TaskOperationCompleted);
            }
            // Returns immediately; completion arrives only through
            // AddStandaloneHost_TaskCompleted.
            this.InvokeAsync("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, this.AddStandaloneHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion into the typed AddStandaloneHost_TaskCompleted event.
        /// </summary>
        private void OnAddStandaloneHost_TaskOperationCompleted(object arg) {
            if ((this.AddStandaloneHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args object receives the raw results array, with the reference at
                // element zero.
                this.AddStandaloneHost_TaskCompleted(this, new AddStandaloneHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDatacenter(ManagedObjectReference _this, string name) {
            // Two-argument request: _this is the reference the operation acts on and name goes out
            // as a string element; a null name still keeps its slot in the array.
            object[] results = this.Invoke("CreateDatacenter", new object[] {
                        _this,
                        name});
            // The returned reference comes from the returnval element named by the return
            // attribute.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDatacenter(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of CreateDatacenter; pair it with EndCreateDatacenter to obtain
            // the reference.
            return this.BeginInvoke("CreateDatacenter", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateDatacenter(System.IAsyncResult asyncResult) {
            // Waits if needed and rethrows any fault from the server before the result is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDatacenterAsync(ManagedObjectReference _this, string name) {
            // Forwards with null user state.
            this.CreateDatacenterAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void CreateDatacenterAsync(ManagedObjectReference _this, string name, object userState) {
            // Lazily creates the completion delegate, reused by later CreateDatacenterAsync calls.
            if ((this.CreateDatacenterOperationCompleted == null)) {
                this.CreateDatacenterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDatacenterOperationCompleted);
            }
            // Same argument order as the blocking call, so both paths produce the same request.
            this.InvokeAsync("CreateDatacenter", new object[] {
                        _this,
                        name}, this.CreateDatacenterOperationCompleted, userState);
        }
        
        private void OnCreateDatacenterOperationCompleted(object arg) {
            // Nothing is raised when no handler is subscribed.
            if ((this.CreateDatacenterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results array through so the handler can read the new reference at
                // element zero.
                this.CreateDatacenterCompleted(this, new CreateDatacenterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterAndDestroy(ManagedObjectReference _this) {
            // No return value: the results array from Invoke is discarded, but the call still
            // blocks and a fault is still thrown, which is the only sign of failure.
            this.Invoke("UnregisterAndDestroy", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterAndDestroy(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Only the target reference is sent.
            return this.BeginInvoke("UnregisterAndDestroy", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnregisterAndDestroy(System.IAsyncResult asyncResult) {
            // Even with no value to return, End must be called: it waits for the reply and
            // rethrows a fault that would otherwise go unseen.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnregisterAndDestroyAsync(ManagedObjectReference _this) {
            // Forwards with null user state.
            this.UnregisterAndDestroyAsync(_this, null);
        }
        
        /// <remarks/>
        public void UnregisterAndDestroyAsync(ManagedObjectReference _this, object userState) {
            // Created on first use and reused afterwards.
            if ((this.UnregisterAndDestroyOperationCompleted == null)) {
                this.UnregisterAndDestroyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterAndDestroyOperationCompleted);
            }
            // The reply carries no value, so the completed event reports only error, cancellation
            // and user state.
            this.InvokeAsync("UnregisterAndDestroy", new object[] {
                        _this}, this.UnregisterAndDestroyOperationCompleted, userState);
        }
        
        private void OnUnregisterAndDestroyOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.UnregisterAndDestroyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs because there is no result to carry;
                // Results from the base class is ignored.
                this.UnregisterAndDestroyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnregisterAndDestroy_Task(ManagedObjectReference _this) {
            // Unlike UnregisterAndDestroy this operation returns a value, so the results array is
            // kept and element zero is read.
            object[] results = this.Invoke("UnregisterAndDestroy_Task", new object[] {
                        _this});
            // Cast of the returnval element to a reference; null passes through unchanged.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterAndDestroy_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half of the pair; the result is only available from
            // EndUnregisterAndDestroy_Task.
            return this.BeginInvoke("UnregisterAndDestroy_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnregisterAndDestroy_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault, then exposes the results array.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnregisterAndDestroy_TaskAsync(ManagedObjectReference _this) {
            // Forwards with null user state.
            this.UnregisterAndDestroy_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void UnregisterAndDestroy_TaskAsync(ManagedObjectReference _this, object userState) {
            // Separate delegate field from the void UnregisterAndDestroy, so the two completion
            // paths never mix.
            if ((this.UnregisterAndDestroy_TaskOperationCompleted == null)) {
                this.UnregisterAndDestroy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterAndDestroy_TaskOperationCompleted);
            }
            // Completion is reported through UnregisterAndDestroy_TaskCompleted only.
            this.InvokeAsync("UnregisterAndDestroy_Task", new object[] {
                        _this}, this.UnregisterAndDestroy_TaskOperationCompleted, userState);
        }
        
        private void OnUnregisterAndDestroy_TaskOperationCompleted(object arg) {
            if ((this.UnregisterAndDestroy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A typed args object is used here, unlike the void variant, because there is a
                // returned reference to hand over.
                this.UnregisterAndDestroy_TaskCompleted(this, new UnregisterAndDestroy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FolderCreateDVS(ManagedObjectReference _this, DVSCreateSpec spec) {
            // The spec object is serialized as the second element of the request; a null spec
            // still occupies its slot.
            object[] results = this.Invoke("FolderCreateDVS", new object[] {
                        _this,
                        spec});
            // The reply's returnval element becomes the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFolderCreateDVS(ManagedObjectReference _this, DVSCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            // Same two-element array as the blocking call.
            return this.BeginInvoke("FolderCreateDVS", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFolderCreateDVS(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows a fault before the result is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FolderCreateDVSAsync(ManagedObjectReference _this, DVSCreateSpec spec) {
            // Forwards with null user state.
            this.FolderCreateDVSAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void FolderCreateDVSAsync(ManagedObjectReference _this, DVSCreateSpec spec, object userState) {
            // Built once per proxy instance and reused.
            if ((this.FolderCreateDVSOperationCompleted == null)) {
                this.FolderCreateDVSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFolderCreateDVSOperationCompleted);
            }
            // Returns at once; the result arrives through FolderCreateDVSCompleted.
            this.InvokeAsync("FolderCreateDVS", new object[] {
                        _this,
                        spec}, this.FolderCreateDVSOperationCompleted, userState);
        }
        
        private void OnFolderCreateDVSOperationCompleted(object arg) {
            // No handler means the result and any error are discarded.
            if ((this.FolderCreateDVSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is handed to the typed args so the reference can be read at
                // element zero.
                this.FolderCreateDVSCompleted(this, new FolderCreateDVSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetCollectorPageSize(ManagedObjectReference _this, int maxCount) {
            // The int is boxed into the object array, for example maxCount 50 gives {_this, 50};
            // there is no return value, so only a thrown fault signals failure.
            this.Invoke("SetCollectorPageSize", new object[] {
                        _this,
                        maxCount});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetCollectorPageSize(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Sends the same two values without blocking.
            return this.BeginInvoke("SetCollectorPageSize", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetCollectorPageSize(System.IAsyncResult asyncResult) {
            // Still required for a void operation: it waits for completion and rethrows a fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetCollectorPageSizeAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with null user state.
            this.SetCollectorPageSizeAsync(_this, maxCount, null);
        }
        
        /// <remarks/>
        public void SetCollectorPageSizeAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // Lazily created completion delegate, reused later.
            if ((this.SetCollectorPageSizeOperationCompleted == null)) {
                this.SetCollectorPageSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetCollectorPageSizeOperationCompleted);
            }
            // The event args for this operation carry no result, only status and user state.
            this.InvokeAsync("SetCollectorPageSize", new object[] {
                        _this,
                        maxCount}, this.SetCollectorPageSizeOperationCompleted, userState);
        }
        
        private void OnSetCollectorPageSizeOperationCompleted(object arg) {
            if ((this.SetCollectorPageSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs because the operation returns nothing.
                this.SetCollectorPageSizeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RewindCollector(ManagedObjectReference _this) {
            // Sends only the target reference; success is the absence of an exception.
            this.Invoke("RewindCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRewindCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half; complete it with EndRewindCollector to see any fault.
            return this.BeginInvoke("RewindCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRewindCollector(System.IAsyncResult asyncResult) {
            // Waits and rethrows any fault from the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RewindCollectorAsync(ManagedObjectReference _this) {
            // Forwards with null user state.
            this.RewindCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void RewindCollectorAsync(ManagedObjectReference _this, object userState) {
            // Created on first call, reused afterwards.
            if ((this.RewindCollectorOperationCompleted == null)) {
                this.RewindCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRewindCollectorOperationCompleted);
            }
            // Completion goes to RewindCollectorCompleted through the delegate above.
            this.InvokeAsync("RewindCollector", new object[] {
                        _this}, this.RewindCollectorOperationCompleted, userState);
        }
        
        private void OnRewindCollectorOperationCompleted(object arg) {
            if ((this.RewindCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to pass, so the generic args type is used.
                this.RewindCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetCollector(ManagedObjectReference _this) {
            // Same single-argument, no-result shape as RewindCollector but a different operation
            // name, so the name string is what tells the server which request is meant.
            this.Invoke("ResetCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half; complete it with EndResetCollector.
            return this.BeginInvoke("ResetCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetCollector(System.IAsyncResult asyncResult) {
            // Waits and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ResetCollectorAsync(ManagedObjectReference _this) {
            // Forwards with null user state.
            this.ResetCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void ResetCollectorAsync(ManagedObjectReference _this, object userState) {
            // Created on first call, reused afterwards.
            if ((this.ResetCollectorOperationCompleted == null)) {
                this.ResetCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetCollectorOperationCompleted);
            }
            // Completion goes to ResetCollectorCompleted.
            this.InvokeAsync("ResetCollector", new object[] {
                        _this}, this.ResetCollectorOperationCompleted, userState);
        }
        
        private void OnResetCollectorOperationCompleted(object arg) {
            if ((this.ResetCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Generic args, as there is no result.
                this.ResetCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyCollector(ManagedObjectReference _this) {
            // Blocking call with no return value; after it returns normally the server accepted
            // the request.
            this.Invoke("DestroyCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half; complete it with EndDestroyCollector.
            return this.BeginInvoke("DestroyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyCollector(System.IAsyncResult asyncResult) {
            // Waits and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyCollectorAsync(ManagedObjectReference _this) {
            // Forwards with null user state.
            this.DestroyCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyCollectorAsync(ManagedObjectReference _this, object userState) {
            // Created on first call, reused afterwards.
            if ((this.DestroyCollectorOperationCompleted == null)) {
                this.DestroyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyCollectorOperationCompleted);
            }
            // Completion goes to DestroyCollectorCompleted.
            this.InvokeAsync("DestroyCollector", new object[] {
                        _this}, this.DestroyCollectorOperationCompleted, userState);
        }
        
        private void OnDestroyCollectorOperationCompleted(object arg) {
            if ((this.DestroyCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Generic args, as there is no result.
                this.DestroyCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryHostConnectionInfo(ManagedObjectReference _this) {
            // The base class deserializes returnval using this method's declared return type, so
            // the reply is read as a HostConnectInfo rather than a reference.
            object[] results = this.Invoke("QueryHostConnectionInfo", new object[] {
                        _this});
            // Cast to HostConnectInfo; a null element yields null.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHostConnectionInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half; the HostConnectInfo is only available from EndQueryHostConnectionInfo.
            return this.BeginInvoke("QueryHostConnectionInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostConnectInfo EndQueryHostConnectionInfo(System.IAsyncResult asyncResult) {
            // Rethrows any fault before the result is read.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking call, so both paths return the same type.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryHostConnectionInfoAsync(ManagedObjectReference _this) {
            // Forwards with null user state.
            this.QueryHostConnectionInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryHostConnectionInfoAsync(ManagedObjectReference _this, object userState) {
            // Created on first call, reused afterwards.
            if ((this.QueryHostConnectionInfoOperationCompleted == null)) {
                this.QueryHostConnectionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostConnectionInfoOperationCompleted);
            }
            // The typed result arrives through QueryHostConnectionInfoCompleted.
            this.InvokeAsync("QueryHostConnectionInfo", new object[] {
                        _this}, this.QueryHostConnectionInfoOperationCompleted, userState);
        }
        
        private void OnQueryHostConnectionInfoOperationCompleted(object arg) {
            if ((this.QueryHostConnectionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is passed on so the handler can reach the HostConnectInfo at
                // element zero.
                this.QueryHostConnectionInfoCompleted(this, new QueryHostConnectionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSystemResources(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo) {
            // resourceInfo is serialized as the second element; the operation returns nothing, so
            // failure shows only as a thrown exception.
            this.Invoke("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateSystemResources(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo, System.AsyncCallback callback, object asyncState) {
            // Same two-element array without blocking.
            return this.BeginInvoke("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateSystemResources(System.IAsyncResult asyncResult) {
            // Waits and rethrows any fault; needed even though nothing is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateSystemResourcesAsync(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo) {
            // Forwards with null user state.
            this.UpdateSystemResourcesAsync(_this, resourceInfo, null);
        }
        
        /// <remarks/>
        public void UpdateSystemResourcesAsync(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo, object userState) {
            // Created on first call, reused afterwards.
            if ((this.UpdateSystemResourcesOperationCompleted == null)) {
                this.UpdateSystemResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemResourcesOperationCompleted);
            }
            // Completion goes to UpdateSystemResourcesCompleted.
            this.InvokeAsync("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo}, this.UpdateSystemResourcesOperationCompleted, userState);
        }
        
        private void OnUpdateSystemResourcesOperationCompleted(object arg) {
            if ((this.UpdateSystemResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Generic args, since there is no result.
                this.UpdateSystemResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconnectHost(ManagedObjectReference _this, HostConnectSpec cnxSpec) {
            // cnxSpec goes out as the second element; no result is returned, so a normal return
            // means the server reported no fault.
            this.Invoke("ReconnectHost", new object[] {
                        _this,
                        cnxSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconnectHost(ManagedObjectReference _this, HostConnectSpec cnxSpec, System.AsyncCallback callback, object asyncState) {
            // Same two-element array without blocking.
            return this.BeginInvoke("ReconnectHost", new object[] {
                        _this,
                        cnxSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconnectHost(System.IAsyncResult asyncResult) {
            // Waits and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconnectHostAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec) {
            // Forwards with null user state.
            this.ReconnectHostAsync(_this, cnxSpec, null);
        }
        
        /// <remarks/>
        public void ReconnectHostAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, object userState) {
            // Created on first call, reused afterwards.
            if ((this.ReconnectHostOperationCompleted == null)) {
                this.ReconnectHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconnectHostOperationCompleted);
            }
            // Completion goes to ReconnectHostCompleted.
            this.InvokeAsync("ReconnectHost", new object[] {
                        _this,
                        cnxSpec}, this.ReconnectHostOperationCompleted, userState);
        }
        
        private void OnReconnectHostOperationCompleted(object arg) {
            // Skipped when no handler is attached, so an error from the reconnect is then lost.
            if ((this.ReconnectHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Generic args, since there is no result.
                this.ReconnectHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
