/*
 * Exposes the host datastore, clock and diagnostic-partition operations of a SOAP service as
 * methods on the VimService proxy, each handing its work to the SoapHttpClientProtocol base class.
 * Each operation comes in up to four shapes that share one method-name string: a blocking call
 * through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based Async
 * overload through InvokeAsync, whose completion callback is created on first use and kept in a
 * per-operation field. The base class finds the SOAP metadata of the synchronous method by that
 * name string. The Begin, End and Async variants therefore rely on the synchronous method keeping
 * its name, parameter order and attributes. Replies come back as an object array whose first
 * element is cast to the declared return type.
 */
namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Sends a document-literal, wrapped SOAP request with SOAPAction urn:vim25/4.0. The three
        /// arguments become child elements of an ExtendVmfsDatastore wrapper in the urn:vim25
        /// namespace, and the reply element named returnval is deserialized as the return value.
        /// _this and datastore are both sent as managed object references exactly as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.ManagedObjectReference ExtendVmfsDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExtendSpec spec) {
            // The base class pairs array entries with this method's declared parameters by
            // position when it serializes them. Reordering the entries would put values under the
            // wrong element names, so the array must follow the signature order _this, datastore,
            // spec.
            object[] results = this.Invoke("ExtendVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec});
            // Invoke returns the deserialized outputs with the return value first. With one
            // returnval and no out parameters, the array holds that single value. This is a
            // reference cast, so a null element comes back as null instead of throwing.
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtendVmfsDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExtendSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must
            // later be passed to EndExtendVmfsDatastore. callback runs when the exchange finishes,
            // and asyncState is carried through unchanged for the caller.
            return this.BeginInvoke("ExtendVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.ManagedObjectReference EndExtendVmfsDatastore(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by BeginExtendVmfsDatastore finishes. SOAP
            // faults and transport errors from the exchange are raised here, not when the call is
            // started.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the synchronous path: element 0 holds the returnval.
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExtendVmfsDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExtendSpec spec) {
            // Passes null as userState, so the completion event reports a null UserState. Callers
            // that run several of these calls at once and need to tell them apart should use the
            // overload that takes userState.
            this.ExtendVmfsDatastoreAsync(_this, datastore, spec, null);
        }
        
        /// <remarks/>
        public void ExtendVmfsDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExtendSpec spec, object userState) {
            // The SendOrPostCallback is built on the first async call and then kept in the field,
            // so later calls reuse the same delegate instead of allocating one per request.
            if ((this.ExtendVmfsDatastoreOperationCompleted == null)) {
                this.ExtendVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVmfsDatastoreOperationCompleted);
            }
            // InvokeAsync returns at once. It captures the current synchronization context through
            // an AsyncOperation, and when the exchange ends it posts the stored callback there.
            // OnExtendVmfsDatastoreOperationCompleted therefore runs in the caller's context when
            // one exists, otherwise on a pool thread.
            this.InvokeAsync("ExtendVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, this.ExtendVmfsDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base class's completion data as a plain object and re-raises it as the
        /// operation's typed event. If no handler is attached, nothing is raised, and any Error
        /// carried by the completion goes unreported.
        /// </summary>
        private void OnExtendVmfsDatastoreOperationCompleted(object arg) {
            if ((this.ExtendVmfsDatastoreCompleted != null)) {
                // InvokeAsync passes an InvokeCompletedEventArgs to callbacks registered through
                // it, which makes this cast valid. The cast gives access to Results, Error,
                // Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed to the typed args together with the error and
                // cancel flags. This proxy is passed as sender, so one handler can serve several
                // proxy instances.
                this.ExtendVmfsDatastoreCompleted(this, new Vim25Api.ExtendVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request shape as ExtendVmfsDatastore, but the spec is a VmfsDatastoreExpandSpec and
        /// the wrapper element is ExpandVmfsDatastore. The two operations differ only in spec type
        /// and name string, so when editing one, keep each name string matched to its own method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.ManagedObjectReference ExpandVmfsDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExpandSpec spec) {
            // Arguments are listed in signature order so each lands under the element name of the
            // matching parameter.
            object[] results = this.Invoke("ExpandVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec});
            // A reference cast of the single returned value; a null element passes through as
            // null.
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExpandVmfsDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExpandSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begin half of the asynchronous pair. The returned IAsyncResult is the only handle
            // EndExpandVmfsDatastore accepts for collecting the reply.
            return this.BeginInvoke("ExpandVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.ManagedObjectReference EndExpandVmfsDatastore(System.IAsyncResult asyncResult) {
            // Waits if needed, then raises any fault from the exchange before the result is read.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the returnval, as in ExpandVmfsDatastore itself.
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExpandVmfsDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExpandSpec spec) {
            // Convenience overload that forwards with a null userState.
            this.ExpandVmfsDatastoreAsync(_this, datastore, spec, null);
        }
        
        /// <remarks/>
        public void ExpandVmfsDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, Vim25Api.VmfsDatastoreExpandSpec spec, object userState) {
            // Lazily creates the completion delegate once per proxy instance. Later calls reuse
            // it, so it must point at OnExpandVmfsDatastoreOperationCompleted and not at a sibling
            // handler.
            if ((this.ExpandVmfsDatastoreOperationCompleted == null)) {
                this.ExpandVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpandVmfsDatastoreOperationCompleted);
            }
            // The stored callback and userState go to the base class, which hands userState back
            // in the completion args. This lets a caller match completions to requests.
            this.InvokeAsync("ExpandVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, this.ExpandVmfsDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion into ExpandVmfsDatastoreCompletedEventArgs and raises
        /// ExpandVmfsDatastoreCompleted, but only when a handler is attached.
        /// </summary>
        private void OnExpandVmfsDatastoreOperationCompleted(object arg) {
            if ((this.ExpandVmfsDatastoreCompleted != null)) {
                // Cast is valid because the base class completes InvokeAsync calls with
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExpandVmfsDatastoreCompleted(this, new Vim25Api.ExpandVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference and a HostNasVolumeSpec. The wrapper element is
        /// CreateNasDatastore, and the new object's reference is read from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.ManagedObjectReference CreateNasDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.HostNasVolumeSpec spec) {
            // Two-element array in signature order: _this, then spec.
            object[] results = this.Invoke("CreateNasDatastore", new object[] {
                        _this,
                        spec});
            // Returns the reference from element 0 unchanged; null stays null.
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNasDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.HostNasVolumeSpec spec, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of CreateNasDatastore. callback and asyncState are handed to the
            // base class untouched.
            return this.BeginInvoke("CreateNasDatastore", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.ManagedObjectReference EndCreateNasDatastore(System.IAsyncResult asyncResult) {
            // Blocks until done and raises any fault before the cast below runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNasDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.HostNasVolumeSpec spec) {
            // Forwards with a null userState, so completion args carry no caller state.
            this.CreateNasDatastoreAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateNasDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.HostNasVolumeSpec spec, object userState) {
            // Completion delegate is created on first use and shared by every later
            // CreateNasDatastoreAsync call on this proxy.
            if ((this.CreateNasDatastoreOperationCompleted == null)) {
                this.CreateNasDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNasDatastoreOperationCompleted);
            }
            // Starts the call and returns at once. The result arrives only through
            // CreateNasDatastoreCompleted.
            this.InvokeAsync("CreateNasDatastore", new object[] {
                        _this,
                        spec}, this.CreateNasDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in CreateNasDatastoreCompletedEventArgs and raises the event when a
        /// handler is attached; otherwise the completion is discarded.
        /// </summary>
        private void OnCreateNasDatastoreOperationCompleted(object arg) {
            if ((this.CreateNasDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNasDatastoreCompleted(this, new Vim25Api.CreateNasDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both name and path travel as plain string elements in signature order. A null string is
        /// serialized per the XmlSerializer rules for the parameter, not checked here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.ManagedObjectReference CreateLocalDatastore(Vim25Api.ManagedObjectReference _this, string name, string path) {
            // Order matters: swapping name and path in this array would send each value under the
            // other's element name.
            object[] results = this.Invoke("CreateLocalDatastore", new object[] {
                        _this,
                        name,
                        path});
            // The returned reference comes from element 0, as in the other create operations.
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateLocalDatastore(Vim25Api.ManagedObjectReference _this, string name, string path, System.AsyncCallback callback, object asyncState) {
            // Begin half; the parameter order must match CreateLocalDatastore for the same
            // positional reason.
            return this.BeginInvoke("CreateLocalDatastore", new object[] {
                        _this,
                        name,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.ManagedObjectReference EndCreateLocalDatastore(System.IAsyncResult asyncResult) {
            // Raises any fault from the exchange, then exposes the deserialized outputs.
            object[] results = this.EndInvoke(asyncResult);
            return ((Vim25Api.ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateLocalDatastoreAsync(Vim25Api.ManagedObjectReference _this, string name, string path) {
            // Forwards with a null userState.
            this.CreateLocalDatastoreAsync(_this, name, path, null);
        }
        
        /// <remarks/>
        public void CreateLocalDatastoreAsync(Vim25Api.ManagedObjectReference _this, string name, string path, object userState) {
            // Builds the completion delegate once and caches it in its own field, separate from
            // the other operations' fields.
            if ((this.CreateLocalDatastoreOperationCompleted == null)) {
                this.CreateLocalDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateLocalDatastoreOperationCompleted);
            }
            // The name and path go out in the same order as the synchronous call.
            this.InvokeAsync("CreateLocalDatastore", new object[] {
                        _this,
                        name,
                        path}, this.CreateLocalDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateLocalDatastoreCompleted with typed args that wrap Results, but only when a
        /// handler is attached.
        /// </summary>
        private void OnCreateLocalDatastoreOperationCompleted(object arg) {
            if ((this.CreateLocalDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateLocalDatastoreCompleted(this, new Vim25Api.CreateLocalDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A void operation: there is no returnval attribute, and the reply carries no value the
        /// caller reads.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore) {
            // The object array Invoke returns is ignored because the operation has no outputs.
            // Faults still surface as exceptions from Invoke.
            this.Invoke("RemoveDatastore", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDatastore(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Begin half of RemoveDatastore; the IAsyncResult must be passed to
            // EndRemoveDatastore.
            return this.BeginInvoke("RemoveDatastore", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveDatastore(System.IAsyncResult asyncResult) {
            // Called only to wait for completion and raise any fault. The returned array is
            // discarded because there is no result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore) {
            // Forwards with a null userState.
            this.RemoveDatastoreAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void RemoveDatastoreAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.ManagedObjectReference datastore, object userState) {
            // Completion delegate is created lazily once and reused.
            if ((this.RemoveDatastoreOperationCompleted == null)) {
                this.RemoveDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDatastoreOperationCompleted);
            }
            // Starts the removal asynchronously; completion is reported through
            // RemoveDatastoreCompleted.
            this.InvokeAsync("RemoveDatastore", new object[] {
                        _this,
                        datastore}, this.RemoveDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no return value there is nothing typed to expose. This handler builds a plain
        /// AsyncCompletedEventArgs and drops Results, instead of using an operation-specific args
        /// type.
        /// </summary>
        private void OnRemoveDatastoreOperationCompleted(object arg) {
            if ((this.RemoveDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are forwarded. Handlers should check Error
                // to learn whether the removal failed.
                this.RemoveDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation with two string parameters that follow _this. They are serialized in the
        /// order userName, password under their parameter names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureDatastorePrincipal(Vim25Api.ManagedObjectReference _this, string userName, string password) {
            // The returned array is ignored since the operation yields nothing. Only exceptions
            // report failure.
            this.Invoke("ConfigureDatastorePrincipal", new object[] {
                        _this,
                        userName,
                        password});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureDatastorePrincipal(Vim25Api.ManagedObjectReference _this, string userName, string password, System.AsyncCallback callback, object asyncState) {
            // Begin half; arguments are in the same order as the synchronous method.
            return this.BeginInvoke("ConfigureDatastorePrincipal", new object[] {
                        _this,
                        userName,
                        password}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConfigureDatastorePrincipal(System.IAsyncResult asyncResult) {
            // Waits and raises any fault; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConfigureDatastorePrincipalAsync(Vim25Api.ManagedObjectReference _this, string userName, string password) {
            // Forwards with a null userState.
            this.ConfigureDatastorePrincipalAsync(_this, userName, password, null);
        }
        
        /// <remarks/>
        public void ConfigureDatastorePrincipalAsync(Vim25Api.ManagedObjectReference _this, string userName, string password, object userState) {
            // Completion delegate is created once and cached per proxy.
            if ((this.ConfigureDatastorePrincipalOperationCompleted == null)) {
                this.ConfigureDatastorePrincipalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureDatastorePrincipalOperationCompleted);
            }
            // Starts the call and returns at once; completion arrives through
            // ConfigureDatastorePrincipalCompleted.
            this.InvokeAsync("ConfigureDatastorePrincipal", new object[] {
                        _this,
                        userName,
                        password}, this.ConfigureDatastorePrincipalOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void-operation handler: raises the event with AsyncCompletedEventArgs, which carries no
        /// Results.
        /// </summary>
        private void OnConfigureDatastorePrincipalOperationCompleted(object arg) {
            if ((this.ConfigureDatastorePrincipalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error carries any fault from the exchange. Without a handler attached, that
                // fault is never observed.
                this.ConfigureDatastorePrincipalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a HostDateTimeConfig object, serialized by XmlSerializer from its public members,
        /// under the config element; nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDateTimeConfig(Vim25Api.ManagedObjectReference _this, Vim25Api.HostDateTimeConfig config) {
            // The returned array is ignored; success is signalled only by the absence of an
            // exception.
            this.Invoke("UpdateDateTimeConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDateTimeConfig(Vim25Api.ManagedObjectReference _this, Vim25Api.HostDateTimeConfig config, System.AsyncCallback callback, object asyncState) {
            // Begin half of UpdateDateTimeConfig, with the same argument order.
            return this.BeginInvoke("UpdateDateTimeConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateDateTimeConfig(System.IAsyncResult asyncResult) {
            // Raises any fault from the exchange; no result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateDateTimeConfigAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.HostDateTimeConfig config) {
            // Forwards with a null userState.
            this.UpdateDateTimeConfigAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateDateTimeConfigAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.HostDateTimeConfig config, object userState) {
            // Lazily creates and caches the completion delegate.
            if ((this.UpdateDateTimeConfigOperationCompleted == null)) {
                this.UpdateDateTimeConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTimeConfigOperationCompleted);
            }
            // Asynchronous send of the config; the outcome arrives through
            // UpdateDateTimeConfigCompleted.
            this.InvokeAsync("UpdateDateTimeConfig", new object[] {
                        _this,
                        config}, this.UpdateDateTimeConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void-operation handler that forwards Error, Cancelled and UserState only.
        /// </summary>
        private void OnUpdateDateTimeConfigOperationCompleted(object arg) {
            if ((this.UpdateDateTimeConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateTimeConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference. The reply's returnval elements are deserialized into an
        /// array of HostDateTimeSystemTimeZone.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.HostDateTimeSystemTimeZone[] QueryAvailableTimeZones(Vim25Api.ManagedObjectReference _this) {
            // Single-element argument array holding just _this.
            object[] results = this.Invoke("QueryAvailableTimeZones", new object[] {
                        _this});
            // Array cast of element 0. A null element passes through as null, so callers may see
            // null as well as an empty array.
            return ((Vim25Api.HostDateTimeSystemTimeZone[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailableTimeZones(Vim25Api.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half; only _this is sent.
            return this.BeginInvoke("QueryAvailableTimeZones", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.HostDateTimeSystemTimeZone[] EndQueryAvailableTimeZones(System.IAsyncResult asyncResult) {
            // Raises any fault, then yields the deserialized outputs.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the synchronous method.
            return ((Vim25Api.HostDateTimeSystemTimeZone[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryAvailableTimeZonesAsync(Vim25Api.ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.QueryAvailableTimeZonesAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryAvailableTimeZonesAsync(Vim25Api.ManagedObjectReference _this, object userState) {
            // Completion delegate is created on first use and kept.
            if ((this.QueryAvailableTimeZonesOperationCompleted == null)) {
                this.QueryAvailableTimeZonesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableTimeZonesOperationCompleted);
            }
            // Starts the query; the array arrives through the typed
            // QueryAvailableTimeZonesCompleted args.
            this.InvokeAsync("QueryAvailableTimeZones", new object[] {
                        _this}, this.QueryAvailableTimeZonesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results in QueryAvailableTimeZonesCompletedEventArgs so handlers get the array
        /// together with Error and Cancelled.
        /// </summary>
        private void OnQueryAvailableTimeZonesOperationCompleted(object arg) {
            if ((this.QueryAvailableTimeZonesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAvailableTimeZonesCompleted(this, new Vim25Api.QueryAvailableTimeZonesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the target's clock value as a System.DateTime read from the returnval element,
        /// which XmlSerializer parses as an xs:dateTime.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.DateTime QueryDateTime(Vim25Api.ManagedObjectReference _this) {
            // Only _this is sent.
            object[] results = this.Invoke("QueryDateTime", new object[] {
                        _this});
            // DateTime is a value type, so this is an unboxing conversion. A null element would
            // throw NullReferenceException instead of yielding a default value.
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryDateTime(Vim25Api.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half of QueryDateTime.
            return this.BeginInvoke("QueryDateTime", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndQueryDateTime(System.IAsyncResult asyncResult) {
            // Waits, raises any fault, then returns the outputs for unboxing.
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as the synchronous path; the same null rule applies.
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void QueryDateTimeAsync(Vim25Api.ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.QueryDateTimeAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryDateTimeAsync(Vim25Api.ManagedObjectReference _this, object userState) {
            // Completion delegate is created once and reused.
            if ((this.QueryDateTimeOperationCompleted == null)) {
                this.QueryDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDateTimeOperationCompleted);
            }
            // Starts the query; the DateTime arrives through QueryDateTimeCompletedEventArgs.
            this.InvokeAsync("QueryDateTime", new object[] {
                        _this}, this.QueryDateTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryDateTimeCompleted with typed args wrapping Results when a handler is
        /// attached.
        /// </summary>
        private void OnQueryDateTimeOperationCompleted(object arg) {
            if ((this.QueryDateTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDateTimeCompleted(this, new Vim25Api.QueryDateTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// XmlSerializer writes dateTime as xs:dateTime and uses its Kind to choose the offset. A
        /// Utc value at 12:00 is written with a Z suffix, a Local value with the machine's offset,
        /// and an Unspecified value with none. The Kind of the value passed in therefore decides
        /// how the receiver reads it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDateTime(Vim25Api.ManagedObjectReference _this, System.DateTime dateTime) {
            // The returned array is ignored because the operation has no outputs.
            this.Invoke("UpdateDateTime", new object[] {
                        _this,
                        dateTime});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDateTime(Vim25Api.ManagedObjectReference _this, System.DateTime dateTime, System.AsyncCallback callback, object asyncState) {
            // Begin half; the same Kind rule applies to dateTime.
            return this.BeginInvoke("UpdateDateTime", new object[] {
                        _this,
                        dateTime}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateDateTime(System.IAsyncResult asyncResult) {
            // Raises any fault; nothing to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateDateTimeAsync(Vim25Api.ManagedObjectReference _this, System.DateTime dateTime) {
            // Forwards with a null userState.
            this.UpdateDateTimeAsync(_this, dateTime, null);
        }
        
        /// <remarks/>
        public void UpdateDateTimeAsync(Vim25Api.ManagedObjectReference _this, System.DateTime dateTime, object userState) {
            // Lazily creates and caches the completion delegate.
            if ((this.UpdateDateTimeOperationCompleted == null)) {
                this.UpdateDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTimeOperationCompleted);
            }
            // Sends the value asynchronously; the outcome arrives through UpdateDateTimeCompleted.
            this.InvokeAsync("UpdateDateTime", new object[] {
                        _this,
                        dateTime}, this.UpdateDateTimeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void-operation handler that builds AsyncCompletedEventArgs without Results.
        /// </summary>
        private void OnUpdateDateTimeOperationCompleted(object arg) {
            if ((this.UpdateDateTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDateTimeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the target reference and expects no return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDateTimeSystem(Vim25Api.ManagedObjectReference _this) {
            // The returned array is ignored; only an exception reports failure.
            this.Invoke("RefreshDateTimeSystem", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshDateTimeSystem(Vim25Api.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half of RefreshDateTimeSystem.
            return this.BeginInvoke("RefreshDateTimeSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshDateTimeSystem(System.IAsyncResult asyncResult) {
            // Waits and raises any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshDateTimeSystemAsync(Vim25Api.ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RefreshDateTimeSystemAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshDateTimeSystemAsync(Vim25Api.ManagedObjectReference _this, object userState) {
            // Completion delegate is created once per proxy.
            if ((this.RefreshDateTimeSystemOperationCompleted == null)) {
                this.RefreshDateTimeSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDateTimeSystemOperationCompleted);
            }
            // Starts the call; completion arrives through RefreshDateTimeSystemCompleted.
            this.InvokeAsync("RefreshDateTimeSystem", new object[] {
                        _this}, this.RefreshDateTimeSystemOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Error, Cancelled and UserState only, since there is no result.
        /// </summary>
        private void OnRefreshDateTimeSystemOperationCompleted(object arg) {
            if ((this.RefreshDateTimeSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshDateTimeSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only _this and returns the returnval elements as a HostDiagnosticPartition array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.HostDiagnosticPartition[] QueryAvailablePartition(Vim25Api.ManagedObjectReference _this) {
            // Single-element argument array.
            object[] results = this.Invoke("QueryAvailablePartition", new object[] {
                        _this});
            // Array cast of element 0; null passes through unchanged.
            return ((Vim25Api.HostDiagnosticPartition[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailablePartition(Vim25Api.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin half; only _this is sent.
            return this.BeginInvoke("QueryAvailablePartition", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.HostDiagnosticPartition[] EndQueryAvailablePartition(System.IAsyncResult asyncResult) {
            // Raises any fault before the outputs are read.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the synchronous call.
            return ((Vim25Api.HostDiagnosticPartition[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryAvailablePartitionAsync(Vim25Api.ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.QueryAvailablePartitionAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryAvailablePartitionAsync(Vim25Api.ManagedObjectReference _this, object userState) {
            // Completion delegate is created lazily and cached.
            if ((this.QueryAvailablePartitionOperationCompleted == null)) {
                this.QueryAvailablePartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailablePartitionOperationCompleted);
            }
            // Starts the query; the array arrives through
            // QueryAvailablePartitionCompletedEventArgs.
            this.InvokeAsync("QueryAvailablePartition", new object[] {
                        _this}, this.QueryAvailablePartitionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results in typed args and raises QueryAvailablePartitionCompleted when a handler
        /// is attached.
        /// </summary>
        private void OnQueryAvailablePartitionOperationCompleted(object arg) {
            if ((this.QueryAvailablePartitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAvailablePartitionCompleted(this, new Vim25Api.QueryAvailablePartitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a HostScsiDiskPartition value, serialized from its public members, under the
        /// partition element; nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectActivePartition(Vim25Api.ManagedObjectReference _this, Vim25Api.HostScsiDiskPartition partition) {
            // The returned array is ignored.
            this.Invoke("SelectActivePartition", new object[] {
                        _this,
                        partition});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectActivePartition(Vim25Api.ManagedObjectReference _this, Vim25Api.HostScsiDiskPartition partition, System.AsyncCallback callback, object asyncState) {
            // Begin half with the same argument order.
            return this.BeginInvoke("SelectActivePartition", new object[] {
                        _this,
                        partition}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSelectActivePartition(System.IAsyncResult asyncResult) {
            // Waits and raises any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SelectActivePartitionAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.HostScsiDiskPartition partition) {
            // Forwards with a null userState.
            this.SelectActivePartitionAsync(_this, partition, null);
        }
        
        /// <remarks/>
        public void SelectActivePartitionAsync(Vim25Api.ManagedObjectReference _this, Vim25Api.HostScsiDiskPartition partition, object userState) {
            // Completion delegate is created once and reused.
            if ((this.SelectActivePartitionOperationCompleted == null)) {
                this.SelectActivePartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectActivePartitionOperationCompleted);
            }
            // Starts the call; completion arrives through SelectActivePartitionCompleted.
            this.InvokeAsync("SelectActivePartition", new object[] {
                        _this,
                        partition}, this.SelectActivePartitionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void-operation handler: plain AsyncCompletedEventArgs, no Results.
        /// </summary>
        private void OnSelectActivePartitionOperationCompleted(object arg) {
            if ((this.SelectActivePartitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectActivePartitionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends two strings after _this, in the order storageType then diagnosticType, and returns
        /// the returnval elements as an array of HostDiagnosticPartitionCreateOption.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Vim25Api.HostDiagnosticPartitionCreateOption[] QueryPartitionCreateOptions(Vim25Api.ManagedObjectReference _this, string storageType, string diagnosticType) {
            // Both strings sit in signature order; swapping them would send each under the other's
            // element name.
            object[] results = this.Invoke("QueryPartitionCreateOptions", new object[] {
                        _this,
                        storageType,
                        diagnosticType});
            // Array cast of element 0; a null element is returned as null.
            return ((Vim25Api.HostDiagnosticPartitionCreateOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPartitionCreateOptions(Vim25Api.ManagedObjectReference _this, string storageType, string diagnosticType, System.AsyncCallback callback, object asyncState) {
            // Begin half, with arguments in the synchronous order.
            return this.BeginInvoke("QueryPartitionCreateOptions", new object[] {
                        _this,
                        storageType,
                        diagnosticType}, callback, asyncState);
        }
        
        /// <remarks/>
        public Vim25Api.HostDiagnosticPartitionCreateOption[] EndQueryPartitionCreateOptions(System.IAsyncResult asyncResult) {
            // Raises any fault, then yields the outputs for the same array cast as the synchronous
            // method.
            object[] results = this.EndInvoke(asyncResult);
            return ((Vim25Api.HostDiagnosticPartitionCreateOption[])(results[0]));
        }
    }
}
