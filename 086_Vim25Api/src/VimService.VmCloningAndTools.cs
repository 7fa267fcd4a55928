/*
 * Client-side SOAP calls for virtual machine operations: relocating, cloning, exporting, switching
 * between template and virtual machine, unregistering, resetting guest information, mounting,
 * unmounting and upgrading the tools installer, getting a console ticket and setting the screen
 * resolution. Most operations come in three forms that send the same request: a blocking method
 * that calls Invoke, a Begin/End pair built on BeginInvoke and EndInvoke, and event-based XAsync
 * overloads built on InvokeAsync. The event-based forms share per-operation state: a
 * SendOrPostCallback field created on first use and reused afterwards, and an XCompleted event
 * that receives the outcome. An End method must be given the IAsyncResult returned by its own
 * Begin method.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts a non-blocking RelocateVM request and returns at once. The outcome arrives later
        /// through OnRelocateVMOperationCompleted and the RelocateVMCompleted event, never as a
        /// return value or an exception from this call. userState is handed back unchanged in the
        /// event args, so concurrent calls can be told apart.
        /// </summary>
        public void RelocateVMAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, object userState) {
            // The delegate is built only on the first call and cached in the field, so later calls
            // reuse one callback instance instead of allocating a new one each time.
            if ((this.RelocateVMOperationCompleted == null)) {
                this.RelocateVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelocateVMOperationCompleted);
            }
            // InvokeAsync finds the SOAP metadata by the string "RelocateVM", so that string must
            // match the name of a method in this class carrying the SOAP attribute. The array must
            // keep the same order as that method's parameters, because the values are matched to
            // request elements by position.
            this.InvokeAsync("RelocateVM", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified}, this.RelocateVMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the request ends, whether it succeeded, failed or was cancelled. With no
        /// subscriber the outcome is dropped, including any error, so callers that care about
        /// failures must attach a handler before starting the call.
        /// </summary>
        private void OnRelocateVMOperationCompleted(object arg) {
            if ((this.RelocateVMCompleted != null)) {
                // InvokeAsync always passes an InvokeCompletedEventArgs, so the cast holds. The
                // object arrives typed as object only because SendOrPostCallback takes a single
                // object argument.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs is raised because this operation has no return
                // value to expose. Only the error, the cancelled flag and the caller's state are
                // carried over.
                this.RelocateVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a document/literal wrapped request with SOAPAction "urn:vim25/4.0". The parameters
        /// become child elements of an element named after the operation in the urn:vim25
        /// namespace, and the response's returnval element becomes the return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, [System.Xml.Serialization.XmlIgnoreAttribute()] bool prioritySpecified) {
            // Blocks until the server answers. A SOAP fault is raised as a SoapException and a
            // transport failure as a WebException, so nothing is returned in those cases.
            // prioritySpecified is marked XmlIgnore, so XmlSerializer never sends it as an
            // element. Instead it decides whether priority is written: false leaves priority out
            // of the request.
            object[] results = this.Invoke("RelocateVM_Task", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified});
            // The wrapped response holds a single returnval element, which the proxy places at
            // index 0. The cast assumes the server sent a ManagedObjectReference there.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Sends the same RelocateVM_Task request without blocking. The callback fires when it
        /// finishes, and EndRelocateVM_Task must then be called with the returned IAsyncResult to
        /// get the result or any error. No SynchronizationContext is used here, unlike the XAsync
        /// form.
        /// </summary>
        public System.IAsyncResult BeginRelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RelocateVM_Task", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass only an IAsyncResult from BeginRelocateVM_Task. The response is decoded using the
        /// metadata of the operation that the handle was started with.
        /// </summary>
        public ManagedObjectReference EndRelocateVM_Task(System.IAsyncResult asyncResult) {
            // Blocks if the request has not yet finished. A fault or transport error raised during
            // the call is thrown here rather than in the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes null as userState, so the completion event's UserState
        /// will be null.
        /// </summary>
        public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified) {
            this.RelocateVM_TaskAsync(_this, spec, priority, prioritySpecified, null);
        }
        
        /// <summary>
        /// The event-based form: completion is posted through an AsyncOperation created for
        /// userState, so the RelocateVM_TaskCompleted handler runs on the SynchronizationContext
        /// that was current when this method was called (for example a UI thread). A userState
        /// already used by a pending call is rejected, so give distinct states to overlapping
        /// calls.
        /// </summary>
        public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, object userState) {
            if ((this.RelocateVM_TaskOperationCompleted == null)) {
                this.RelocateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelocateVM_TaskOperationCompleted);
            }
            // Same argument order as RelocateVM_Task, including the prioritySpecified flag that
            // controls whether priority is serialized.
            this.InvokeAsync("RelocateVM_Task", new object[] {
                        _this,
                        spec,
                        priority,
                        prioritySpecified}, this.RelocateVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the untyped SendOrPostCallback to the typed RelocateVM_TaskCompleted event. With
        /// no subscribers nothing is raised and the returned reference is lost.
        /// </summary>
        private void OnRelocateVM_TaskOperationCompleted(object arg) {
            if ((this.RelocateVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this one passes invokeArgs.Results so the event args
                // can carry the reference the server returned. Error and Cancelled are passed
                // through as they are.
                this.RelocateVM_TaskCompleted(this, new RelocateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as the other operations. CloneVM, like CloneVM_Task below, takes the source
        /// object (_this), the target folder, the new name and a clone spec.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVM(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
            // _this, folder, name and spec are sent in that order as the wrapped request's child
            // elements. No validation happens on the client, so a null or empty name reaches the
            // server as given.
            object[] results = this.Invoke("CloneVM", new object[] {
                        _this,
                        folder,
                        name,
                        spec});
            // Index 0 holds the decoded returnval. A different element type from the server would
            // make this cast throw InvalidCastException.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of CloneVM. asyncState is stored on the returned IAsyncResult for the
        /// callback to read back, and EndCloneVM must be called once to finish the call.
        /// </summary>
        public System.IAsyncResult BeginCloneVM(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloneVM", new object[] {
                        _this,
                        folder,
                        name,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Any SoapException or WebException from the request is rethrown here, so wrap this call,
        /// not BeginCloneVM, in the error handling.
        /// </summary>
        public ManagedObjectReference EndCloneVM(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Overload with no state. Because the state is null, this call cannot be matched to a
        /// particular request when several CloneVM calls overlap.
        /// </summary>
        public void CloneVMAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
            this.CloneVMAsync(_this, folder, name, spec, null);
        }
        
        /// <summary>
        /// Lazily wires OnCloneVMOperationCompleted, then queues the request. Exceptions from the
        /// server do not escape this method. They surface in the Error property of the
        /// CloneVMCompleted event args.
        /// </summary>
        public void CloneVMAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, object userState) {
            if ((this.CloneVMOperationCompleted == null)) {
                this.CloneVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVMOperationCompleted);
            }
            this.InvokeAsync("CloneVM", new object[] {
                        _this,
                        folder,
                        name,
                        spec}, this.CloneVMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured when CloneVMAsync was called. A handler that throws here
        /// throws on that context, not inside the request machinery.
        /// </summary>
        private void OnCloneVMOperationCompleted(object arg) {
            if ((this.CloneVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array (with returnval at index 0 on success) is passed to
                // CloneVMCompletedEventArgs together with the error, cancel flag and state.
                this.CloneVMCompleted(this, new CloneVMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameters as CloneVM but sent as the CloneVM_Task operation. Its returnval is a
        /// ManagedObjectReference that callers must query separately to follow the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
            // The operation name string selects this method's SOAP metadata, so renaming the
            // method without changing the string, or the reverse, breaks the lookup.
            object[] results = this.Invoke("CloneVM_Task", new object[] {
                        _this,
                        folder,
                        name,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of CloneVM_Task. The returned IAsyncResult is the only handle for collecting
        /// the result, and EndCloneVM_Task must receive it.
        /// </summary>
        public System.IAsyncResult BeginCloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloneVM_Task", new object[] {
                        _this,
                        folder,
                        name,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reference from returnval, or rethrows the failure recorded during the
        /// asynchronous request.
        /// </summary>
        public ManagedObjectReference EndCloneVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState. The CloneVM_TaskCompleted handler then sees UserState
        /// == null.
        /// </summary>
        public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
            this.CloneVM_TaskAsync(_this, folder, name, spec, null);
        }
        
        /// <summary>
        /// Uses its own cached callback field, separate from the CloneVM one, so CloneVMCompleted
        /// and CloneVM_TaskCompleted subscribers never receive each other's results.
        /// </summary>
        public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, object userState) {
            if ((this.CloneVM_TaskOperationCompleted == null)) {
                this.CloneVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVM_TaskOperationCompleted);
            }
            this.InvokeAsync("CloneVM_Task", new object[] {
                        _this,
                        folder,
                        name,
                        spec}, this.CloneVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// If no handler is attached, the completion is ignored and any failure of the request goes
        /// unnoticed.
        /// </summary>
        private void OnCloneVM_TaskOperationCompleted(object arg) {
            if ((this.CloneVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed event args can expose the returned reference.
                // When Error is set, no usable returnval is present.
                this.CloneVM_TaskCompleted(this, new CloneVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ExportVm takes only the object reference and returns a ManagedObjectReference from the
        /// returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExportVm(ManagedObjectReference _this) {
            // Single-element argument array, because the operation has only the _this parameter.
            object[] results = this.Invoke("ExportVm", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts ExportVm without blocking. asyncState is returned untouched through
        /// IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginExportVm(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExportVm", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be paired with BeginExportVm. Calling it before the request finishes blocks the
        /// caller until it does.
        /// </summary>
        public ManagedObjectReference EndExportVm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-state shortcut for ExportVmAsync.
        /// </summary>
        public void ExportVmAsync(ManagedObjectReference _this) {
            this.ExportVmAsync(_this, null);
        }
        
        /// <summary>
        /// Queues the ExportVm request and reports through ExportVmCompleted. Calling it again
        /// before the first call finishes is allowed only with a different, non-repeated userState.
        /// </summary>
        public void ExportVmAsync(ManagedObjectReference _this, object userState) {
            if ((this.ExportVmOperationCompleted == null)) {
                this.ExportVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportVmOperationCompleted);
            }
            this.InvokeAsync("ExportVm", new object[] {
                        _this}, this.ExportVmOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the raw completion into ExportVmCompleted. Nothing happens if the event has
        /// no subscribers.
        /// </summary>
        private void OnExportVmOperationCompleted(object arg) {
            if ((this.ExportVmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on because ExportVm returns a reference that the typed event
                // args can carry.
                this.ExportVmCompleted(this, new ExportVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// MarkAsTemplate has no return value, so unlike the operations above there is no returnval
        /// mapping. A successful call simply returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkAsTemplate(ManagedObjectReference _this) {
            // The results array from Invoke is discarded. Success is shown only by the absence of
            // a SoapException or WebException.
            this.Invoke("MarkAsTemplate", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begin half of MarkAsTemplate. The callback only signals completion, and
        /// EndMarkAsTemplate is still needed to learn whether the call failed.
        /// </summary>
        public System.IAsyncResult BeginMarkAsTemplate(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkAsTemplate", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing, but calling it still matters, because a server fault is thrown only
        /// here.
        /// </summary>
        public void EndMarkAsTemplate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload of MarkAsTemplateAsync.
        /// </summary>
        public void MarkAsTemplateAsync(ManagedObjectReference _this) {
            this.MarkAsTemplateAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based MarkAsTemplate. Success or failure is reported only through
        /// MarkAsTemplateCompleted's Error and Cancelled properties.
        /// </summary>
        public void MarkAsTemplateAsync(ManagedObjectReference _this, object userState) {
            if ((this.MarkAsTemplateOperationCompleted == null)) {
                this.MarkAsTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsTemplateOperationCompleted);
            }
            this.InvokeAsync("MarkAsTemplate", new object[] {
                        _this}, this.MarkAsTemplateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation, so the plain AsyncCompletedEventArgs is enough and Results is not
        /// forwarded.
        /// </summary>
        private void OnMarkAsTemplateOperationCompleted(object arg) {
            if ((this.MarkAsTemplateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MarkAsTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reverse of MarkAsTemplate by name. It sends the object reference plus two further
        /// references, pool and host.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkAsVirtualMachine(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host) {
            // The order _this, pool, host must match the parameter list exactly. Swapping pool and
            // host would send each reference in the other's element.
            this.Invoke("MarkAsVirtualMachine", new object[] {
                        _this,
                        pool,
                        host});
        }
        
        /// <summary>
        /// Asynchronous MarkAsVirtualMachine, with the same three references in the same order as
        /// the blocking form.
        /// </summary>
        public System.IAsyncResult BeginMarkAsVirtualMachine(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkAsVirtualMachine", new object[] {
                        _this,
                        pool,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call. A fault is rethrown here because the operation itself returns
        /// nothing.
        /// </summary>
        public void EndMarkAsVirtualMachine(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState through to the full overload.
        /// </summary>
        public void MarkAsVirtualMachineAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host) {
            this.MarkAsVirtualMachineAsync(_this, pool, host, null);
        }
        
        /// <summary>
        /// Each MarkAsVirtualMachineAsync call is tracked by its userState. A state still in use by
        /// a pending call is rejected.
        /// </summary>
        public void MarkAsVirtualMachineAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            if ((this.MarkAsVirtualMachineOperationCompleted == null)) {
                this.MarkAsVirtualMachineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsVirtualMachineOperationCompleted);
            }
            this.InvokeAsync("MarkAsVirtualMachine", new object[] {
                        _this,
                        pool,
                        host}, this.MarkAsVirtualMachineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MarkAsVirtualMachineCompleted with error, cancel flag and state only, since there
        /// is no result to forward.
        /// </summary>
        private void OnMarkAsVirtualMachineOperationCompleted(object arg) {
            if ((this.MarkAsVirtualMachineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MarkAsVirtualMachineCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// UnregisterVM takes only the object reference and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterVM(ManagedObjectReference _this) {
            // Blocking call. Failure is reported only by an exception.
            this.Invoke("UnregisterVM", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Non-blocking UnregisterVM. Finish it with EndUnregisterVM.
        /// </summary>
        public System.IAsyncResult BeginUnregisterVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterVM", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the request started by BeginUnregisterVM.
        /// </summary>
        public void EndUnregisterVM(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void UnregisterVMAsync(ManagedObjectReference _this) {
            this.UnregisterVMAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based UnregisterVM, reported through UnregisterVMCompleted on the caller's
        /// synchronization context.
        /// </summary>
        public void UnregisterVMAsync(ManagedObjectReference _this, object userState) {
            if ((this.UnregisterVMOperationCompleted == null)) {
                this.UnregisterVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterVMOperationCompleted);
            }
            this.InvokeAsync("UnregisterVM", new object[] {
                        _this}, this.UnregisterVMOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards only error, cancellation and state, because the operation has no return value.
        /// </summary>
        private void OnUnregisterVMOperationCompleted(object arg) {
            if ((this.UnregisterVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnregisterVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ResetGuestInformation follows the same single-reference, no-result pattern as
        /// UnregisterVM.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetGuestInformation(ManagedObjectReference _this) {
            this.Invoke("ResetGuestInformation", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begin half. asyncState is handed back through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginResetGuestInformation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetGuestInformation", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes ResetGuestInformation and surfaces any fault.
        /// </summary>
        public void EndResetGuestInformation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void ResetGuestInformationAsync(ManagedObjectReference _this) {
            this.ResetGuestInformationAsync(_this, null);
        }
        
        /// <summary>
        /// Lazily creates the completion callback, then queues the request.
        /// </summary>
        public void ResetGuestInformationAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetGuestInformationOperationCompleted == null)) {
                this.ResetGuestInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetGuestInformationOperationCompleted);
            }
            this.InvokeAsync("ResetGuestInformation", new object[] {
                        _this}, this.ResetGuestInformationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a ResetGuestInformationCompleted subscriber, failures of the asynchronous call
        /// are silently dropped.
        /// </summary>
        private void OnResetGuestInformationOperationCompleted(object arg) {
            if ((this.ResetGuestInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetGuestInformationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// MountToolsInstaller and UnmountToolsInstaller below are separate SOAP operations. Each
        /// sends only the object reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MountToolsInstaller(ManagedObjectReference _this) {
            // No return value. Success means no exception was thrown.
            this.Invoke("MountToolsInstaller", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Asynchronous MountToolsInstaller. Pair it with EndMountToolsInstaller.
        /// </summary>
        public System.IAsyncResult BeginMountToolsInstaller(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MountToolsInstaller", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Where any fault from the mount request appears.
        /// </summary>
        public void EndMountToolsInstaller(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void MountToolsInstallerAsync(ManagedObjectReference _this) {
            this.MountToolsInstallerAsync(_this, null);
        }
        
        /// <summary>
        /// Uses the MountToolsInstaller callback field, which is separate from the unmount one, so
        /// their events are raised independently.
        /// </summary>
        public void MountToolsInstallerAsync(ManagedObjectReference _this, object userState) {
            if ((this.MountToolsInstallerOperationCompleted == null)) {
                this.MountToolsInstallerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountToolsInstallerOperationCompleted);
            }
            this.InvokeAsync("MountToolsInstaller", new object[] {
                        _this}, this.MountToolsInstallerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Plain AsyncCompletedEventArgs, because the operation yields no value.
        /// </summary>
        private void OnMountToolsInstallerOperationCompleted(object arg) {
            if ((this.MountToolsInstallerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MountToolsInstallerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Counterpart of MountToolsInstaller, with the same binding and single-reference argument
        /// list.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmountToolsInstaller(ManagedObjectReference _this) {
            // Blocking unmount request. Failures arrive as exceptions.
            this.Invoke("UnmountToolsInstaller", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begin half of UnmountToolsInstaller.
        /// </summary>
        public System.IAsyncResult BeginUnmountToolsInstaller(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnmountToolsInstaller", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// End half. It rethrows a recorded failure.
        /// </summary>
        public void EndUnmountToolsInstaller(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void UnmountToolsInstallerAsync(ManagedObjectReference _this) {
            this.UnmountToolsInstallerAsync(_this, null);
        }
        
        /// <summary>
        /// Queues the unmount request and reports through UnmountToolsInstallerCompleted.
        /// </summary>
        public void UnmountToolsInstallerAsync(ManagedObjectReference _this, object userState) {
            if ((this.UnmountToolsInstallerOperationCompleted == null)) {
                this.UnmountToolsInstallerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountToolsInstallerOperationCompleted);
            }
            this.InvokeAsync("UnmountToolsInstaller", new object[] {
                        _this}, this.UnmountToolsInstallerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised only when a handler is attached. Otherwise the outcome is discarded.
        /// </summary>
        private void OnUnmountToolsInstallerOperationCompleted(object arg) {
            if ((this.UnmountToolsInstallerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnmountToolsInstallerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void form of the tools upgrade. installerOptions is sent as a string element, and
        /// UpgradeTools_Task below sends the same arguments but returns a reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpgradeTools(ManagedObjectReference _this, string installerOptions) {
            // installerOptions is passed through without any client-side check of its content.
            this.Invoke("UpgradeTools", new object[] {
                        _this,
                        installerOptions});
        }
        
        /// <summary>
        /// Asynchronous UpgradeTools with the same two arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginUpgradeTools(ManagedObjectReference _this, string installerOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeTools", new object[] {
                        _this,
                        installerOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes UpgradeTools. The operation returns nothing, so this only rethrows errors.
        /// </summary>
        public void EndUpgradeTools(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void UpgradeToolsAsync(ManagedObjectReference _this, string installerOptions) {
            this.UpgradeToolsAsync(_this, installerOptions, null);
        }
        
        /// <summary>
        /// The UpgradeTools and UpgradeTools_Task callback fields are separate, so each operation's
        /// completion goes to its own event.
        /// </summary>
        public void UpgradeToolsAsync(ManagedObjectReference _this, string installerOptions, object userState) {
            if ((this.UpgradeToolsOperationCompleted == null)) {
                this.UpgradeToolsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeToolsOperationCompleted);
            }
            this.InvokeAsync("UpgradeTools", new object[] {
                        _this,
                        installerOptions}, this.UpgradeToolsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards error, cancellation and state only.
        /// </summary>
        private void OnUpgradeToolsOperationCompleted(object arg) {
            if ((this.UpgradeToolsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpgradeToolsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the ManagedObjectReference from returnval, unlike the void UpgradeTools.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpgradeTools_Task(ManagedObjectReference _this, string installerOptions) {
            // Same argument array as UpgradeTools, with only the operation name changed. The
            // server tells the two apart by the wrapper element name.
            object[] results = this.Invoke("UpgradeTools_Task", new object[] {
                        _this,
                        installerOptions});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of UpgradeTools_Task.
        /// </summary>
        public System.IAsyncResult BeginUpgradeTools_Task(ManagedObjectReference _this, string installerOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpgradeTools_Task", new object[] {
                        _this,
                        installerOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Index 0 of the EndInvoke result holds the returned reference.
        /// </summary>
        public ManagedObjectReference EndUpgradeTools_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions) {
            this.UpgradeTools_TaskAsync(_this, installerOptions, null);
        }
        
        /// <summary>
        /// Event-based UpgradeTools_Task. The reference is delivered through
        /// UpgradeTools_TaskCompleted.
        /// </summary>
        public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions, object userState) {
            if ((this.UpgradeTools_TaskOperationCompleted == null)) {
                this.UpgradeTools_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeTools_TaskOperationCompleted);
            }
            this.InvokeAsync("UpgradeTools_Task", new object[] {
                        _this,
                        installerOptions}, this.UpgradeTools_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results on so the typed event args can expose the returned reference.
        /// </summary>
        private void OnUpgradeTools_TaskOperationCompleted(object arg) {
            if ((this.UpgradeTools_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpgradeTools_TaskCompleted(this, new UpgradeTools_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// AcquireMksTicket returns a VirtualMachineMksTicket object instead of a reference,
        /// decoded from the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineMksTicket AcquireMksTicket(ManagedObjectReference _this) {
            object[] results = this.Invoke("AcquireMksTicket", new object[] {
                        _this});
            // The cast targets VirtualMachineMksTicket, so the decoded returnval must be of that
            // type.
            return ((VirtualMachineMksTicket)(results[0]));
        }
        
        /// <summary>
        /// Begin half of AcquireMksTicket.
        /// </summary>
        public System.IAsyncResult BeginAcquireMksTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcquireMksTicket", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure, otherwise returns the ticket at index 0.
        /// </summary>
        public VirtualMachineMksTicket EndAcquireMksTicket(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineMksTicket)(results[0]));
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void AcquireMksTicketAsync(ManagedObjectReference _this) {
            this.AcquireMksTicketAsync(_this, null);
        }
        
        /// <summary>
        /// Queues the ticket request. The ticket is delivered through AcquireMksTicketCompleted,
        /// never as a return value.
        /// </summary>
        public void AcquireMksTicketAsync(ManagedObjectReference _this, object userState) {
            if ((this.AcquireMksTicketOperationCompleted == null)) {
                this.AcquireMksTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireMksTicketOperationCompleted);
            }
            this.InvokeAsync("AcquireMksTicket", new object[] {
                        _this}, this.AcquireMksTicketOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results because this operation returns a value.
        /// </summary>
        private void OnAcquireMksTicketOperationCompleted(object arg) {
            if ((this.AcquireMksTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireMksTicketCompleted(this, new AcquireMksTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends width and height as integers. The client checks no range, so zero or negative
        /// values reach the server as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetScreenResolution(ManagedObjectReference _this, int width, int height) {
            // Argument order is _this, width, height. Swapping the two ints would swap the
            // dimensions the server receives.
            this.Invoke("SetScreenResolution", new object[] {
                        _this,
                        width,
                        height});
        }

        /// <summary>
        /// Asynchronous SetScreenResolution. EndSetScreenResolution must be called to observe
        /// failures.
        /// </summary>
        public System.IAsyncResult BeginSetScreenResolution(ManagedObjectReference _this, int width, int height, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetScreenResolution", new object[] {
                        _this,
                        width,
                        height}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call and rethrows any fault, since there is no result.
        /// </summary>
        public void EndSetScreenResolution(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards to the four-argument SetScreenResolutionAsync overload with a null userState.
        /// </summary>
        public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height) {
            this.SetScreenResolutionAsync(_this, width, height, null);
        }
    }
}
