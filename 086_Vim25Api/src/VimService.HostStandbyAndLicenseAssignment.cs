/*
 * Client-side SOAP calls for host standby power changes, memory-overhead queries, host
 * reconfiguration, flag and IPMI updates, CIM ticket acquisition and license assignment. Each call
 * is addressed to a server object named by the _this reference. An operation can appear in up to
 * three forms that send the same request: a blocking method that hands its arguments to Invoke
 * under the operation name, a Begin/End pair for the IAsyncResult pattern, and an ...Async method
 * that uses InvokeAsync and raises a ...Completed event. The Async forms create a
 * SendOrPostCallback per operation on first use and cache it in a class field. That callback
 * repackages the InvokeCompletedEventArgs for the event handler. Argument arrays must keep the
 * blocking method's parameter order, because serialization matches array slots to parameters by
 * position.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Event-based start of PowerDownHostToStandBy_Task. It returns at once and reports back
        /// through the PowerDownHostToStandBy_TaskCompleted event. userState comes back as the
        /// event's UserState, so a handler can match overlapping calls, and it is also the key that
        /// CancelAsync takes to cancel this particular call.
        /// </summary>
        public void PowerDownHostToStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, object userState) {
            // The completion delegate is built only on the first Async call of this operation. It
            // is then kept in the field, so later calls reuse the same instance instead of
            // allocating one per request.
            if ((this.PowerDownHostToStandBy_TaskOperationCompleted == null)) {
                this.PowerDownHostToStandBy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerDownHostToStandBy_TaskOperationCompleted);
            }
            // The four values are matched by position to the parameters of the
            // PowerDownHostToStandBy_Task operation metadata, so evacuatePoweredOffVmsSpecified
            // must stay in the fourth slot, right after the value it pairs with.
            this.InvokeAsync("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified}, this.PowerDownHostToStandBy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the SynchronizationContext that InvokeAsync captured when the call
        /// started, with the InvokeCompletedEventArgs passed as a plain object. When nobody has
        /// subscribed to the event, the outcome is dropped without notice, and that includes any
        /// Error.
        /// </summary>
        private void OnPowerDownHostToStandBy_TaskOperationCompleted(object arg) {
            if ((this.PowerDownHostToStandBy_TaskCompleted != null)) {
                // The cast holds because this delegate is only ever handed to InvokeAsync, and
                // InvokeAsync's completion argument is an InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged into the typed
                // event arguments, with this proxy as the sender.
                this.PowerDownHostToStandBy_TaskCompleted(this, new PowerDownHostToStandBy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking PowerUpHostFromStandBy call. The attribute sets the SOAPAction to urn:vim25/4.0
        /// and wraps the parameters in a literal element in the urn:vim25 namespace. Invoke finds
        /// this metadata through the method-name string, so the method name and the string must
        /// stay in step. A server fault surfaces as a SoapException thrown from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PowerUpHostFromStandBy(ManagedObjectReference _this, int timeoutSec) {
            // The object array that Invoke returns is discarded, because this operation declares
            // no return value.
            this.Invoke("PowerUpHostFromStandBy", new object[] {
                        _this,
                        timeoutSec});
        }
        
        /// <summary>
        /// Sends the same request without blocking. The IAsyncResult must later be passed to
        /// EndPowerUpHostFromStandBy, which is where any fault is rethrown. callback and asyncState
        /// go straight to BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginPowerUpHostFromStandBy(ManagedObjectReference _this, int timeoutSec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerUpHostFromStandBy", new object[] {
                        _this,
                        timeoutSec}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the request is still running and throws the call's exception if it
        /// failed. There is no result to return.
        /// </summary>
        public void EndPowerUpHostFromStandBy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState. The completed event therefore reports UserState as null, and
        /// several pending calls started through this overload cannot be told apart by their state.
        /// </summary>
        public void PowerUpHostFromStandByAsync(ManagedObjectReference _this, int timeoutSec) {
            this.PowerUpHostFromStandByAsync(_this, timeoutSec, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern as the other Async methods, bound to
        /// PowerUpHostFromStandByOperationCompleted.
        /// </summary>
        public void PowerUpHostFromStandByAsync(ManagedObjectReference _this, int timeoutSec, object userState) {
            if ((this.PowerUpHostFromStandByOperationCompleted == null)) {
                this.PowerUpHostFromStandByOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerUpHostFromStandByOperationCompleted);
            }
            this.InvokeAsync("PowerUpHostFromStandBy", new object[] {
                        _this,
                        timeoutSec}, this.PowerUpHostFromStandByOperationCompleted, userState);
        }
        
        /// <summary>
        /// A void operation has no result, so the base AsyncCompletedEventArgs is raised and
        /// invokeArgs.Results is not passed on.
        /// </summary>
        private void OnPowerUpHostFromStandByOperationCompleted(object arg) {
            if ((this.PowerUpHostFromStandByCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerUpHostFromStandByCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Variant of the power-up call that returns a value. The reply's returnval element is
        /// deserialized as a ManagedObjectReference, whereas PowerUpHostFromStandBy returns
        /// nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec) {
            // Invoke returns the response values as an object array, and element 0 holds the
            // return value.
            object[] results = this.Invoke("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec});
            // This is a direct cast. A response element of another type would throw
            // InvalidCastException here, while a null element passes through as null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// BeginInvoke finds the metadata of PowerUpHostFromStandBy_Task by name, so the request on
        /// the wire is the same as in the blocking form.
        /// </summary>
        public System.IAsyncResult BeginPowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke yields the same array shape as Invoke. Element 0 is cast to the reference
        /// type, just as in the blocking method. Call this once for each IAsyncResult.
        /// </summary>
        public ManagedObjectReference EndPowerUpHostFromStandBy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload. It forwards to the three-argument form below.
        /// </summary>
        public void PowerUpHostFromStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec) {
            this.PowerUpHostFromStandBy_TaskAsync(_this, timeoutSec, null);
        }
        
        /// <summary>
        /// Caches the completion delegate on first use, then queues the request under the _Task
        /// operation name with the caller's userState.
        /// </summary>
        public void PowerUpHostFromStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, object userState) {
            if ((this.PowerUpHostFromStandBy_TaskOperationCompleted == null)) {
                this.PowerUpHostFromStandBy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerUpHostFromStandBy_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec}, this.PowerUpHostFromStandBy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// The typed PowerUpHostFromStandBy_TaskCompletedEventArgs is built from Results, so the
        /// returned reference reaches the handler along with the status fields.
        /// </summary>
        private void OnPowerUpHostFromStandBy_TaskOperationCompleted(object arg) {
            if ((this.PowerUpHostFromStandBy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerUpHostFromStandBy_TaskCompleted(this, new PowerUpHostFromStandBy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking QueryMemoryOverhead call, which returns the long read from returnval.
        /// videoRamSizeSpecified is marked XmlIgnore, so it is never sent as an element of its own.
        /// Following the XmlSerializer Specified convention, it decides whether videoRamSize is
        /// written at all. For example, videoRamSize 16 with videoRamSizeSpecified false sends no
        /// videoRamSize element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMemoryOverhead(ManagedObjectReference _this, long memorySize, int videoRamSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool videoRamSizeSpecified, int numVcpus) {
            // Five values in declared parameter order. The flag must sit directly after
            // videoRamSize, because slots are mapped to parameters by position.
            object[] results = this.Invoke("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus});
            // Unboxes element 0, which must be a boxed long. The value is returned exactly as the
            // server computed it, with no unit conversion here.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// The Begin, End and Async forms declare videoRamSizeSpecified without XmlIgnore. They
        /// still send under the QueryMemoryOverhead name, so the blocking method's parameter
        /// metadata governs how the request is serialized.
        /// </summary>
        public System.IAsyncResult BeginQueryMemoryOverhead(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus}, callback, asyncState);
        }
        
        /// <summary>
        /// Same unboxing of element 0 as the blocking form. The IAsyncResult must come from
        /// BeginQueryMemoryOverhead on this proxy.
        /// </summary>
        public long EndQueryMemoryOverhead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, keeping the same five arguments in the same order.
        /// </summary>
        public void QueryMemoryOverheadAsync(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus) {
            this.QueryMemoryOverheadAsync(_this, memorySize, videoRamSize, videoRamSizeSpecified, numVcpus, null);
        }
        
        /// <summary>
        /// The first call creates and caches the completion delegate. Every call then queues the
        /// five-value request with the caller's userState.
        /// </summary>
        public void QueryMemoryOverheadAsync(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus, object userState) {
            if ((this.QueryMemoryOverheadOperationCompleted == null)) {
                this.QueryMemoryOverheadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMemoryOverheadOperationCompleted);
            }
            this.InvokeAsync("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus}, this.QueryMemoryOverheadOperationCompleted, userState);
        }
        
        /// <summary>
        /// QueryMemoryOverheadCompletedEventArgs is built from Results as well as the status
        /// fields, so the computed overhead reaches the handler.
        /// </summary>
        private void OnQueryMemoryOverheadOperationCompleted(object arg) {
            if ((this.QueryMemoryOverheadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryMemoryOverheadCompleted(this, new QueryMemoryOverheadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Overhead query that sends one VirtualMachineConfigInfo object instead of separate
        /// memory, video and CPU values. The answer is still a single long taken from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMemoryOverheadEx(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo) {
            // Two slots, the target reference and the config object. The config object's members
            // are serialized according to its own type's XML attributes.
            object[] results = this.Invoke("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo});
            // Unboxing cast, as in QueryMemoryOverhead. Element 0 must be a boxed long.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of QueryMemoryOverheadEx. Pair the returned IAsyncResult with
        /// EndQueryMemoryOverheadEx.
        /// </summary>
        public System.IAsyncResult BeginQueryMemoryOverheadEx(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows a fault that occurred during the asynchronous call, and otherwise returns the
        /// long from element 0.
        /// </summary>
        public long EndQueryMemoryOverheadEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Null-userState convenience overload.
        /// </summary>
        public void QueryMemoryOverheadExAsync(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo) {
            this.QueryMemoryOverheadExAsync(_this, vmConfigInfo, null);
        }
        
        /// <summary>
        /// Same cached-callback pattern, bound to QueryMemoryOverheadExOperationCompleted.
        /// </summary>
        public void QueryMemoryOverheadExAsync(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo, object userState) {
            if ((this.QueryMemoryOverheadExOperationCompleted == null)) {
                this.QueryMemoryOverheadExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMemoryOverheadExOperationCompleted);
            }
            this.InvokeAsync("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo}, this.QueryMemoryOverheadExOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryMemoryOverheadExCompleted only when someone has subscribed. Results travel
        /// inside the typed arguments.
        /// </summary>
        private void OnQueryMemoryOverheadExOperationCompleted(object arg) {
            if ((this.QueryMemoryOverheadExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryMemoryOverheadExCompleted(this, new QueryMemoryOverheadExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ReconfigureHostForDAS takes only the target reference. The request still goes through a
        /// one-element argument array, because Invoke always takes the full parameter list as an
        /// array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureHostForDAS(ManagedObjectReference _this) {
            // No value is read from the returned array, since this operation declares none.
            this.Invoke("ReconfigureHostForDAS", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Starts the reconfiguration without blocking. Errors appear only when
        /// EndReconfigureHostForDAS is called.
        /// </summary>
        public System.IAsyncResult BeginReconfigureHostForDAS(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureHostForDAS", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call. This is the point where a SoapException from the server is
        /// thrown.
        /// </summary>
        public void EndReconfigureHostForDAS(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ReconfigureHostForDASAsync(ManagedObjectReference _this) {
            this.ReconfigureHostForDASAsync(_this, null);
        }
        
        /// <summary>
        /// Creates the completion delegate once, then queues the one-argument request.
        /// </summary>
        public void ReconfigureHostForDASAsync(ManagedObjectReference _this, object userState) {
            if ((this.ReconfigureHostForDASOperationCompleted == null)) {
                this.ReconfigureHostForDASOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureHostForDASOperationCompleted);
            }
            this.InvokeAsync("ReconfigureHostForDAS", new object[] {
                        _this}, this.ReconfigureHostForDASOperationCompleted, userState);
        }
        
        /// <summary>
        /// A void operation, so it raises the plain AsyncCompletedEventArgs and discards
        /// invokeArgs.Results.
        /// </summary>
        private void OnReconfigureHostForDASOperationCompleted(object arg) {
            if ((this.ReconfigureHostForDASCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureHostForDASCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Variant that returns the reference found in the reply's returnval element, whereas the
        /// plain ReconfigureHostForDAS returns nothing. Both send only the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureHostForDAS_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("ReconfigureHostForDAS_Task", new object[] {
                        _this});
            // Direct cast of element 0. A null reply element comes back as null without an error.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// BeginInvoke under the _Task name, so the response is later decoded with this operation's
        /// returnval metadata.
        /// </summary>
        public System.IAsyncResult BeginReconfigureHostForDAS_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureHostForDAS_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the EndInvoke result the same way the blocking method does.
        /// </summary>
        public ManagedObjectReference EndReconfigureHostForDAS_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void ReconfigureHostForDAS_TaskAsync(ManagedObjectReference _this) {
            this.ReconfigureHostForDAS_TaskAsync(_this, null);
        }
        
        /// <summary>
        /// Lazy delegate creation followed by InvokeAsync with the caller's state.
        /// </summary>
        public void ReconfigureHostForDAS_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.ReconfigureHostForDAS_TaskOperationCompleted == null)) {
                this.ReconfigureHostForDAS_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureHostForDAS_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigureHostForDAS_Task", new object[] {
                        _this}, this.ReconfigureHostForDAS_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results into ReconfigureHostForDAS_TaskCompletedEventArgs, so the handler can
        /// reach the returned reference.
        /// </summary>
        private void OnReconfigureHostForDAS_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureHostForDAS_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureHostForDAS_TaskCompleted(this, new ReconfigureHostForDAS_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// UpdateFlags sends a HostFlagInfo object and expects no return value. The object's fields
        /// are serialized according to that type's own XML attributes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateFlags(ManagedObjectReference _this, HostFlagInfo flagInfo) {
            // Argument order is the target, then flagInfo. The returned array is ignored.
            this.Invoke("UpdateFlags", new object[] {
                        _this,
                        flagInfo});
        }
        
        /// <summary>
        /// Non-blocking form. Any fault is deferred to EndUpdateFlags.
        /// </summary>
        public System.IAsyncResult BeginUpdateFlags(ManagedObjectReference _this, HostFlagInfo flagInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateFlags", new object[] {
                        _this,
                        flagInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be called with the IAsyncResult from BeginUpdateFlags in order to observe failure.
        /// </summary>
        public void EndUpdateFlags(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void UpdateFlagsAsync(ManagedObjectReference _this, HostFlagInfo flagInfo) {
            this.UpdateFlagsAsync(_this, flagInfo, null);
        }
        
        /// <summary>
        /// Caches UpdateFlagsOperationCompleted on first use and reuses it for every later
        /// UpdateFlags call.
        /// </summary>
        public void UpdateFlagsAsync(ManagedObjectReference _this, HostFlagInfo flagInfo, object userState) {
            if ((this.UpdateFlagsOperationCompleted == null)) {
                this.UpdateFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateFlagsOperationCompleted);
            }
            this.InvokeAsync("UpdateFlags", new object[] {
                        _this,
                        flagInfo}, this.UpdateFlagsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber to UpdateFlagsCompleted, the end of the call, whether success or
        /// error, goes unreported.
        /// </summary>
        private void OnUpdateFlagsOperationCompleted(object arg) {
            if ((this.UpdateFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// AcquireCimServicesTicket returns a HostServiceTicket deserialized from returnval. The
        /// proxy hands the object back and keeps no reference to it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostServiceTicket AcquireCimServicesTicket(ManagedObjectReference _this) {
            // Only the target reference is sent.
            object[] results = this.Invoke("AcquireCimServicesTicket", new object[] {
                        _this});
            // Cast of element 0 to HostServiceTicket. A reply without the element yields null.
            return ((HostServiceTicket)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the ticket request. The ticket is obtained from
        /// EndAcquireCimServicesTicket.
        /// </summary>
        public System.IAsyncResult BeginAcquireCimServicesTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireCimServicesTicket", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the ticket from the completed asynchronous call, or throws the call's exception.
        /// </summary>
        public HostServiceTicket EndAcquireCimServicesTicket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostServiceTicket)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void AcquireCimServicesTicketAsync(ManagedObjectReference _this) {
            this.AcquireCimServicesTicketAsync(_this, null);
        }
        
        /// <summary>
        /// Same lazy-callback pattern, bound to AcquireCimServicesTicketOperationCompleted.
        /// </summary>
        public void AcquireCimServicesTicketAsync(ManagedObjectReference _this, object userState) {
            if ((this.AcquireCimServicesTicketOperationCompleted == null)) {
                this.AcquireCimServicesTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCimServicesTicketOperationCompleted);
            }
            this.InvokeAsync("AcquireCimServicesTicket", new object[] {
                        _this}, this.AcquireCimServicesTicketOperationCompleted, userState);
        }
        
        /// <summary>
        /// AcquireCimServicesTicketCompletedEventArgs receives Results, so the handler can reach
        /// the ticket.
        /// </summary>
        private void OnAcquireCimServicesTicketOperationCompleted(object arg) {
            if ((this.AcquireCimServicesTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireCimServicesTicketCompleted(this, new AcquireCimServicesTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// UpdateIpmi sends a HostIpmiInfo object to the target and returns nothing. A server fault
        /// is thrown from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpmi(ManagedObjectReference _this, HostIpmiInfo ipmiInfo) {
            // Two slots in declared order. No result is read.
            this.Invoke("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo});
        }
        
        /// <summary>
        /// Starts the IPMI update without blocking. Finish it with EndUpdateIpmi.
        /// </summary>
        public System.IAsyncResult BeginUpdateIpmi(ManagedObjectReference _this, HostIpmiInfo ipmiInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Surfaces any exception raised by the asynchronous UpdateIpmi call.
        /// </summary>
        public void EndUpdateIpmi(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void UpdateIpmiAsync(ManagedObjectReference _this, HostIpmiInfo ipmiInfo) {
            this.UpdateIpmiAsync(_this, ipmiInfo, null);
        }
        
        /// <summary>
        /// First use creates the delegate, and later calls reuse it.
        /// </summary>
        public void UpdateIpmiAsync(ManagedObjectReference _this, HostIpmiInfo ipmiInfo, object userState) {
            if ((this.UpdateIpmiOperationCompleted == null)) {
                this.UpdateIpmiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpmiOperationCompleted);
            }
            this.InvokeAsync("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo}, this.UpdateIpmiOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the plain AsyncCompletedEventArgs, because UpdateIpmi has no result.
        /// </summary>
        private void OnUpdateIpmiOperationCompleted(object arg) {
            if ((this.UpdateIpmiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIpmiCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// UpdateAssignedLicense sends three strings and returns a LicenseManagerLicenseInfo taken
        /// from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo UpdateAssignedLicense(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName) {
            // The order is target, entity, licenseKey, entityDisplayName. All three strings share
            // one type, so swapping two of them still compiles but sends the values under the
            // wrong element names.
            object[] results = this.Invoke("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName});
            // Element 0 is cast to LicenseManagerLicenseInfo. A null element passes through as
            // null.
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start with the same four values in the same order as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginUpdateAssignedLicense(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the license info from the completed call, or rethrows its fault.
        /// </summary>
        public LicenseManagerLicenseInfo EndUpdateAssignedLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload. The three string arguments are forwarded in order.
        /// </summary>
        public void UpdateAssignedLicenseAsync(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName) {
            this.UpdateAssignedLicenseAsync(_this, entity, licenseKey, entityDisplayName, null);
        }
        
        /// <summary>
        /// Caches the completion delegate, then queues the four-value request.
        /// </summary>
        public void UpdateAssignedLicenseAsync(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName, object userState) {
            if ((this.UpdateAssignedLicenseOperationCompleted == null)) {
                this.UpdateAssignedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAssignedLicenseOperationCompleted);
            }
            this.InvokeAsync("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName}, this.UpdateAssignedLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// UpdateAssignedLicenseCompletedEventArgs is built from Results, so the returned license
        /// info reaches the handler.
        /// </summary>
        private void OnUpdateAssignedLicenseOperationCompleted(object arg) {
            if ((this.UpdateAssignedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAssignedLicenseCompleted(this, new UpdateAssignedLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// RemoveAssignedLicense takes an entityId string and returns nothing. A failure appears as
        /// a SoapException thrown from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAssignedLicense(ManagedObjectReference _this, string entityId) {
            // Target first, then entityId.
            this.Invoke("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId});
        }
        
        /// <summary>
        /// Non-blocking removal. Pair it with EndRemoveAssignedLicense.
        /// </summary>
        public System.IAsyncResult BeginRemoveAssignedLicense(ManagedObjectReference _this, string entityId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the removal to finish and rethrows any fault.
        /// </summary>
        public void EndRemoveAssignedLicense(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void RemoveAssignedLicenseAsync(ManagedObjectReference _this, string entityId) {
            this.RemoveAssignedLicenseAsync(_this, entityId, null);
        }
        
        /// <summary>
        /// Same cached-callback pattern, bound to RemoveAssignedLicenseOperationCompleted.
        /// </summary>
        public void RemoveAssignedLicenseAsync(ManagedObjectReference _this, string entityId, object userState) {
            if ((this.RemoveAssignedLicenseOperationCompleted == null)) {
                this.RemoveAssignedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAssignedLicenseOperationCompleted);
            }
            this.InvokeAsync("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId}, this.RemoveAssignedLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result to forward, so the base AsyncCompletedEventArgs is used.
        /// </summary>
        private void OnRemoveAssignedLicenseOperationCompleted(object arg) {
            if ((this.RemoveAssignedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAssignedLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// QueryAssignedLicenses returns an array of assignments read from returnval for the given
        /// entityId.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseAssignmentManagerLicenseAssignment[] QueryAssignedLicenses(ManagedObjectReference _this, string entityId) {
            // Two slots, target then entityId.
            object[] results = this.Invoke("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId});
            // Cast to the array type. A null element 0 casts through as null, so callers check for
            // null before iterating.
            return ((LicenseAssignmentManagerLicenseAssignment[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the assignment query. Collect the array with
        /// EndQueryAssignedLicenses.
        /// </summary>
        public System.IAsyncResult BeginQueryAssignedLicenses(ManagedObjectReference _this, string entityId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId}, callback, asyncState);
        }
        
        /// <summary>
        /// Same array cast as the blocking form, applied to the EndInvoke result.
        /// </summary>
        public LicenseAssignmentManagerLicenseAssignment[] EndQueryAssignedLicenses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseAssignmentManagerLicenseAssignment[])(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void QueryAssignedLicensesAsync(ManagedObjectReference _this, string entityId) {
            this.QueryAssignedLicensesAsync(_this, entityId, null);
        }
        
        /// <summary>
        /// Creates QueryAssignedLicensesOperationCompleted on first use, then queues the query.
        /// </summary>
        public void QueryAssignedLicensesAsync(ManagedObjectReference _this, string entityId, object userState) {
            if ((this.QueryAssignedLicensesOperationCompleted == null)) {
                this.QueryAssignedLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAssignedLicensesOperationCompleted);
            }
            this.InvokeAsync("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId}, this.QueryAssignedLicensesOperationCompleted, userState);
        }
        
        /// <summary>
        /// The typed QueryAssignedLicensesCompletedEventArgs carries Results, so the array reaches
        /// the handler.
        /// </summary>
        private void OnQueryAssignedLicensesOperationCompleted(object arg) {
            if ((this.QueryAssignedLicensesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAssignedLicensesCompleted(this, new QueryAssignedLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// QuerySupportedFeatures takes two references. _this names the object receiving the call,
        /// while host is sent as data inside the request. The reply is an array of
        /// LicenseFeatureInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseFeatureInfo[] QuerySupportedFeatures(ManagedObjectReference _this, ManagedObjectReference host) {
            // The order of the two references matters, because both have the same type and slots
            // map to parameters by position.
            object[] results = this.Invoke("QuerySupportedFeatures", new object[] {
                        _this,
                        host});
            // A null element 0 comes back as a null array rather than an empty one.
            return ((LicenseFeatureInfo[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the feature query, sent with the same two references in the same
        /// order.
        /// </summary>
        public System.IAsyncResult BeginQuerySupportedFeatures(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuerySupportedFeatures", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call and casts element 0 to the feature array. A failed call throws
        /// here instead of returning.
        /// </summary>
        public LicenseFeatureInfo[] EndQuerySupportedFeatures(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseFeatureInfo[])(results[0]));
        }
    }
}
