/*
 * Exposes a set of virtual-disk SOAP operations as client calls on the VimService proxy: create,
 * delete, move, copy, extend, query fragmentation and defragment. Each operation comes in up to
 * four forms, and every form passes the same operation name and the same ordered argument array to
 * the base protocol: a blocking call, a Begin/End pair built on IAsyncResult, and an event-based
 * Async call. The event-based form stores its completion delegate in a per-operation field,
 * created on first use, which routes the finished call to a private handler. That handler
 * repackages the base class's InvokeCompletedEventArgs for the operation's completed event.
 * Operations that return a value read it from the first slot of the result array.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion delegates for the event-based calls, one per operation. Each starts null, is
        /// filled in the first time its Async method runs, and is then reused for every later call
        /// of that operation on this instance.
        /// </summary>
        private System.Threading.SendOrPostCallback CreateVirtualDisk_TaskOperationCompleted;

        /// <summary>
        /// Both DeleteVirtualDiskAsync overloads use this field, because the shorter overload
        /// forwards to the longer one.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteVirtualDiskOperationCompleted;

        /// <summary>
        /// The _Task variant of delete keeps its own delegate, so its completions reach a different
        /// handler and event than the plain delete.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteVirtualDisk_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback MoveVirtualDiskOperationCompleted;

        private System.Threading.SendOrPostCallback MoveVirtualDisk_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback CopyVirtualDiskOperationCompleted;

        private System.Threading.SendOrPostCallback CopyVirtualDisk_TaskOperationCompleted;

        /// <summary>
        /// Both ExtendVirtualDisk overloads share this field. The _Task form uses the separate
        /// field below.
        /// </summary>
        private System.Threading.SendOrPostCallback ExtendVirtualDiskOperationCompleted;

        private System.Threading.SendOrPostCallback ExtendVirtualDisk_TaskOperationCompleted;

        /// <summary>
        /// The delegate for the fragmentation query is the one whose handler forwards an int
        /// result.
        /// </summary>
        private System.Threading.SendOrPostCallback QueryVirtualDiskFragmentationOperationCompleted;

        private System.Threading.SendOrPostCallback DefragmentVirtualDiskOperationCompleted;

        /// <remarks/>
        public void CreateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, object userState) {
            // The delegate is created lazily, so an instance that never uses the event-based form
            // never allocates it. Every later call reuses the same delegate, bound to this
            // instance's handler.
            if ((this.CreateVirtualDisk_TaskOperationCompleted == null)) {
                this.CreateVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVirtualDisk_TaskOperationCompleted);
            }
            // The operation name string must match the name of the attributed synchronous method.
            // The base class looks up the SOAP action, namespaces and parameter names by that
            // string, and the array must follow that method's parameter order.
            this.InvokeAsync("CreateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        spec}, this.CreateVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the base class posts completion through the synchronization context it
        /// captured at the start of the call. arg is the InvokeCompletedEventArgs it built.
        /// </summary>
        private void OnCreateVirtualDisk_TaskOperationCompleted(object arg) {
            // If nobody subscribes to the event, the result is dropped unobserved, and so is any
            // error.
            if ((this.CreateVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results holds the unpacked response array, Error holds any exception and
                // UserState holds the caller's object. The typed event args read the return value
                // out of Results.
                this.CreateVirtualDisk_TaskCompleted(this, new CreateVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // The attribute above sends SOAP action urn:vim25/4.0. It wraps the three arguments as
            // literal child elements of a DeleteVirtualDisk element in urn:vim25. The call blocks,
            // and a SOAP fault surfaces as an exception here.
            this.Invoke("DeleteVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The returned handle must later go to
            // EndDeleteVirtualDisk, while callback and asyncState pass straight through to the
            // base BeginInvoke.
            return this.BeginInvoke("DeleteVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteVirtualDisk(System.IAsyncResult asyncResult) {
            // Waits if the call is still running, then rethrows any failure from it. The response
            // carries no value, so the result array is discarded.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // This overload passes a null userState, so the completed event cannot tell this call
            // apart from other pending calls by its state object.
            this.DeleteVirtualDiskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void DeleteVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // Same lazy setup as the other Async methods. The check prevents a new delegate from
            // being allocated on every call.
            if ((this.DeleteVirtualDiskOperationCompleted == null)) {
                this.DeleteVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVirtualDiskOperationCompleted);
            }
            // userState comes back unchanged in the event args. It is also the key the base
            // class's CancelAsync uses to find this pending call, so a distinct object per
            // outstanding call keeps the calls apart.
            this.InvokeAsync("DeleteVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, this.DeleteVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context. It only forwards, so a handler that throws does so on that
        /// context.
        /// </summary>
        private void OnDeleteVirtualDiskOperationCompleted(object arg) {
            if ((this.DeleteVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs is used because a void operation has no
                // Results to expose.
                this.DeleteVirtualDiskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // The return attribute maps the response's returnval element into the first slot of
            // results.
            object[] results = this.Invoke("DeleteVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // The reference cast lets a null through, for example when returnval is absent, so
            // callers may get null rather than an exception.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // Pairs with EndDeleteVirtualDisk_Task, which is where the returned reference becomes
            // available.
            return this.BeginInvoke("DeleteVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDeleteVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call completes and rethrows any SOAP fault. Only after
            // that is the result slot read.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Forwards with a null userState.
            this.DeleteVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void DeleteVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // Allocates this operation's delegate once; later calls reuse it.
            if ((this.DeleteVirtualDisk_TaskOperationCompleted == null)) {
                this.DeleteVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVirtualDisk_TaskOperationCompleted);
            }
            // The completion reaches OnDeleteVirtualDisk_TaskOperationCompleted through the
            // delegate set up just above.
            this.InvokeAsync("DeleteVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.DeleteVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delete has both a void and a reference-returning form. This handler serves the one that
        /// returns a reference, so it passes Results on.
        /// </summary>
        private void OnDeleteVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.DeleteVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the whole Results array and pick out the reference
                // themselves.
                this.DeleteVirtualDisk_TaskCompleted(this, new DeleteVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string MoveVirtualDisk(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // forceSpecified travels in the array but is marked XmlIgnore. Under the
            // XmlSerializer's Specified naming convention it decides whether force is written at
            // all, so false sends the request with no force element and the value of force is
            // unused.
            object[] results = this.Invoke("MoveVirtualDisk", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        force,
                        forceSpecified});
            // The move returns a string from the first result slot. A missing returnval element
            // leaves null there, and the cast passes it through.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveVirtualDisk(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // This method lacks the XmlIgnore mark, but serialization follows the metadata of the
            // method named MoveVirtualDisk. So forceSpecified behaves the same way here.
            return this.BeginInvoke("MoveVirtualDisk", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndMoveVirtualDisk(System.IAsyncResult asyncResult) {
            // Must receive the handle from BeginMoveVirtualDisk. Any failure is rethrown here
            // before the string is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void MoveVirtualDiskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified) {
            // Forwards all seven arguments unchanged and adds a null userState.
            this.MoveVirtualDiskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, force, forceSpecified, null);
        }
        
        /// <remarks/>
        public void MoveVirtualDiskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, object userState) {
            // Lazy creation, shared by both MoveVirtualDiskAsync overloads.
            if ((this.MoveVirtualDiskOperationCompleted == null)) {
                this.MoveVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveVirtualDiskOperationCompleted);
            }
            // The array order matches the attributed MoveVirtualDisk parameters. Swapping
            // sourceName and destName here would swap them on the wire, because the base class
            // matches values by position.
            this.InvokeAsync("MoveVirtualDisk", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        force,
                        forceSpecified}, this.MoveVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the string-returning move.
        /// </summary>
        private void OnMoveVirtualDiskOperationCompleted(object arg) {
            if ((this.MoveVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args expose the string taken from the first Results slot.
                this.MoveVirtualDiskCompleted(this, new MoveVirtualDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Same arguments and force rule as MoveVirtualDisk, but the response's returnval is
            // read as a ManagedObjectReference instead of a string.
            object[] results = this.Invoke("MoveVirtualDisk_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        force,
                        forceSpecified});
            // Null passes through the cast when returnval is absent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // Like BeginMoveVirtualDisk, this relies on the named method's metadata for the
            // force/forceSpecified handling.
            return this.BeginInvoke("MoveVirtualDisk_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMoveVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // Rethrows failures from the call before reading the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MoveVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified) {
            // Forwards with a null userState.
            this.MoveVirtualDisk_TaskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, force, forceSpecified, null);
        }
        
        /// <remarks/>
        public void MoveVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, object userState) {
            // Uses this operation's own cached delegate, separate from the plain move.
            if ((this.MoveVirtualDisk_TaskOperationCompleted == null)) {
                this.MoveVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveVirtualDisk_TaskOperationCompleted);
            }
            // The operation name selects the _Task SOAP method, so the response is read as a
            // reference.
            this.InvokeAsync("MoveVirtualDisk_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        force,
                        forceSpecified}, this.MoveVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MoveVirtualDisk_TaskCompleted only when it has subscribers.
        /// </summary>
        private void OnMoveVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.MoveVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results goes to the typed args, which read the reference from it.
                this.MoveVirtualDisk_TaskCompleted(this, new MoveVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CopyVirtualDisk(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Copy adds destSpec between destDatacenter and force, making eight array entries.
            // forceSpecified follows the same Specified rule as in the move, so with false no
            // force element is sent.
            object[] results = this.Invoke("CopyVirtualDisk", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        destSpec,
                        force,
                        forceSpecified});
            // The copy returns a string from the first result slot.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCopyVirtualDisk(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // Serialization follows the attributed CopyVirtualDisk metadata, so the parameter
            // order must stay identical to it.
            return this.BeginInvoke("CopyVirtualDisk", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        destSpec,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCopyVirtualDisk(System.IAsyncResult asyncResult) {
            // Any error from the copy is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CopyVirtualDiskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified) {
            // Forwards with a null userState.
            this.CopyVirtualDiskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, destSpec, force, forceSpecified, null);
        }
        
        /// <remarks/>
        public void CopyVirtualDiskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, object userState) {
            // Lazy creation, shared by both CopyVirtualDiskAsync overloads.
            if ((this.CopyVirtualDiskOperationCompleted == null)) {
                this.CopyVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyVirtualDiskOperationCompleted);
            }
            // Eight arguments plus the delegate and userState go to InvokeAsync. destSpec is
            // passed as given, and any null check is left to the serializer and the server.
            this.InvokeAsync("CopyVirtualDisk", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        destSpec,
                        force,
                        forceSpecified}, this.CopyVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context once the copy finishes.
        /// </summary>
        private void OnCopyVirtualDiskOperationCompleted(object arg) {
            if ((this.CopyVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results so the handler can read the string.
                this.CopyVirtualDiskCompleted(this, new CopyVirtualDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CopyVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Same eight arguments as CopyVirtualDisk. The returnval element is read as a
            // ManagedObjectReference.
            object[] results = this.Invoke("CopyVirtualDisk_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        destSpec,
                        force,
                        forceSpecified});
            // The cast yields null if the response had no returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCopyVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            // Begin form for the reference-returning copy, paired with EndCopyVirtualDisk_Task.
            return this.BeginInvoke("CopyVirtualDisk_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        destSpec,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCopyVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // Blocks until completion and rethrows failures before the slot is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CopyVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified) {
            // Forwards with a null userState.
            this.CopyVirtualDisk_TaskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, destSpec, force, forceSpecified, null);
        }
        
        /// <remarks/>
        public void CopyVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, object userState) {
            // Allocates the copy-task delegate once per instance.
            if ((this.CopyVirtualDisk_TaskOperationCompleted == null)) {
                this.CopyVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyVirtualDisk_TaskOperationCompleted);
            }
            // The completion reaches OnCopyVirtualDisk_TaskOperationCompleted through the field
            // set just above.
            this.InvokeAsync("CopyVirtualDisk_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destName,
                        destDatacenter,
                        destSpec,
                        force,
                        forceSpecified}, this.CopyVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to the copy-task event when it has subscribers.
        /// </summary>
        private void OnCopyVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.CopyVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed through for the typed args to unpack.
                this.CopyVirtualDisk_TaskCompleted(this, new CopyVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExtendVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb) {
            // newCapacityKb is a long, so values above the int range serialize intact. The client
            // does no range or sign check, and the call returns nothing.
            this.Invoke("ExtendVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtendVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, System.AsyncCallback callback, object asyncState) {
            // Starts the extend without blocking. The returned handle must go to
            // EndExtendVirtualDisk.
            return this.BeginInvoke("ExtendVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndExtendVirtualDisk(System.IAsyncResult asyncResult) {
            // Surfaces any fault from the extend; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ExtendVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb) {
            // Forwards with a null userState.
            this.ExtendVirtualDiskAsync(_this, name, datacenter, newCapacityKb, null);
        }
        
        /// <remarks/>
        public void ExtendVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, object userState) {
            // Lazy creation, shared by both ExtendVirtualDiskAsync overloads.
            if ((this.ExtendVirtualDiskOperationCompleted == null)) {
                this.ExtendVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVirtualDiskOperationCompleted);
            }
            // The order name, datacenter, newCapacityKb matches the attributed method.
            // newCapacityKb is boxed into the object array.
            this.InvokeAsync("ExtendVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb}, this.ExtendVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the void extend.
        /// </summary>
        private void OnExtendVirtualDiskOperationCompleted(object arg) {
            if ((this.ExtendVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs is used because extending returns no value.
                this.ExtendVirtualDiskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExtendVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb) {
            // Same four arguments as ExtendVirtualDisk, but this form reads a
            // ManagedObjectReference from returnval.
            object[] results = this.Invoke("ExtendVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb});
            // A null passes through the cast if returnval is missing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtendVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, System.AsyncCallback callback, object asyncState) {
            // Begin form of the reference-returning extend.
            return this.BeginInvoke("ExtendVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExtendVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure before reading the result.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExtendVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb) {
            // Forwards with a null userState.
            this.ExtendVirtualDisk_TaskAsync(_this, name, datacenter, newCapacityKb, null);
        }
        
        /// <remarks/>
        public void ExtendVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, object userState) {
            // Uses its own cached delegate, distinct from the void extend's.
            if ((this.ExtendVirtualDisk_TaskOperationCompleted == null)) {
                this.ExtendVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVirtualDisk_TaskOperationCompleted);
            }
            // The operation name picks the _Task SOAP method, so completion carries a result
            // array.
            this.InvokeAsync("ExtendVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb}, this.ExtendVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ExtendVirtualDisk_TaskCompleted only when it has subscribers.
        /// </summary>
        private void OnExtendVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.ExtendVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results so the handler can read the reference.
                this.ExtendVirtualDisk_TaskCompleted(this, new ExtendVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int QueryVirtualDiskFragmentation(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // The returnval element is deserialized as an int into the first slot.
            object[] results = this.Invoke("QueryVirtualDiskFragmentation", new object[] {
                        _this,
                        name,
                        datacenter});
            // The (int) cast unboxes. The slot must hold a boxed int, and a null there throws
            // rather than giving zero.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVirtualDiskFragmentation(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // Begin form of the fragmentation query, paired with EndQueryVirtualDiskFragmentation.
            return this.BeginInvoke("QueryVirtualDiskFragmentation", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndQueryVirtualDiskFragmentation(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any fault. Only then is the int unboxed.
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing rule as the synchronous form.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVirtualDiskFragmentationAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Forwards with a null userState.
            this.QueryVirtualDiskFragmentationAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void QueryVirtualDiskFragmentationAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // Lazy creation, shared by both QueryVirtualDiskFragmentationAsync overloads.
            if ((this.QueryVirtualDiskFragmentationOperationCompleted == null)) {
                this.QueryVirtualDiskFragmentationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskFragmentationOperationCompleted);
            }
            // Three arguments in the same order as the attributed query method.
            this.InvokeAsync("QueryVirtualDiskFragmentation", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskFragmentationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the int-returning query.
        /// </summary>
        private void OnQueryVirtualDiskFragmentationOperationCompleted(object arg) {
            if ((this.QueryVirtualDiskFragmentationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive Results and read the int from it when the handler asks.
                this.QueryVirtualDiskFragmentationCompleted(this, new QueryVirtualDiskFragmentationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DefragmentVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Wraps name and datacenter in a DefragmentVirtualDisk element. The call blocks, and
            // nothing is returned.
            this.Invoke("DefragmentVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDefragmentVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // Begin form of the defragment, paired with EndDefragmentVirtualDisk.
            return this.BeginInvoke("DefragmentVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDefragmentVirtualDisk(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the defragment; the result array is discarded.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DefragmentVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Forwards with a null userState.
            this.DefragmentVirtualDiskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void DefragmentVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // Lazy creation, shared by both DefragmentVirtualDiskAsync overloads.
            if ((this.DefragmentVirtualDiskOperationCompleted == null)) {
                this.DefragmentVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentVirtualDiskOperationCompleted);
            }
            // userState comes back in the event args and is the handle CancelAsync uses for this
            // call.
            this.InvokeAsync("DefragmentVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, this.DefragmentVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the void defragment.
        /// </summary>
        private void OnDefragmentVirtualDiskOperationCompleted(object arg) {
            if ((this.DefragmentVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs is used because there is no result to pass on.
                this.DefragmentVirtualDiskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
