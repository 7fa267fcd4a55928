/*
 * Wraps the virtual-disk maintenance, storage refresh and snapshot SOAP operations of the
 * urn:vim25 service as client calls on VimService. Every operation comes in three calling styles,
 * all funnelled into the base SoapHttpClientProtocol by operation name: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based pair of Async
 * overloads through InvokeAsync. The event-based style shares per-operation state on the instance:
 * a SendOrPostCallback field created lazily on first use, and an On…Completed handler that turns
 * the raw InvokeCompletedEventArgs into a typed event. Operations named with a _Task suffix return
 * a ManagedObjectReference read from the response's returnval element, while their plain-named
 * counterparts return nothing.
 */
namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DefragmentVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Invoke serializes the array as a document/literal wrapped request whose element is
            // named after the operation, in the urn:vim25 namespace, and posts it with the
            // SOAPAction given in the attribute above. The array order must match the method's
            // parameter order, because the serializer maps entries by position. A SOAP fault from
            // the server surfaces here as an exception, so no result is returned in that case.
            object[] results = this.Invoke("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // The response holds one value, the returnval element, at index 0. If the server
            // leaves it out, the entry is null and the cast yields a null reference instead of
            // throwing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDefragmentVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must be
            // passed to EndDefragmentVirtualDisk_Task. The operation name must match the
            // attributed synchronous method, whose signature decides how the array is serialized.
            return this.BeginInvoke("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDefragmentVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the response arrives if it has not yet, and rethrows any
            // transport error or SOAP fault raised during the call. It must receive the
            // IAsyncResult from the matching Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DefragmentVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Passing null as userState keeps the call valid, but the caller then has no key with
            // which to tell concurrent calls apart or cancel this one.
            this.DefragmentVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void DefragmentVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // The callback delegate is built once and then reused for every later call. It is
            // cached in a field so that all calls of this operation share the same completion
            // route through OnDefragmentVirtualDisk_TaskOperationCompleted.
            if ((this.DefragmentVirtualDisk_TaskOperationCompleted == null)) {
                this.DefragmentVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentVirtualDisk_TaskOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the base class
            // posts the callback through the synchronization context captured here, so the
            // completion event runs on, for example, the UI thread that started it. A non-null
            // userState is the key that CancelAsync takes, so it should differ between calls that
            // are pending at the same time.
            this.InvokeAsync("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.DefragmentVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished asynchronous call of this operation. Its argument is always the
        /// InvokeCompletedEventArgs built by the base class, which carries results, error, cancel
        /// flag and userState together.
        /// </summary>
        private void OnDefragmentVirtualDisk_TaskOperationCompleted(object arg) {
            // If no handler is attached, the outcome, including any error, is silently dropped, so
            // callers should subscribe before calling the Async method.
            if ((this.DefragmentVirtualDisk_TaskCompleted != null)) {
                // The cast relies on the base class passing an InvokeCompletedEventArgs to every
                // callback registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args hold the raw results array so that the returned reference can be
                // read from index 0. If Error is set or Cancelled is true, that result must not be
                // read.
                this.DefragmentVirtualDisk_TaskCompleted(this, new DefragmentVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ShrinkVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, [System.Xml.Serialization.XmlIgnoreAttribute()] bool copySpecified) {
            // copySpecified follows the XmlSerializer Specified pattern: the copy element goes
            // into the request only when copySpecified is true. For example, copy = true with
            // copySpecified = false sends no copy element at all, leaving the server default in
            // force, while copy = false with copySpecified = true sends copy as false. Because of
            // its XmlIgnore attribute, copySpecified is never serialized as an element of its own.
            this.Invoke("ShrinkVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginShrinkVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, System.AsyncCallback callback, object asyncState) {
            // copySpecified carries no XmlIgnore attribute here, but the request is still
            // serialized using the synchronous ShrinkVirtualDisk signature, so the flag works the
            // same way.
            return this.BeginInvoke("ShrinkVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndShrinkVirtualDisk(System.IAsyncResult asyncResult) {
            // Nothing is returned, but EndInvoke still has to be called, both to finish the call
            // and to surface any fault the server raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ShrinkVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified) {
            // Forwards to the overload with a null userState.
            this.ShrinkVirtualDiskAsync(_this, name, datacenter, copy, copySpecified, null);
        }
        
        /// <remarks/>
        public void ShrinkVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, object userState) {
            // Shares the lazily created callback field with every other ShrinkVirtualDiskAsync
            // call on this instance.
            if ((this.ShrinkVirtualDiskOperationCompleted == null)) {
                this.ShrinkVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShrinkVirtualDiskOperationCompleted);
            }
            this.InvokeAsync("ShrinkVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, this.ShrinkVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posting context captured by InvokeAsync once a ShrinkVirtualDisk call
        /// finishes.
        /// </summary>
        private void OnShrinkVirtualDiskOperationCompleted(object arg) {
            if ((this.ShrinkVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No results array is passed, because the operation has no return value.
                // Subscribers learn only about success, an error or a cancellation, plus the
                // userState they supplied.
                this.ShrinkVirtualDiskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ShrinkVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, [System.Xml.Serialization.XmlIgnoreAttribute()] bool copySpecified) {
            // Sends the same parameters as ShrinkVirtualDisk, including the Specified handling of
            // copy, but under the _Task operation name, whose response carries a returnval
            // element.
            object[] results = this.Invoke("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified});
            // Index 0 holds the deserialized returnval, and it is null if the response has none.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginShrinkVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndShrinkVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ShrinkVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified) {
            // Same as the overload below with userState null.
            this.ShrinkVirtualDisk_TaskAsync(_this, name, datacenter, copy, copySpecified, null);
        }
        
        /// <remarks/>
        public void ShrinkVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, object userState) {
            // This uses a callback field separate from the one for ShrinkVirtualDisk, so
            // completions of the two operations never cross.
            if ((this.ShrinkVirtualDisk_TaskOperationCompleted == null)) {
                this.ShrinkVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShrinkVirtualDisk_TaskOperationCompleted);
            }
            // Completion is delivered through OnShrinkVirtualDisk_TaskOperationCompleted on the
            // context captured when this call was made.
            this.InvokeAsync("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, this.ShrinkVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ShrinkVirtualDisk_TaskCompleted only when at least one handler is attached.
        /// </summary>
        private void OnShrinkVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.ShrinkVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the full results array so that the returned reference at
                // index 0 can be exposed. Reading it is meaningful only if Error is null and
                // Cancelled is false.
                this.ShrinkVirtualDisk_TaskCompleted(this, new ShrinkVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InflateVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // This is the blocking form. A SOAP fault is thrown to the caller, and a successful
            // call returns nothing.
            this.Invoke("InflateVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInflateVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InflateVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInflateVirtualDisk(System.IAsyncResult asyncResult) {
            // Completes the Begin call and rethrows any failure it met.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InflateVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.InflateVirtualDiskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void InflateVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.InflateVirtualDiskOperationCompleted == null)) {
                this.InflateVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInflateVirtualDiskOperationCompleted);
            }
            this.InvokeAsync("InflateVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, this.InflateVirtualDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the untyped callback argument into the InflateVirtualDiskCompleted event.
        /// </summary>
        private void OnInflateVirtualDiskOperationCompleted(object arg) {
            if ((this.InflateVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs is enough here because the operation returns nothing, so
                // invokeArgs.Results is not passed on.
                this.InflateVirtualDiskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InflateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // The request has the same three parameters as InflateVirtualDisk, and the response is
            // read from its returnval element.
            object[] results = this.Invoke("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInflateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult is the only handle to this call, and it must reach
            // EndInflateVirtualDisk_Task.
            return this.BeginInvoke("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndInflateVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // Blocks until completion if needed, and rethrows faults before any result is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void InflateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.InflateVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void InflateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.InflateVirtualDisk_TaskOperationCompleted == null)) {
                this.InflateVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInflateVirtualDisk_TaskOperationCompleted);
            }
            // A non-null userState is also the key that CancelAsync uses for this pending call.
            this.InvokeAsync("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.InflateVirtualDisk_TaskOperationCompleted, userState);
        }
        
        private void OnInflateVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.InflateVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results together with error, cancel and state so that handlers can check
                // for failure before reading the reference at index 0.
                this.InflateVirtualDisk_TaskCompleted(this, new InflateVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ZeroFillVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Each request carries the target managed object _this first, then the disk name and
            // the datacenter reference, in this order.
            this.Invoke("ZeroFillVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZeroFillVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ZeroFillVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndZeroFillVirtualDisk(System.IAsyncResult asyncResult) {
            // Must be called to finish the call, even though there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ZeroFillVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.ZeroFillVirtualDiskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void ZeroFillVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.ZeroFillVirtualDiskOperationCompleted == null)) {
                this.ZeroFillVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZeroFillVirtualDiskOperationCompleted);
            }
            // The lazily created callback is the only way the result comes back in this style,
            // through ZeroFillVirtualDiskCompleted.
            this.InvokeAsync("ZeroFillVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter}, this.ZeroFillVirtualDiskOperationCompleted, userState);
        }
        
        private void OnZeroFillVirtualDiskOperationCompleted(object arg) {
            if ((this.ZeroFillVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZeroFillVirtualDiskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ZeroFillVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // The request matches ZeroFillVirtualDisk but is sent under the _Task operation name,
            // which returns a value.
            object[] results = this.Invoke("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginZeroFillVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // Pairs with EndZeroFillVirtualDisk_Task, which must receive the IAsyncResult returned
            // here.
            return this.BeginInvoke("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndZeroFillVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Returns null if the response has no returnval element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ZeroFillVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.ZeroFillVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void ZeroFillVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.ZeroFillVirtualDisk_TaskOperationCompleted == null)) {
                this.ZeroFillVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZeroFillVirtualDisk_TaskOperationCompleted);
            }
            // Completion comes back through OnZeroFillVirtualDisk_TaskOperationCompleted.
            this.InvokeAsync("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.ZeroFillVirtualDisk_TaskOperationCompleted, userState);
        }
        
        private void OnZeroFillVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.ZeroFillVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers must check Error and Cancelled before reading the result from the
                // wrapped results.
                this.ZeroFillVirtualDisk_TaskCompleted(this, new ZeroFillVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid) {
            // uuid is sent as a plain string element after datacenter. It is not checked or
            // reformatted on this side, so its format is up to the server.
            this.Invoke("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid, System.AsyncCallback callback, object asyncState) {
            // The four values must stay in the same order as the synchronous SetVirtualDiskUuid
            // parameters.
            return this.BeginInvoke("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetVirtualDiskUuid(System.IAsyncResult asyncResult) {
            // Finishes the call and rethrows any error, since there is no result to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid) {
            this.SetVirtualDiskUuidAsync(_this, name, datacenter, uuid, null);
        }
        
        /// <remarks/>
        public void SetVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid, object userState) {
            if ((this.SetVirtualDiskUuidOperationCompleted == null)) {
                this.SetVirtualDiskUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVirtualDiskUuidOperationCompleted);
            }
            // The same callback field is reused across calls. Distinct calls are told apart only
            // by their userState.
            this.InvokeAsync("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid}, this.SetVirtualDiskUuidOperationCompleted, userState);
        }
        
        private void OnSetVirtualDiskUuidOperationCompleted(object arg) {
            if ((this.SetVirtualDiskUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports completion with no result, because the operation returns nothing.
                this.SetVirtualDiskUuidCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // Takes the same three parameters as the other disk operations, and the answer is read
            // from the returnval element.
            object[] results = this.Invoke("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter});
            // The string cast yields null if the server sends no returnval.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // The result is obtained later through EndQueryVirtualDiskUuid.
            return this.BeginInvoke("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryVirtualDiskUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Rethrows any failure, and otherwise returns the string at index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.QueryVirtualDiskUuidAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void QueryVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.QueryVirtualDiskUuidOperationCompleted == null)) {
                this.QueryVirtualDiskUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskUuidOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskUuidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryVirtualDiskUuidCompleted with the results array, so the string can be read
        /// from index 0 once Error is null.
        /// </summary>
        private void OnQueryVirtualDiskUuidOperationCompleted(object arg) {
            if ((this.QueryVirtualDiskUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args keep Results so that handlers can read the string result.
                this.QueryVirtualDiskUuidCompleted(this, new QueryVirtualDiskUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskDimensionsChs QueryVirtualDiskGeometry(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            // The response's returnval is deserialized into a HostDiskDimensionsChs object, not
            // into a reference or a string.
            object[] results = this.Invoke("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter});
            // Yields null when no returnval element is present.
            return ((HostDiskDimensionsChs)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVirtualDiskGeometry(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            // The operation name must stay identical to the synchronous method so that the base
            // class finds its serialization metadata.
            return this.BeginInvoke("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskDimensionsChs EndQueryVirtualDiskGeometry(System.IAsyncResult asyncResult) {
            // Rethrows any failure, and otherwise returns the HostDiskDimensionsChs at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskDimensionsChs)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVirtualDiskGeometryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.QueryVirtualDiskGeometryAsync(_this, name, datacenter, null);
        }
        
        /// <remarks/>
        public void QueryVirtualDiskGeometryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            // The callback field is created on first use and shared by all later
            // QueryVirtualDiskGeometryAsync calls on this instance.
            if ((this.QueryVirtualDiskGeometryOperationCompleted == null)) {
                this.QueryVirtualDiskGeometryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskGeometryOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskGeometryOperationCompleted, userState);
        }
        
        private void OnQueryVirtualDiskGeometryOperationCompleted(object arg) {
            if ((this.QueryVirtualDiskGeometryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers get the raw results, and the HostDiskDimensionsChs value sits at index
                // 0.
                this.QueryVirtualDiskGeometryCompleted(this, new QueryVirtualDiskGeometryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageInfo(ManagedObjectReference _this) {
            // The only value sent is the target object _this, and the operation returns nothing.
            this.Invoke("RefreshStorageInfo", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Must be finished with EndRefreshStorageInfo, passing the returned IAsyncResult.
            return this.BeginInvoke("RefreshStorageInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshStorageInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshStorageInfoAsync(ManagedObjectReference _this) {
            // Calls the overload below with no userState.
            this.RefreshStorageInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshStorageInfoAsync(ManagedObjectReference _this, object userState) {
            // Creates the shared callback for this operation on first use only.
            if ((this.RefreshStorageInfoOperationCompleted == null)) {
                this.RefreshStorageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageInfoOperationCompleted);
            }
            // The request carries _this alone. The result comes back through
            // RefreshStorageInfoCompleted on the captured context.
            this.InvokeAsync("RefreshStorageInfo", new object[] {
                        _this}, this.RefreshStorageInfoOperationCompleted, userState);
        }
        
        private void OnRefreshStorageInfoOperationCompleted(object arg) {
            if ((this.RefreshStorageInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs carries no results, because the operation returns
                // nothing.
                this.RefreshStorageInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateSnapshot(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) {
            // memory and quiesce have no Specified companions, so both are always serialized, and
            // false is sent explicitly rather than omitted. The description string is sent after
            // name, in parameter order.
            object[] results = this.Invoke("CreateSnapshot", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce});
            // The reference comes from the returnval element at index 0, and it is null if that
            // element is missing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSnapshot(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, System.AsyncCallback callback, object asyncState) {
            // Pairs with EndCreateSnapshot. The five values must keep the order of the synchronous
            // CreateSnapshot signature.
            return this.BeginInvoke("CreateSnapshot", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateSnapshot(System.IAsyncResult asyncResult) {
            // Waits for the call if needed, and rethrows any SOAP fault before the reference is
            // read.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateSnapshotAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce) {
            // Forwards with a null userState, which leaves no key to cancel this call by.
            this.CreateSnapshotAsync(_this, name, description, memory, quiesce, null);
        }
        
        /// <remarks/>
        public void CreateSnapshotAsync(ManagedObjectReference _this, string name, string description, bool memory, bool quiesce, object userState) {
            if ((this.CreateSnapshotOperationCompleted == null)) {
                this.CreateSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSnapshotOperationCompleted);
            }
            // When the call ends, completion is posted through OnCreateSnapshotOperationCompleted
            // on the context captured here.
            this.InvokeAsync("CreateSnapshot", new object[] {
                        _this,
                        name,
                        description,
                        memory,
                        quiesce}, this.CreateSnapshotOperationCompleted, userState);
        }
        
        private void OnCreateSnapshotOperationCompleted(object arg) {
            if ((this.CreateSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers must check Error and Cancelled before reading the
                // ManagedObjectReference held in the wrapped results.
                this.CreateSnapshotCompleted(this, new CreateSnapshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
