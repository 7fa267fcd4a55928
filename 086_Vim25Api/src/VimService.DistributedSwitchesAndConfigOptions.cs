/*
 * Exposes a set of vim25 SOAP operations on distributed virtual switches, their ports and port
 * groups, and on virtual machine configuration options, as methods of the web-service client
 * proxy. Each operation is forwarded by name to the SoapHttpClientProtocol base class in up to
 * three call styles: a blocking method over Invoke, a Begin/End pair over BeginInvoke and
 * EndInvoke, and an event-based XxxAsync pair over InvokeAsync. Arguments travel as an object
 * array whose order must match the parameters of the attributed method of that name, and any
 * return value comes back as the first element of the results array. The event-based style uses
 * one SendOrPostCallback field per operation, created on first use, which routes completion into
 * that operation's Completed event.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void EndDVShostModulePreInstall(System.IAsyncResult asyncResult) {
            // Completes a call started by the matching Begin method. The operation returns
            // nothing, so the results array from EndInvoke is dropped, but a fault raised during
            // the call is still rethrown here to the caller.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVShostModulePreInstallAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
            // Forwards with a null userState, so the Completed handler gets null in UserState and
            // cannot use that value to tell overlapping calls of this operation apart.
            this.DVShostModulePreInstallAsync(_this, operation, productSpec, null);
        }
        
        /// <remarks/>
        public void DVShostModulePreInstallAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, object userState) {
            // The SendOrPostCallback is built on the first event-based call and kept in the field,
            // so later calls reuse one delegate instead of allocating a new one each time.
            if ((this.DVShostModulePreInstallOperationCompleted == null)) {
                this.DVShostModulePreInstallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVShostModulePreInstallOperationCompleted);
            }
            // The name passed to InvokeAsync must equal the name of a proxy method marked with
            // SoapDocumentMethodAttribute, because the base class finds the SOAP metadata by that
            // name. The array must list _this, operation and productSpec in that method's
            // parameter order.
            this.InvokeAsync("DVShostModulePreInstall", new object[] {
                        _this,
                        operation,
                        productSpec}, this.DVShostModulePreInstallOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked through the SendOrPostCallback on the synchronization context captured when
        /// InvokeAsync started the call. Completed handlers therefore run there, such as on a UI
        /// thread, and not on the thread that received the response.
        /// </summary>
        private void OnDVShostModulePreInstallOperationCompleted(object arg) {
            // If nobody has subscribed to the Completed event, the outcome, including any error,
            // is discarded without notice.
            if ((this.DVShostModulePreInstallCompleted != null)) {
                // InvokeAsync reports completion with an InvokeCompletedEventArgs carrying Results
                // alongside Error, Cancelled and UserState, so this cast matches what the callback
                // receives.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are passed on. This operation has no return
                // value, so plain AsyncCompletedEventArgs is enough and invokeArgs.Results is
                // ignored.
                this.DVShostModulePreInstallCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVShostModulePreInstall_Task(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
            // Blocks for the full HTTP round trip. The attribute sends SOAP action urn:vim25/4.0
            // and wraps the three arguments as literal XML in a request element in the urn:vim25
            // namespace. A SOAP fault from the server surfaces as an exception from Invoke, not as
            // a result.
            object[] results = this.Invoke("DVShostModulePreInstall_Task", new object[] {
                        _this,
                        operation,
                        productSpec});
            // results[0] is the value deserialized from the returnval response element named by
            // the return attribute. The cast to ManagedObjectReference relies on that element
            // mapping to this type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVShostModulePreInstall_Task(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, System.AsyncCallback callback, object asyncState) {
            // Sends the request and returns without waiting. The callback, if given, runs when the
            // response arrives, and asyncState is exposed as AsyncState on the returned
            // IAsyncResult. That IAsyncResult must later be passed to
            // EndDVShostModulePreInstall_Task to obtain the reference.
            return this.BeginInvoke("DVShostModulePreInstall_Task", new object[] {
                        _this,
                        operation,
                        productSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDVShostModulePreInstall_Task(System.IAsyncResult asyncResult) {
            // Waits if the call has not finished yet and rethrows any exception raised while it
            // ran, so the cast below is reached only when the call succeeded.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the result the same way as the blocking form: the first slot of the results
            // array holds the returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DVShostModulePreInstall_TaskAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
            // Short overload that supplies a null userState to the four-argument form.
            this.DVShostModulePreInstall_TaskAsync(_this, operation, productSpec, null);
        }
        
        /// <remarks/>
        public void DVShostModulePreInstall_TaskAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, object userState) {
            // This field is separate from the one used by DVShostModulePreInstallAsync, so each
            // operation keeps its own callback and its completions reach only its own handler.
            if ((this.DVShostModulePreInstall_TaskOperationCompleted == null)) {
                this.DVShostModulePreInstall_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVShostModulePreInstall_TaskOperationCompleted);
            }
            // Uses the _Task operation name, which selects the method whose metadata declares the
            // returnval result, so the response is deserialized into a ManagedObjectReference.
            this.InvokeAsync("DVShostModulePreInstall_Task", new object[] {
                        _this,
                        operation,
                        productSpec}, this.DVShostModulePreInstall_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's completion report into the DVShostModulePreInstall_TaskCompleted
        /// event on the captured synchronization context.
        /// </summary>
        private void OnDVShostModulePreInstall_TaskOperationCompleted(object arg) {
            if ((this.DVShostModulePreInstall_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, invokeArgs.Results is handed to the dedicated
                // event-args type so the handler can reach the ManagedObjectReference the server
                // returned.
                this.DVShostModulePreInstall_TaskCompleted(this, new DVShostModulePreInstall_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSMerge(ManagedObjectReference _this, ManagedObjectReference dvs) {
            // Sends two references, _this and dvs, in that order. Nothing is read back, so the
            // call has succeeded exactly when Invoke returns without throwing.
            this.Invoke("DVSMerge", new object[] {
                        _this,
                        dvs});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSMerge(ManagedObjectReference _this, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            // The object array must mirror the blocking DVSMerge in content and order, because
            // BeginInvoke serializes it with the metadata of the method named DVSMerge.
            return this.BeginInvoke("DVSMerge", new object[] {
                        _this,
                        dvs}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSMerge(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginDVSMerge. The call yields no value,
            // and a server fault is rethrown here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSMergeAsync(ManagedObjectReference _this, ManagedObjectReference dvs) {
            // Delegates to the userState overload, passing null.
            this.DVSMergeAsync(_this, dvs, null);
        }
        
        /// <remarks/>
        public void DVSMergeAsync(ManagedObjectReference _this, ManagedObjectReference dvs, object userState) {
            // Creates the DVSMerge completion callback on first use and caches it in the field for
            // later calls.
            if ((this.DVSMergeOperationCompleted == null)) {
                this.DVSMergeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSMergeOperationCompleted);
            }
            // Starts the call without blocking. userState travels with the operation and comes
            // back unchanged as UserState when DVSMergeCompleted fires.
            this.InvokeAsync("DVSMerge", new object[] {
                        _this,
                        dvs}, this.DVSMergeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for DVSMergeAsync. Because DVSMerge returns nothing, it passes on
        /// only the error, cancellation flag and user state.
        /// </summary>
        private void OnDVSMergeOperationCompleted(object arg) {
            if ((this.DVSMergeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSMergeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSMerge_Task(ManagedObjectReference _this, ManagedObjectReference dvs) {
            // Takes the same arguments as DVSMerge, but this _Task operation answers with a
            // returnval element, which is read below as a ManagedObjectReference.
            object[] results = this.Invoke("DVSMerge_Task", new object[] {
                        _this,
                        dvs});
            // The first slot of the returned array holds the reference. Further slots would hold
            // out-parameters, and this signature declares none.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSMerge_Task(ManagedObjectReference _this, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            // Starts DVSMerge_Task asynchronously. Pass the returned IAsyncResult to
            // EndDVSMerge_Task to collect the result.
            return this.BeginInvoke("DVSMerge_Task", new object[] {
                        _this,
                        dvs}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDVSMerge_Task(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows any failure before the reference is
            // taken from the array.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DVSMerge_TaskAsync(ManagedObjectReference _this, ManagedObjectReference dvs) {
            // Convenience overload that forwards with a null userState.
            this.DVSMerge_TaskAsync(_this, dvs, null);
        }
        
        /// <remarks/>
        public void DVSMerge_TaskAsync(ManagedObjectReference _this, ManagedObjectReference dvs, object userState) {
            // DVSMerge_Task has its own cached delegate, distinct from the DVSMerge one, built
            // only on the first call.
            if ((this.DVSMerge_TaskOperationCompleted == null)) {
                this.DVSMerge_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSMerge_TaskOperationCompleted);
            }
            // Queues the request. DVSMerge_TaskCompleted fires later with the results array
            // attached.
            this.InvokeAsync("DVSMerge_Task", new object[] {
                        _this,
                        dvs}, this.DVSMerge_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes completion to DVSMerge_TaskCompleted and gives invokeArgs.Results to
        /// DVSMerge_TaskCompletedEventArgs so handlers can reach the returned reference.
        /// </summary>
        private void OnDVSMerge_TaskOperationCompleted(object arg) {
            if ((this.DVSMerge_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSMerge_TaskCompleted(this, new DVSMerge_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSAddPortgroups(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("spec")] DVPortgroupConfigSpec[] spec) {
            // XmlElementAttribute("spec") on the array flattens it: each DVPortgroupConfigSpec
            // becomes its own spec element inside the request, with no wrapping array element. An
            // array of three specs therefore sends three sibling spec elements after _this.
            this.Invoke("DVSAddPortgroups", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSAddPortgroups(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec, System.AsyncCallback callback, object asyncState) {
            // This parameter has no XmlElementAttribute, yet the wire format matches the blocking
            // call, because BeginInvoke serializes with the metadata of the method named
            // DVSAddPortgroups.
            return this.BeginInvoke("DVSAddPortgroups", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSAddPortgroups(System.IAsyncResult asyncResult) {
            // Completes BeginDVSAddPortgroups. There is no result to return, only a possible
            // rethrown fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSAddPortgroupsAsync(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec) {
            // Passes null as userState to the full overload.
            this.DVSAddPortgroupsAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void DVSAddPortgroupsAsync(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec, object userState) {
            // Creates and caches the DVSAddPortgroups callback the first time this overload runs.
            if ((this.DVSAddPortgroupsOperationCompleted == null)) {
                this.DVSAddPortgroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSAddPortgroupsOperationCompleted);
            }
            // The spec array is serialized in the same flattened form as in the blocking call,
            // because the operation name selects that method's metadata.
            this.InvokeAsync("DVSAddPortgroups", new object[] {
                        _this,
                        spec}, this.DVSAddPortgroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports DVSAddPortgroups completion through AsyncCompletedEventArgs, since the operation
        /// has no result to carry.
        /// </summary>
        private void OnDVSAddPortgroupsOperationCompleted(object arg) {
            if ((this.DVSAddPortgroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSAddPortgroupsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSMovePort(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("portKey")] string[] portKey, string destinationPortgroupKey) {
            // Arguments are sent in parameter order. With portKey {"p1","p2"} and
            // destinationPortgroupKey "g", the request holds _this, then two sibling portKey
            // elements from the flattened array, then one destinationPortgroupKey element.
            this.Invoke("DVSMovePort", new object[] {
                        _this,
                        portKey,
                        destinationPortgroupKey});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSMovePort(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey, System.AsyncCallback callback, object asyncState) {
            // The order must stay _this, portKey, destinationPortgroupKey to line up with the
            // parameters of DVSMovePort, whose metadata BeginInvoke uses for serialization.
            return this.BeginInvoke("DVSMovePort", new object[] {
                        _this,
                        portKey,
                        destinationPortgroupKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSMovePort(System.IAsyncResult asyncResult) {
            // Finishes the call begun by BeginDVSMovePort and rethrows any fault. Nothing is
            // returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSMovePortAsync(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey) {
            // Forwards with a null userState.
            this.DVSMovePortAsync(_this, portKey, destinationPortgroupKey, null);
        }
        
        /// <remarks/>
        public void DVSMovePortAsync(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey, object userState) {
            // One cached SendOrPostCallback serves every DVSMovePortAsync call on this proxy
            // instance.
            if ((this.DVSMovePortOperationCompleted == null)) {
                this.DVSMovePortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSMovePortOperationCompleted);
            }
            // Runs without blocking. Completion is reported later through DVSMovePortCompleted.
            this.InvokeAsync("DVSMovePort", new object[] {
                        _this,
                        portKey,
                        destinationPortgroupKey}, this.DVSMovePortOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles DVSMovePort completion. The operation is void, so only error, cancellation and
        /// user state reach the handler.
        /// </summary>
        private void OnDVSMovePortOperationCompleted(object arg) {
            if ((this.DVSMovePortCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSMovePortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSUpdateCapability(ManagedObjectReference _this, DVSCapability capability) {
            // capability has no XmlElementAttribute, so it is serialized as one element named
            // after the parameter, capability, following _this.
            this.Invoke("DVSUpdateCapability", new object[] {
                        _this,
                        capability});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSUpdateCapability(ManagedObjectReference _this, DVSCapability capability, System.AsyncCallback callback, object asyncState) {
            // Begins DVSUpdateCapability. The returned IAsyncResult must be passed to
            // EndDVSUpdateCapability.
            return this.BeginInvoke("DVSUpdateCapability", new object[] {
                        _this,
                        capability}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSUpdateCapability(System.IAsyncResult asyncResult) {
            // Waits for the call and completes it, rethrowing a fault if one occurred. No value
            // comes back.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSUpdateCapabilityAsync(ManagedObjectReference _this, DVSCapability capability) {
            // Null-userState overload of DVSUpdateCapabilityAsync.
            this.DVSUpdateCapabilityAsync(_this, capability, null);
        }
        
        /// <remarks/>
        public void DVSUpdateCapabilityAsync(ManagedObjectReference _this, DVSCapability capability, object userState) {
            // The DVSUpdateCapability callback is created once and reused.
            if ((this.DVSUpdateCapabilityOperationCompleted == null)) {
                this.DVSUpdateCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSUpdateCapabilityOperationCompleted);
            }
            // The operation name selects DVSUpdateCapability's SOAP metadata, so capability is
            // serialized exactly as in the blocking call.
            this.InvokeAsync("DVSUpdateCapability", new object[] {
                        _this,
                        capability}, this.DVSUpdateCapabilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation, so its completion event carries no Results.
        /// </summary>
        private void OnDVSUpdateCapabilityOperationCompleted(object arg) {
            if ((this.DVSUpdateCapabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSUpdateCapabilityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigurePort(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("port")] DVPortConfigSpec[] port) {
            // The XmlElementAttribute flattens port into repeated port elements, one per
            // DVPortConfigSpec. The call returns nothing, so success is only the absence of an
            // exception.
            this.Invoke("ReconfigurePort", new object[] {
                        _this,
                        port});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigurePort(ManagedObjectReference _this, DVPortConfigSpec[] port, System.AsyncCallback callback, object asyncState) {
            // Begins ReconfigurePort. Serialization follows the attributed blocking method of the
            // same name, so the unattributed parameter here still goes out as flattened port
            // elements.
            return this.BeginInvoke("ReconfigurePort", new object[] {
                        _this,
                        port}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigurePort(System.IAsyncResult asyncResult) {
            // Completes BeginReconfigurePort. A fault raised during the call surfaces here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigurePortAsync(ManagedObjectReference _this, DVPortConfigSpec[] port) {
            // Forwards to the userState overload with null.
            this.ReconfigurePortAsync(_this, port, null);
        }
        
        /// <remarks/>
        public void ReconfigurePortAsync(ManagedObjectReference _this, DVPortConfigSpec[] port, object userState) {
            // The ReconfigurePort callback is built lazily and cached for later calls.
            if ((this.ReconfigurePortOperationCompleted == null)) {
                this.ReconfigurePortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigurePortOperationCompleted);
            }
            // Starts ReconfigurePort without blocking. userState comes back in
            // ReconfigurePortCompleted.
            this.InvokeAsync("ReconfigurePort", new object[] {
                        _this,
                        port}, this.ReconfigurePortOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards only error, cancellation and user state, since ReconfigurePort has no result.
        /// </summary>
        private void OnReconfigurePortOperationCompleted(object arg) {
            if ((this.ReconfigurePortCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigurePortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSReconfigureOverlayInstance(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DVSOverlayConfigSpec[] configSpec) {
            // Each DVSOverlayConfigSpec in configSpec becomes a separate configSpec element under
            // the request element, in array order.
            this.Invoke("DVSReconfigureOverlayInstance", new object[] {
                        _this,
                        configSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSReconfigureOverlayInstance(ManagedObjectReference _this, DVSOverlayConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
            // Argument order and names match the blocking DVSReconfigureOverlayInstance, whose
            // metadata drives serialization.
            return this.BeginInvoke("DVSReconfigureOverlayInstance", new object[] {
                        _this,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSReconfigureOverlayInstance(System.IAsyncResult asyncResult) {
            // Completes BeginDVSReconfigureOverlayInstance and rethrows any fault. No value is
            // returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSReconfigureOverlayInstanceAsync(ManagedObjectReference _this, DVSOverlayConfigSpec[] configSpec) {
            // Passes a null userState.
            this.DVSReconfigureOverlayInstanceAsync(_this, configSpec, null);
        }
        
        /// <remarks/>
        public void DVSReconfigureOverlayInstanceAsync(ManagedObjectReference _this, DVSOverlayConfigSpec[] configSpec, object userState) {
            // DVSReconfigureOverlayInstance's callback delegate is created on the first call and
            // reused after that.
            if ((this.DVSReconfigureOverlayInstanceOperationCompleted == null)) {
                this.DVSReconfigureOverlayInstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSReconfigureOverlayInstanceOperationCompleted);
            }
            // Starts the call. Completion raises DVSReconfigureOverlayInstanceCompleted on the
            // captured context.
            this.InvokeAsync("DVSReconfigureOverlayInstance", new object[] {
                        _this,
                        configSpec}, this.DVSReconfigureOverlayInstanceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation: the handler receives error, cancellation and user state but no results.
        /// </summary>
        private void OnDVSReconfigureOverlayInstanceOperationCompleted(object arg) {
            if ((this.DVSReconfigureOverlayInstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSReconfigureOverlayInstanceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSRefreshPortState(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("portKeys")] string[] portKeys) {
            // portKeys is flattened into repeated portKeys elements. With two keys, the request
            // carries two such elements after _this.
            this.Invoke("DVSRefreshPortState", new object[] {
                        _this,
                        portKeys});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSRefreshPortState(ManagedObjectReference _this, string[] portKeys, System.AsyncCallback callback, object asyncState) {
            // Begins DVSRefreshPortState with the same argument order as the blocking call.
            return this.BeginInvoke("DVSRefreshPortState", new object[] {
                        _this,
                        portKeys}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSRefreshPortState(System.IAsyncResult asyncResult) {
            // Completes the call begun by BeginDVSRefreshPortState. Faults are rethrown here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSRefreshPortStateAsync(ManagedObjectReference _this, string[] portKeys) {
            // Null-userState overload.
            this.DVSRefreshPortStateAsync(_this, portKeys, null);
        }
        
        /// <remarks/>
        public void DVSRefreshPortStateAsync(ManagedObjectReference _this, string[] portKeys, object userState) {
            // The DVSRefreshPortState callback is cached after first use.
            if ((this.DVSRefreshPortStateOperationCompleted == null)) {
                this.DVSRefreshPortStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSRefreshPortStateOperationCompleted);
            }
            // Sends the request asynchronously. DVSRefreshPortStateCompleted reports the outcome.
            this.InvokeAsync("DVSRefreshPortState", new object[] {
                        _this,
                        portKeys}, this.DVSRefreshPortStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only error, cancellation and user state are reported, as the operation returns nothing.
        /// </summary>
        private void OnDVSRefreshPortStateOperationCompleted(object arg) {
            if ((this.DVSRefreshPortStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSRefreshPortStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSRectifyHost(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
            // Each ManagedObjectReference in hosts is sent as its own hosts element, after the
            // _this reference.
            this.Invoke("DVSRectifyHost", new object[] {
                        _this,
                        hosts});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSRectifyHost(ManagedObjectReference _this, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            // Begins DVSRectifyHost. The hosts array is flattened as in the blocking call because
            // the name selects that method's metadata.
            return this.BeginInvoke("DVSRectifyHost", new object[] {
                        _this,
                        hosts}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSRectifyHost(System.IAsyncResult asyncResult) {
            // Completes BeginDVSRectifyHost and rethrows any fault. No value is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSRectifyHostAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts) {
            // Passes null as userState.
            this.DVSRectifyHostAsync(_this, hosts, null);
        }
        
        /// <remarks/>
        public void DVSRectifyHostAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, object userState) {
            // DVSRectifyHost's SendOrPostCallback is built once and reused.
            if ((this.DVSRectifyHostOperationCompleted == null)) {
                this.DVSRectifyHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSRectifyHostOperationCompleted);
            }
            // Starts DVSRectifyHost asynchronously. DVSRectifyHostCompleted signals the end.
            this.InvokeAsync("DVSRectifyHost", new object[] {
                        _this,
                        hosts}, this.DVSRectifyHostOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation: the completion event carries no results.
        /// </summary>
        private void OnDVSRectifyHostOperationCompleted(object arg) {
            if ((this.DVSRectifyHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSRectifyHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOptionDescriptor[] QueryConfigOptionDescriptor(ManagedObjectReference _this) {
            // Only the target reference is sent, so the argument array has a single element.
            object[] results = this.Invoke("QueryConfigOptionDescriptor", new object[] {
                        _this});
            // The repeated returnval elements of the response are gathered into one
            // VirtualMachineConfigOptionDescriptor array, taken from results[0].
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigOptionDescriptor(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begins the query. EndQueryConfigOptionDescriptor yields the descriptor array.
            return this.BeginInvoke("QueryConfigOptionDescriptor", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConfigOptionDescriptor[] EndQueryConfigOptionDescriptor(System.IAsyncResult asyncResult) {
            // Waits for the query if needed and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the blocking form.
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigOptionDescriptorAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.QueryConfigOptionDescriptorAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryConfigOptionDescriptorAsync(ManagedObjectReference _this, object userState) {
            // The QueryConfigOptionDescriptor callback is created on first use and cached.
            if ((this.QueryConfigOptionDescriptorOperationCompleted == null)) {
                this.QueryConfigOptionDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionDescriptorOperationCompleted);
            }
            // Single-argument request sent without blocking.
            this.InvokeAsync("QueryConfigOptionDescriptor", new object[] {
                        _this}, this.QueryConfigOptionDescriptorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion of QueryConfigOptionDescriptorAsync on the captured context.
        /// </summary>
        private void OnQueryConfigOptionDescriptorOperationCompleted(object arg) {
            if ((this.QueryConfigOptionDescriptorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes invokeArgs.Results on so the handler can read the descriptor array.
                this.QueryConfigOptionDescriptorCompleted(this, new QueryConfigOptionDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOption QueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host) {
            // Sends _this, key and host in that order. The response's returnval element is
            // deserialized as a VirtualMachineConfigOption.
            object[] results = this.Invoke("QueryConfigOption", new object[] {
                        _this,
                        key,
                        host});
            // results[0] is the single returnval value.
            return ((VirtualMachineConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begins QueryConfigOption. EndQueryConfigOption returns the option object.
            return this.BeginInvoke("QueryConfigOption", new object[] {
                        _this,
                        key,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConfigOption EndQueryConfigOption(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows any fault before the result is unpacked.
            object[] results = this.EndInvoke(asyncResult);
            // Casts the first result slot to VirtualMachineConfigOption, as in the blocking call.
            return ((VirtualMachineConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigOptionAsync(ManagedObjectReference _this, string key, ManagedObjectReference host) {
            // Null-userState overload.
            this.QueryConfigOptionAsync(_this, key, host, null);
        }
        
        /// <remarks/>
        public void QueryConfigOptionAsync(ManagedObjectReference _this, string key, ManagedObjectReference host, object userState) {
            // The QueryConfigOption callback is built once per proxy instance.
            if ((this.QueryConfigOptionOperationCompleted == null)) {
                this.QueryConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionOperationCompleted);
            }
            // Argument order must match QueryConfigOption's parameters, since its metadata
            // serializes them.
            this.InvokeAsync("QueryConfigOption", new object[] {
                        _this,
                        key,
                        host}, this.QueryConfigOptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for QueryConfigOptionAsync.
        /// </summary>
        private void OnQueryConfigOptionOperationCompleted(object arg) {
            if ((this.QueryConfigOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are handed to QueryConfigOptionCompletedEventArgs so the handler can
                // reach the returned option object.
                this.QueryConfigOptionCompleted(this, new QueryConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ConfigTarget QueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends _this and host. The returned ConfigTarget is taken from the returnval element.
            object[] results = this.Invoke("QueryConfigTarget", new object[] {
                        _this,
                        host});
            // results[0] holds the deserialized ConfigTarget.
            return ((ConfigTarget)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begins QueryConfigTarget. Pass the IAsyncResult to EndQueryConfigTarget.
            return this.BeginInvoke("QueryConfigTarget", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ConfigTarget EndQueryConfigTarget(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows any fault raised during it.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the ConfigTarget from the first result slot.
            return ((ConfigTarget)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // Forwards with a null userState.
            this.QueryConfigTargetAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void QueryConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The QueryConfigTarget callback delegate is cached after the first call.
            if ((this.QueryConfigTargetOperationCompleted == null)) {
                this.QueryConfigTargetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigTargetOperationCompleted);
            }
            // Starts QueryConfigTarget without blocking. Completion flows through the cached
            // callback to the operation's Completed event.
            this.InvokeAsync("QueryConfigTarget", new object[] {
                        _this,
                        host}, this.QueryConfigTargetOperationCompleted, userState);
        }
    }
}
