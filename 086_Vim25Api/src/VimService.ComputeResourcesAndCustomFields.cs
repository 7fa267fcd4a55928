/*
 * Exposes thirteen remote SOAP operations as methods of a client proxy: adding and moving hosts,
 * refreshing recommendations, reading advanced runtime info, reconfiguring a compute resource, and
 * defining, renaming, removing and setting custom fields. Each operation packs its arguments into
 * an object array and hands it to the SoapHttpClientProtocol base, which serializes the request
 * using the attributes on the synchronous method of the same name. Every operation is offered in
 * three calling styles: a blocking call, a Begin/End pair for the IAsyncResult pattern, and two
 * Async overloads that report completion through an event. The Async overloads of an operation
 * share one lazily created SendOrPostCallback, whose handler converts the base class's
 * InvokeCompletedEventArgs into the arguments of that operation's event. Operations with a reply
 * return the first entry of the result array, cast to the declared type.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAPAction header is "urn:vim25/4.0". Because the style is wrapped literal, the five
        /// arguments travel as child elements of one request element named after the operation in
        /// the urn:vim25 namespace. The reply's returnval element is deserialized as the return
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddHost_Task(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license) {
            // Invoke finds this method's serialization metadata by the name string, so the string
            // must match the C# method name exactly. The array must also list the arguments in the
            // same order and number as the parameters: five here, with asConnected boxed as a
            // bool. Reordering them would pair values with the wrong elements.
            object[] results = this.Invoke("AddHost_Task", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license});
            // Invoke has already thrown any SOAP fault or transport error as an exception, so this
            // line is reached only after a successful reply. Index 0 holds the single output, the
            // returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the same five-argument request without blocking and returns an IAsyncResult that
        /// carries asyncState. The callback, if given, runs when the reply arrives. The caller must
        /// later pass that IAsyncResult to EndAddHost_Task to get the reference or the error.
        /// </summary>
        public System.IAsyncResult BeginAddHost_Task(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddHost_Task", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the request is still running, then rethrows any fault the request
        /// met. Errors from BeginAddHost_Task therefore surface here, not at the Begin call.
        /// </summary>
        public ManagedObjectReference EndAddHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so the UserState seen by AddHost_TaskCompleted handlers
        /// will be null.
        /// </summary>
        public void AddHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license) {
            this.AddHost_TaskAsync(_this, spec, asConnected, resourcePool, license, null);
        }
        
        /// <summary>
        /// Event-based form: the method returns at once and the outcome arrives later through the
        /// AddHost_TaskCompleted event.
        /// </summary>
        public void AddHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license, object userState) {
            // The completion callback is built on the first asynchronous call and reused by later
            // calls. It is a delegate bound to OnAddHost_TaskOperationCompleted on this instance.
            if ((this.AddHost_TaskOperationCompleted == null)) {
                this.AddHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddHost_TaskOperationCompleted);
            }
            // The base class posts the cached callback when the call ends, through the
            // synchronization context that is current at this call. The callback carries the
            // results, error, cancel flag and userState.
            this.InvokeAsync("AddHost_Task", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license}, this.AddHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Re-raises the base class's completion as the typed AddHost_TaskCompleted event. If no
        /// handler is attached, the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnAddHost_TaskOperationCompleted(object arg) {
            if ((this.AddHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed on so the typed event arguments can expose the
                // returned reference. Error, Cancelled and UserState follow in constructor order.
                this.AddHost_TaskCompleted(this, new AddHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on host makes each array item a repeated host element directly
        /// under the request, with no wrapper element around the list. An empty array therefore
        /// sends no host elements, only _this.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveInto(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Void operation: Invoke's result array is ignored. Success is signalled only by
            // Invoke returning without throwing.
            this.Invoke("MoveInto", new object[] {
                        _this,
                        host});
        }
        
        /// <summary>
        /// Starts MoveInto without blocking. The same two arguments must be given in the same order
        /// as the synchronous call, and the result must later be passed to EndMoveInto.
        /// </summary>
        public System.IAsyncResult BeginMoveInto(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveInto", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// There is no value to return. The call still matters, because it finishes the request and
        /// rethrows any fault it met.
        /// </summary>
        public void EndMoveInto(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState to the full overload.
        /// </summary>
        public void MoveIntoAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            this.MoveIntoAsync(_this, host, null);
        }
        
        /// <summary>
        /// Returns at once. The outcome is reported through MoveIntoCompleted, not through a return
        /// value.
        /// </summary>
        public void MoveIntoAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // The callback delegate is created once per proxy instance, on the first MoveIntoAsync
            // call, and shared by later calls.
            if ((this.MoveIntoOperationCompleted == null)) {
                this.MoveIntoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveIntoOperationCompleted);
            }
            this.InvokeAsync("MoveInto", new object[] {
                        _this,
                        host}, this.MoveIntoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MoveIntoCompleted only when a handler is attached. Otherwise errors from the
        /// asynchronous call are not reported anywhere.
        /// </summary>
        private void OnMoveIntoOperationCompleted(object arg) {
            if ((this.MoveIntoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no output, so the plain AsyncCompletedEventArgs is used and
                // invokeArgs.Results is not passed on.
                this.MoveIntoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request shape as MoveInto, with host items as repeated host elements. Here,
        /// however, the reply carries a returnval reference that is returned to the caller rather
        /// than discarded.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveInto_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // The name string selects the MoveInto_Task metadata, not the MoveInto metadata. The
            // two operations differ only in name and in whether a reply value is read.
            object[] results = this.Invoke("MoveInto_Task", new object[] {
                        _this,
                        host});
            // Single output at index 0. A fault would already have been thrown by Invoke.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of MoveInto_Task. The reference is obtained later from
        /// EndMoveInto_Task with the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginMoveInto_Task(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveInto_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, rethrows any error, then returns the returnval reference from the first
        /// result slot.
        /// </summary>
        public ManagedObjectReference EndMoveInto_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void MoveInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            // Forwards with a null userState.
            this.MoveInto_TaskAsync(_this, host, null);
        }
        
        public void MoveInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // The callback is created on the first asynchronous call and reused afterwards.
            if ((this.MoveInto_TaskOperationCompleted == null)) {
                this.MoveInto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveInto_TaskOperationCompleted);
            }
            // Completion is posted back through the synchronization context captured at this call.
            this.InvokeAsync("MoveInto_Task", new object[] {
                        _this,
                        host}, this.MoveInto_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base completion into MoveInto_TaskCompleted. Nothing happens when no
        /// handler is attached.
        /// </summary>
        private void OnMoveInto_TaskOperationCompleted(object arg) {
            if ((this.MoveInto_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed so the typed arguments can expose the returned reference. Void
                // siblings such as MoveInto pass no results.
                this.MoveInto_TaskCompleted(this, new MoveInto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike MoveInto, this sends one host reference, not an array, followed by a resourcePool
        /// reference: three elements in all, counting _this.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveHostInto(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
            // Argument order _this, host, resourcePool must match the parameter order, because
            // Invoke maps array positions to the method's parameters.
            this.Invoke("MoveHostInto", new object[] {
                        _this,
                        host,
                        resourcePool});
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndMoveHostInto to finish the call and observe any
        /// fault.
        /// </summary>
        public System.IAsyncResult BeginMoveHostInto(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveHostInto", new object[] {
                        _this,
                        host,
                        resourcePool}, callback, asyncState);
        }
        
        /// <summary>
        /// Nothing is returned. The call only completes the request and rethrows errors.
        /// </summary>
        public void EndMoveHostInto(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void MoveHostIntoAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
            // Forwards with a null userState.
            this.MoveHostIntoAsync(_this, host, resourcePool, null);
        }
        
        public void MoveHostIntoAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, object userState) {
            // The callback is created lazily and shared by all later MoveHostIntoAsync calls on
            // this instance.
            if ((this.MoveHostIntoOperationCompleted == null)) {
                this.MoveHostIntoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveHostIntoOperationCompleted);
            }
            // Returns immediately. The outcome is delivered to MoveHostIntoCompleted.
            this.InvokeAsync("MoveHostInto", new object[] {
                        _this,
                        host,
                        resourcePool}, this.MoveHostIntoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscribed handler, the completion and any error are ignored.
        /// </summary>
        private void OnMoveHostIntoOperationCompleted(object arg) {
            if ((this.MoveHostIntoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only the error, cancel flag and user state reach the handler.
                this.MoveHostIntoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same three arguments as MoveHostInto, but the reply's returnval reference is
        /// deserialized and returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveHostInto_Task(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
            // The array order _this, host, resourcePool mirrors the parameters of this method.
            object[] results = this.Invoke("MoveHostInto_Task", new object[] {
                        _this,
                        host,
                        resourcePool});
            // Returns the single output. Faults have already been thrown by Invoke.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The reference comes from EndMoveHostInto_Task.
        /// </summary>
        public System.IAsyncResult BeginMoveHostInto_Task(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveHostInto_Task", new object[] {
                        _this,
                        host,
                        resourcePool}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion, rethrows errors, and casts the first result to
        /// ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference EndMoveHostInto_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void MoveHostInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
            // Forwards with a null userState.
            this.MoveHostInto_TaskAsync(_this, host, resourcePool, null);
        }
        
        public void MoveHostInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, object userState) {
            // The callback delegate is built once and reused.
            if ((this.MoveHostInto_TaskOperationCompleted == null)) {
                this.MoveHostInto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveHostInto_TaskOperationCompleted);
            }
            // Completion is posted to the context captured at this call, then handled by
            // OnMoveHostInto_TaskOperationCompleted.
            this.InvokeAsync("MoveHostInto_Task", new object[] {
                        _this,
                        host,
                        resourcePool}, this.MoveHostInto_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Re-raises as MoveHostInto_TaskCompleted only when a handler exists.
        /// </summary>
        private void OnMoveHostInto_TaskOperationCompleted(object arg) {
            if ((this.MoveHostInto_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands on the Results array so the typed arguments can surface the returned
                // reference.
                this.MoveHostInto_TaskCompleted(this, new MoveHostInto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference, so the request body holds a single _this element and no
        /// reply value is read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshRecommendation(ManagedObjectReference _this) {
            // The one-element array still has to match the single parameter of this method.
            this.Invoke("RefreshRecommendation", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Non-blocking start. EndRefreshRecommendation must be called to observe failures.
        /// </summary>
        public System.IAsyncResult BeginRefreshRecommendation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshRecommendation", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and rethrows any fault. There is no result.
        /// </summary>
        public void EndRefreshRecommendation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshRecommendationAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RefreshRecommendationAsync(_this, null);
        }
        
        public void RefreshRecommendationAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the shared completion callback.
            if ((this.RefreshRecommendationOperationCompleted == null)) {
                this.RefreshRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshRecommendationOperationCompleted);
            }
            // Returns at once. RefreshRecommendationCompleted reports the outcome.
            this.InvokeAsync("RefreshRecommendation", new object[] {
                        _this}, this.RefreshRecommendationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the completion when no handler is attached.
        /// </summary>
        private void OnRefreshRecommendationOperationCompleted(object arg) {
            if ((this.RefreshRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so the plain AsyncCompletedEventArgs carries no results.
                this.RefreshRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only operation in this group whose reply is neither a reference nor a custom field
        /// definition: returnval is deserialized into ClusterDasAdvancedRuntimeInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterDasAdvancedRuntimeInfo RetrieveDasAdvancedRuntimeInfo(ManagedObjectReference _this) {
            // Only _this is sent. Any input beyond the target reference is not part of this
            // request.
            object[] results = this.Invoke("RetrieveDasAdvancedRuntimeInfo", new object[] {
                        _this});
            // The cast succeeds only if the deserialized object is a ClusterDasAdvancedRuntimeInfo
            // or null.
            return ((ClusterDasAdvancedRuntimeInfo)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The runtime info is read later with
        /// EndRetrieveDasAdvancedRuntimeInfo.
        /// </summary>
        public System.IAsyncResult BeginRetrieveDasAdvancedRuntimeInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveDasAdvancedRuntimeInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, rethrows errors, then casts the first result slot to
        /// ClusterDasAdvancedRuntimeInfo.
        /// </summary>
        public ClusterDasAdvancedRuntimeInfo EndRetrieveDasAdvancedRuntimeInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterDasAdvancedRuntimeInfo)(results[0]));
        }
        
        public void RetrieveDasAdvancedRuntimeInfoAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RetrieveDasAdvancedRuntimeInfoAsync(_this, null);
        }
        
        public void RetrieveDasAdvancedRuntimeInfoAsync(ManagedObjectReference _this, object userState) {
            // Creates the shared callback on first use.
            if ((this.RetrieveDasAdvancedRuntimeInfoOperationCompleted == null)) {
                this.RetrieveDasAdvancedRuntimeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDasAdvancedRuntimeInfoOperationCompleted);
            }
            // The reply is delivered later through RetrieveDasAdvancedRuntimeInfoCompleted.
            this.InvokeAsync("RetrieveDasAdvancedRuntimeInfo", new object[] {
                        _this}, this.RetrieveDasAdvancedRuntimeInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the typed event only when a handler is attached.
        /// </summary>
        private void OnRetrieveDasAdvancedRuntimeInfoOperationCompleted(object arg) {
            if ((this.RetrieveDasAdvancedRuntimeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results so the typed arguments can expose the deserialized runtime info.
                this.RetrieveDasAdvancedRuntimeInfoCompleted(this, new RetrieveDasAdvancedRuntimeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The modify flag is sent as a boolean element after the spec. The proxy passes it through
        /// unchanged and gives it no meaning of its own.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureComputeResource(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            // Order _this, spec, modify must match the parameters. The bool is boxed into the
            // object array.
            this.Invoke("ReconfigureComputeResource", new object[] {
                        _this,
                        spec,
                        modify});
        }
        
        /// <summary>
        /// Non-blocking start. EndReconfigureComputeResource must be called to see any fault.
        /// </summary>
        public System.IAsyncResult BeginReconfigureComputeResource(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureComputeResource", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the request and rethrows errors. There is nothing to return.
        /// </summary>
        public void EndReconfigureComputeResource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReconfigureComputeResourceAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            // Forwards with a null userState.
            this.ReconfigureComputeResourceAsync(_this, spec, modify, null);
        }
        
        public void ReconfigureComputeResourceAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, object userState) {
            // The callback is built once per instance and reused.
            if ((this.ReconfigureComputeResourceOperationCompleted == null)) {
                this.ReconfigureComputeResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureComputeResourceOperationCompleted);
            }
            // Returns immediately. ReconfigureComputeResourceCompleted reports the outcome.
            this.InvokeAsync("ReconfigureComputeResource", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureComputeResourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// The completion is ignored when no handler is subscribed.
        /// </summary>
        private void OnReconfigureComputeResourceOperationCompleted(object arg) {
            if ((this.ReconfigureComputeResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so no results are forwarded.
                this.ReconfigureComputeResourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same spec and modify arguments as ReconfigureComputeResource. The reply's returnval
        /// reference is returned instead of being ignored.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            // The name string selects this method's metadata, so the reply is read as a reference.
            object[] results = this.Invoke("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify});
            // Single output at index 0, returned after a successful Invoke.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The reference comes from EndReconfigureComputeResource_Task.
        /// </summary>
        public System.IAsyncResult BeginReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, rethrows any fault, and casts the first result to ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference EndReconfigureComputeResource_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ReconfigureComputeResource_TaskAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
            // Forwards with a null userState.
            this.ReconfigureComputeResource_TaskAsync(_this, spec, modify, null);
        }
        
        public void ReconfigureComputeResource_TaskAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, object userState) {
            // Lazily creates the shared callback.
            if ((this.ReconfigureComputeResource_TaskOperationCompleted == null)) {
                this.ReconfigureComputeResource_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureComputeResource_TaskOperationCompleted);
            }
            // Returns at once. Completion flows to
            // OnReconfigureComputeResource_TaskOperationCompleted.
            this.InvokeAsync("ReconfigureComputeResource_Task", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureComputeResource_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Re-raises as the typed event only when a handler exists.
        /// </summary>
        private void OnReconfigureComputeResource_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureComputeResource_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed over so the typed arguments can expose the returned reference.
                this.ReconfigureComputeResource_TaskCompleted(this, new ReconfigureComputeResource_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a name, a type string and two PrivilegePolicyDef objects in that order. The
        /// reply's returnval is deserialized as the resulting CustomFieldDef.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomFieldDef AddCustomFieldDef(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) {
            // The two policy arguments share one type, so swapping them would still compile but
            // would send each policy under the other's element.
            object[] results = this.Invoke("AddCustomFieldDef", new object[] {
                        _this,
                        name,
                        moType,
                        fieldDefPolicy,
                        fieldPolicy});
            // Returns the definition from the first result slot after a successful call.
            return ((CustomFieldDef)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start. The definition is obtained from EndAddCustomFieldDef.
        /// </summary>
        public System.IAsyncResult BeginAddCustomFieldDef(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCustomFieldDef", new object[] {
                        _this,
                        name,
                        moType,
                        fieldDefPolicy,
                        fieldPolicy}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, rethrows errors, and casts the first result to CustomFieldDef.
        /// </summary>
        public CustomFieldDef EndAddCustomFieldDef(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomFieldDef)(results[0]));
        }
        
        public void AddCustomFieldDefAsync(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) {
            // Forwards with a null userState.
            this.AddCustomFieldDefAsync(_this, name, moType, fieldDefPolicy, fieldPolicy, null);
        }
        
        public void AddCustomFieldDefAsync(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy, object userState) {
            // The completion callback is created on first use and then shared.
            if ((this.AddCustomFieldDefOperationCompleted == null)) {
                this.AddCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCustomFieldDefOperationCompleted);
            }
            // Returns immediately. The new definition arrives through AddCustomFieldDefCompleted.
            this.InvokeAsync("AddCustomFieldDef", new object[] {
                        _this,
                        name,
                        moType,
                        fieldDefPolicy,
                        fieldPolicy}, this.AddCustomFieldDefOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the completion when no handler is attached, including any returned definition or
        /// error.
        /// </summary>
        private void OnAddCustomFieldDefOperationCompleted(object arg) {
            if ((this.AddCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results so the typed arguments can expose the returned CustomFieldDef.
                this.AddCustomFieldDefCompleted(this, new AddCustomFieldDefCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The int key is boxed into the argument array and serialized as an integer element. The
        /// proxy does no range check, so zero or negative keys reach the server unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveCustomFieldDef(ManagedObjectReference _this, int key) {
            // Void call: success is indicated only by the absence of an exception.
            this.Invoke("RemoveCustomFieldDef", new object[] {
                        _this,
                        key});
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndRemoveCustomFieldDef to surface faults.
        /// </summary>
        public System.IAsyncResult BeginRemoveCustomFieldDef(ManagedObjectReference _this, int key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveCustomFieldDef", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and rethrows errors. There is no result.
        /// </summary>
        public void EndRemoveCustomFieldDef(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveCustomFieldDefAsync(ManagedObjectReference _this, int key) {
            // Forwards with a null userState.
            this.RemoveCustomFieldDefAsync(_this, key, null);
        }
        
        public void RemoveCustomFieldDefAsync(ManagedObjectReference _this, int key, object userState) {
            // The callback is built once and reused by later calls.
            if ((this.RemoveCustomFieldDefOperationCompleted == null)) {
                this.RemoveCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveCustomFieldDefOperationCompleted);
            }
            // Returns at once. RemoveCustomFieldDefCompleted reports the outcome.
            this.InvokeAsync("RemoveCustomFieldDef", new object[] {
                        _this,
                        key}, this.RemoveCustomFieldDefOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a handler, the completion and any error are lost.
        /// </summary>
        private void OnRemoveCustomFieldDefOperationCompleted(object arg) {
            if ((this.RemoveCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only the error, cancel flag and user state are passed on.
                this.RemoveCustomFieldDefCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the int key followed by the new name string. Neither value is validated here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameCustomFieldDef(ManagedObjectReference _this, int key, string name) {
            // The array order _this, key, name must follow the parameter order.
            this.Invoke("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name});
        }
        
        /// <summary>
        /// Non-blocking start. EndRenameCustomFieldDef surfaces any fault.
        /// </summary>
        public System.IAsyncResult BeginRenameCustomFieldDef(ManagedObjectReference _this, int key, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the request. Nothing is returned.
        /// </summary>
        public void EndRenameCustomFieldDef(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RenameCustomFieldDefAsync(ManagedObjectReference _this, int key, string name) {
            // Forwards with a null userState.
            this.RenameCustomFieldDefAsync(_this, key, name, null);
        }
        
        public void RenameCustomFieldDefAsync(ManagedObjectReference _this, int key, string name, object userState) {
            // Lazily creates the shared callback.
            if ((this.RenameCustomFieldDefOperationCompleted == null)) {
                this.RenameCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCustomFieldDefOperationCompleted);
            }
            // Returns immediately. The outcome goes to RenameCustomFieldDefCompleted.
            this.InvokeAsync("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name}, this.RenameCustomFieldDefOperationCompleted, userState);
        }
        
        /// <summary>
        /// Ignores the completion when no handler is subscribed.
        /// </summary>
        private void OnRenameCustomFieldDefOperationCompleted(object arg) {
            if ((this.RenameCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation with no results forwarded.
                this.RenameCustomFieldDefCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes both the target reference _this and a separate entity reference, plus the int key
        /// and the string value: four arguments that must stay in this order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) {
            // entity and _this share one type, so mixing them up compiles but sends each under the
            // other's element.
            this.Invoke("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value});
        }
        
        /// <summary>
        /// Non-blocking start. EndSetField must be called to observe failures.
        /// </summary>
        public System.IAsyncResult BeginSetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the request and rethrows errors. There is no result.
        /// </summary>
        public void EndSetField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetFieldAsync(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) {
            // Forwards with a null userState.
            this.SetFieldAsync(_this, entity, key, value, null);
        }
        
        public void SetFieldAsync(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value, object userState) {
            // The callback is created on the first SetFieldAsync call and then reused.
            if ((this.SetFieldOperationCompleted == null)) {
                this.SetFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFieldOperationCompleted);
            }
            // Returns at once. Completion is posted through the captured synchronization context.
            this.InvokeAsync("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value}, this.SetFieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetFieldCompleted only when a handler is attached.
        /// </summary>
        private void OnSetFieldOperationCompleted(object arg) {
            if ((this.SetFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so the plain AsyncCompletedEventArgs carries no results.
                this.SetFieldCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
