/*
 * Wraps a set of remote SOAP operations: reading target capabilities, setting a custom value,
 * registering, finding, updating and unregistering extensions, reading and setting a public key,
 * and moving or copying datastore files in plain and _Task forms. Each operation comes in three
 * calling styles that share one wire contract: a blocking call through Invoke, a Begin/End pair
 * through BeginInvoke and EndInvoke, and an event-based Async call through InvokeAsync. The
 * event-based style lazily creates one SendOrPostCallback field per operation and routes
 * completion into a private On...OperationCompleted method, which raises the matching ...Completed
 * event. The operation name string and argument order must stay identical across all three styles
 * for each operation.
 */
namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion relay for the event-based QueryConfigTarget call. InvokeAsync runs it with an
        /// InvokeCompletedEventArgs that carries the decoded results, any error, the cancel flag
        /// and the caller's state.
        /// </summary>
        private void OnQueryConfigTargetOperationCompleted(object arg) {
                // With no subscriber the outcome, including any error, is dropped without being
                // surfaced anywhere.
                if ((this.QueryConfigTargetCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // The raw object[] results go to the typed event-args class, which does its
                    // own cast. A failed call still raises the event, with Error set, so handlers
                    // should check Error before reading the result.
                    this.QueryConfigTargetCompleted(this, new QueryConfigTargetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Document/literal, wrapped: the request becomes one urn:vim25 element named after the
        /// operation, with each argument as a child element in parameter order. The first argument
        /// sets the SOAPAction header. BeginInvoke and InvokeAsync look the operation up by this
        /// method's name, so these attributes govern every calling style of
        /// QueryTargetCapabilities.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostCapability QueryTargetCapabilities(ManagedObjectReference _this, ManagedObjectReference host) {
            // This call blocks until the reply arrives. A SOAP fault surfaces as an exception from
            // Invoke, so the cast below only runs after a successful reply.
            object[] results = this.Invoke("QueryTargetCapabilities", new object[] {
                        _this,
                        host});
            // results[0] holds the element mapped by the returnval attribute. If the reply omits
            // it, the slot is null and the cast yields null rather than throwing.
            return ((HostCapability)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The returned IAsyncResult must later be passed
        /// to EndQueryTargetCapabilities to collect the reply or the error.
        /// </summary>
        public System.IAsyncResult BeginQueryTargetCapabilities(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryTargetCapabilities", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks until the call started by BeginQueryTargetCapabilities has finished. It
        /// rethrows any fault here, so errors from the background call appear at this point, not at
        /// Begin.
        /// </summary>
        public HostCapability EndQueryTargetCapabilities(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostCapability)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so handlers of the completed event cannot tell overlapping
        /// calls apart by their state.
        /// </summary>
        public void QueryTargetCapabilitiesAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryTargetCapabilitiesAsync(_this, host, null);
        }
        
        public void QueryTargetCapabilitiesAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate is built on first use and reused afterwards, so repeated calls share
            // one callback instance instead of creating a new one each time.
            if ((this.QueryTargetCapabilitiesOperationCompleted == null)) {
                this.QueryTargetCapabilitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryTargetCapabilitiesOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply arrives, the stored callback runs, which
            // reaches OnQueryTargetCapabilitiesOperationCompleted, and userState comes back
            // unchanged in the event args.
            this.InvokeAsync("QueryTargetCapabilities", new object[] {
                        _this,
                        host}, this.QueryTargetCapabilitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// The Results array is forwarded rather than cast here.
        /// QueryTargetCapabilitiesCompletedEventArgs is left to expose element 0 to subscribers.
        /// </summary>
        private void OnQueryTargetCapabilitiesOperationCompleted(object arg) {
                if ((this.QueryTargetCapabilitiesCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.QueryTargetCapabilitiesCompleted(this, new QueryTargetCapabilitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// No return attribute appears here because the operation has no result. The reply carries
        /// no return element, and the synchronous, Begin/End and Async wrappers below all discard
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setCustomValue(ManagedObjectReference _this, string key, string value) {
            // key and value go out as plain strings in that order after _this. A null string is
            // handed to the serializer as it is; nothing is checked before sending.
            this.Invoke("setCustomValue", new object[] {
                        _this,
                        key,
                        value});
        }
        
        /// <summary>
        /// The same three-argument order as setCustomValue must be kept here, because the server
        /// matches child elements by the wrapped operation's schema.
        /// </summary>
        public System.IAsyncResult BeginsetCustomValue(ManagedObjectReference _this, string key, string value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setCustomValue", new object[] {
                        _this,
                        key,
                        value}, callback, asyncState);
        }
        
        /// <summary>
        /// Although nothing is returned, this call is still required: it is where a fault from the
        /// background call is rethrown, and calling it completes the Begin/End pair.
        /// </summary>
        public void EndsetCustomValue(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that always uses a null state object.
        /// </summary>
        public void setCustomValueAsync(ManagedObjectReference _this, string key, string value) {
            this.setCustomValueAsync(_this, key, value, null);
        }
        
        public void setCustomValueAsync(ManagedObjectReference _this, string key, string value, object userState) {
            // Lazily caches the bridge delegate from InvokeAsync to
            // OnsetCustomValueOperationCompleted.
            if ((this.setCustomValueOperationCompleted == null)) {
                this.setCustomValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetCustomValueOperationCompleted);
            }
            this.InvokeAsync("setCustomValue", new object[] {
                        _this,
                        key,
                        value}, this.setCustomValueOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation, so only the error, cancel flag and user state are forwarded. A plain
        /// AsyncCompletedEventArgs is enough, and invokeArgs.Results is ignored.
        /// </summary>
        private void OnsetCustomValueOperationCompleted(object arg) {
                if ((this.setCustomValueCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    // Subscribers learn of success only through a null Error and Cancelled being
                    // false.
                    this.setCustomValueCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Takes only the target reference and the extension key string. It returns nothing, so the
        /// absence of an exception is the sole sign that the call succeeded.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterExtension(ManagedObjectReference _this, string extensionKey) {
            // Argument order (_this, extensionKey) is fixed by the wrapped request element.
            // Reordering it would send the values under the wrong child names.
            this.Invoke("UnregisterExtension", new object[] {
                        _this,
                        extensionKey});
        }
        
        /// <summary>
        /// This Begin form and EndUnregisterExtension must be used as a pair on the same
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginUnregisterExtension(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterExtension", new object[] {
                        _this,
                        extensionKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows a fault from the background unregister call, if there was one.
        /// </summary>
        public void EndUnregisterExtension(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UnregisterExtensionAsync(ManagedObjectReference _this, string extensionKey) {
            this.UnregisterExtensionAsync(_this, extensionKey, null);
        }
        
        public void UnregisterExtensionAsync(ManagedObjectReference _this, string extensionKey, object userState) {
            // Built once per client instance, then reused by every later UnregisterExtensionAsync
            // call.
            if ((this.UnregisterExtensionOperationCompleted == null)) {
                this.UnregisterExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterExtensionOperationCompleted);
            }
            this.InvokeAsync("UnregisterExtension", new object[] {
                        _this,
                        extensionKey}, this.UnregisterExtensionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UnregisterExtensionCompleted with the plain completion args, since the operation
        /// has no result.
        /// </summary>
        private void OnUnregisterExtensionOperationCompleted(object arg) {
                if ((this.UnregisterExtensionCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.UnregisterExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// The result element is named returnval in the reply and is deserialized as an Extension.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Extension FindExtension(ManagedObjectReference _this, string extensionKey) {
            // Looks up one extension by key string. The reply is read into a one-element results
            // array.
            object[] results = this.Invoke("FindExtension", new object[] {
                        _this,
                        extensionKey});
            // If the reply holds no returnval element, results[0] is null and the caller receives
            // null. Callers should check for this rather than assume a found extension.
            return ((Extension)(results[0]));
        }
        
        /// <summary>
        /// The extensionKey passed here is sent exactly as in FindExtension. Only the moment at
        /// which the reply is read differs.
        /// </summary>
        public System.IAsyncResult BeginFindExtension(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindExtension", new object[] {
                        _this,
                        extensionKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Same cast as the blocking form, so a missing element again yields null after EndInvoke
        /// has rethrown any fault.
        /// </summary>
        public Extension EndFindExtension(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Extension)(results[0]));
        }
        
        /// <summary>
        /// Null-state overload of FindExtensionAsync.
        /// </summary>
        public void FindExtensionAsync(ManagedObjectReference _this, string extensionKey) {
            this.FindExtensionAsync(_this, extensionKey, null);
        }
        
        public void FindExtensionAsync(ManagedObjectReference _this, string extensionKey, object userState) {
            // The callback is created only while the field is still null, so it is set up at most
            // once unless the field is cleared.
            if ((this.FindExtensionOperationCompleted == null)) {
                this.FindExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindExtensionOperationCompleted);
            }
            this.InvokeAsync("FindExtension", new object[] {
                        _this,
                        extensionKey}, this.FindExtensionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results in FindExtensionCompletedEventArgs, which gives handlers typed access to
        /// the found Extension.
        /// </summary>
        private void OnFindExtensionOperationCompleted(object arg) {
                if ((this.FindExtensionCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.FindExtensionCompleted(this, new FindExtensionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Sends a whole Extension object, which XmlSerializer writes as one child element under
        /// the wrapped request. Nothing comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterExtension(ManagedObjectReference _this, Extension extension) {
            // The extension object is serialized as it stands when Invoke runs. Changing it while
            // the call is in progress is not guarded against here.
            this.Invoke("RegisterExtension", new object[] {
                        _this,
                        extension});
        }
        
        /// <summary>
        /// Non-blocking form of RegisterExtension. The serialization rules come from the attributes
        /// on the synchronous method with the same operation name.
        /// </summary>
        public System.IAsyncResult BeginRegisterExtension(ManagedObjectReference _this, Extension extension, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterExtension", new object[] {
                        _this,
                        extension}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the pair and rethrows any fault raised during registration.
        /// </summary>
        public void EndRegisterExtension(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Uses a null userState.
        /// </summary>
        public void RegisterExtensionAsync(ManagedObjectReference _this, Extension extension) {
            this.RegisterExtensionAsync(_this, extension, null);
        }
        
        public void RegisterExtensionAsync(ManagedObjectReference _this, Extension extension, object userState) {
            // Lazily wires InvokeAsync completion to OnRegisterExtensionOperationCompleted.
            if ((this.RegisterExtensionOperationCompleted == null)) {
                this.RegisterExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterExtensionOperationCompleted);
            }
            this.InvokeAsync("RegisterExtension", new object[] {
                        _this,
                        extension}, this.RegisterExtensionOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result to expose, so only error, cancellation and state reach
        /// RegisterExtensionCompleted.
        /// </summary>
        private void OnRegisterExtensionOperationCompleted(object arg) {
                if ((this.RegisterExtensionCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.RegisterExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Has the same shape as RegisterExtension: one target reference and one Extension, with no
        /// return value. The two differ only in the operation name string sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateExtension(ManagedObjectReference _this, Extension extension) {
            // Because only the operation name separates this from RegisterExtension, a wrong name
            // string would silently perform the other operation with the same payload.
            this.Invoke("UpdateExtension", new object[] {
                        _this,
                        extension});
        }
        
        /// <summary>
        /// Starts UpdateExtension in the background. Collect the outcome with EndUpdateExtension.
        /// </summary>
        public System.IAsyncResult BeginUpdateExtension(ManagedObjectReference _this, Extension extension, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateExtension", new object[] {
                        _this,
                        extension}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the update call.
        /// </summary>
        public void EndUpdateExtension(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload of UpdateExtensionAsync.
        /// </summary>
        public void UpdateExtensionAsync(ManagedObjectReference _this, Extension extension) {
            this.UpdateExtensionAsync(_this, extension, null);
        }
        
        public void UpdateExtensionAsync(ManagedObjectReference _this, Extension extension, object userState) {
            // One delegate per client is stored in UpdateExtensionOperationCompleted and reused by
            // every later call.
            if ((this.UpdateExtensionOperationCompleted == null)) {
                this.UpdateExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateExtensionOperationCompleted);
            }
            this.InvokeAsync("UpdateExtension", new object[] {
                        _this,
                        extension}, this.UpdateExtensionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards only error, cancel flag and state, because UpdateExtension returns nothing.
        /// </summary>
        private void OnUpdateExtensionOperationCompleted(object arg) {
                if ((this.UpdateExtensionCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.UpdateExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Takes only the target reference. The single result is a string read from the returnval
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GetPublicKey(ManagedObjectReference _this) {
            // The argument array has one element, so the request body has one child under the
            // wrapped element.
            object[] results = this.Invoke("GetPublicKey", new object[] {
                        _this});
            // A missing return element gives null, not an empty string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin form with no arguments besides the target, the callback and the state.
        /// </summary>
        public System.IAsyncResult BeginGetPublicKey(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublicKey", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the GetPublicKey reply is available, then casts element 0 to string.
        /// </summary>
        public string EndGetPublicKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetPublicKeyAsync(ManagedObjectReference _this) {
            this.GetPublicKeyAsync(_this, null);
        }
        
        public void GetPublicKeyAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the callback for OnGetPublicKeyOperationCompleted.
            if ((this.GetPublicKeyOperationCompleted == null)) {
                this.GetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublicKeyOperationCompleted);
            }
            this.InvokeAsync("GetPublicKey", new object[] {
                        _this}, this.GetPublicKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results on so that GetPublicKeyCompletedEventArgs can hand the string to
        /// subscribers.
        /// </summary>
        private void OnGetPublicKeyOperationCompleted(object arg) {
                if ((this.GetPublicKeyCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.GetPublicKeyCompleted(this, new GetPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Sends two strings after the target, in the order extensionKey then publicKey. The reply
        /// is empty.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetPublicKey(ManagedObjectReference _this, string extensionKey, string publicKey) {
            // Swapping the two string arguments would still serialize without error, because both
            // are strings. The parameter order here is therefore the only guard.
            this.Invoke("SetPublicKey", new object[] {
                        _this,
                        extensionKey,
                        publicKey});
        }
        
        /// <summary>
        /// Keeps the same extensionKey and publicKey order as SetPublicKey.
        /// </summary>
        public System.IAsyncResult BeginSetPublicKey(ManagedObjectReference _this, string extensionKey, string publicKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetPublicKey", new object[] {
                        _this,
                        extensionKey,
                        publicKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the pair and rethrows a fault from SetPublicKey.
        /// </summary>
        public void EndSetPublicKey(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload.
        /// </summary>
        public void SetPublicKeyAsync(ManagedObjectReference _this, string extensionKey, string publicKey) {
            this.SetPublicKeyAsync(_this, extensionKey, publicKey, null);
        }
        
        public void SetPublicKeyAsync(ManagedObjectReference _this, string extensionKey, string publicKey, object userState) {
            // One cached delegate per client for SetPublicKey completions.
            if ((this.SetPublicKeyOperationCompleted == null)) {
                this.SetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPublicKeyOperationCompleted);
            }
            this.InvokeAsync("SetPublicKey", new object[] {
                        _this,
                        extensionKey,
                        publicKey}, this.SetPublicKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Plain completion args are used because the operation yields no value.
        /// </summary>
        private void OnSetPublicKeyOperationCompleted(object arg) {
                if ((this.SetPublicKeyCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.SetPublicKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// The ignored forceSpecified parameter follows XmlSerializer's Specified pattern: force is
        /// written into the request only when forceSpecified is true. With forceSpecified false,
        /// force=true is silently left out of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveDatastoreFile(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Seven values in fixed order. The two datacenter references and forceSpecified pass
            // through as given, and forceSpecified controls serialization rather than appearing on
            // the wire itself.
            this.Invoke("MoveDatastoreFile", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
        }
        
        /// <summary>
        /// forceSpecified has no XmlIgnore here, but BeginInvoke resolves the operation through the
        /// synchronous MoveDatastoreFile method, whose attributes decide how force is written.
        /// </summary>
        public System.IAsyncResult BeginMoveDatastoreFile(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveDatastoreFile", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the background move. There is no value to return.
        /// </summary>
        public void EndMoveDatastoreFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes all seven arguments through and appends a null userState.
        /// </summary>
        public void MoveDatastoreFileAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.MoveDatastoreFileAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        public void MoveDatastoreFileAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            // Lazily creates the bridge to OnMoveDatastoreFileOperationCompleted.
            if ((this.MoveDatastoreFileOperationCompleted == null)) {
                this.MoveDatastoreFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDatastoreFileOperationCompleted);
            }
            this.InvokeAsync("MoveDatastoreFile", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.MoveDatastoreFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result, so a plain AsyncCompletedEventArgs reports only error, cancellation and
        /// state.
        /// </summary>
        private void OnMoveDatastoreFileOperationCompleted(object arg) {
                if ((this.MoveDatastoreFileCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.MoveDatastoreFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// The _Task form takes the same seven arguments as MoveDatastoreFile but returns a
        /// ManagedObjectReference read from returnval, instead of nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // The force and forceSpecified handling matches the plain move. Only the operation
            // name and the return handling differ.
            object[] results = this.Invoke("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
            // A missing returnval element gives a null reference here.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the _Task move. It must be finished with EndMoveDatastoreFile_Task, not
        /// EndMoveDatastoreFile, because only that End method reads the returned reference.
        /// </summary>
        public System.IAsyncResult BeginMoveDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault, then casts element 0 to ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference EndMoveDatastoreFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-state overload of MoveDatastoreFile_TaskAsync.
        /// </summary>
        public void MoveDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.MoveDatastoreFile_TaskAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        public void MoveDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            // Keeps a delegate field separate from the plain move's field, so the two async forms
            // raise different events.
            if ((this.MoveDatastoreFile_TaskOperationCompleted == null)) {
                this.MoveDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDatastoreFile_TaskOperationCompleted);
            }
            this.InvokeAsync("MoveDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.MoveDatastoreFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results so that MoveDatastoreFile_TaskCompletedEventArgs can expose the
        /// returned reference.
        /// </summary>
        private void OnMoveDatastoreFile_TaskOperationCompleted(object arg) {
                if ((this.MoveDatastoreFile_TaskCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.MoveDatastoreFile_TaskCompleted(this, new MoveDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Copy counterpart of MoveDatastoreFile, with identical parameters and the same Specified
        /// rule for force. Only the operation name string differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CopyDatastoreFile(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Sends the same seven-value array layout as the move operations.
            this.Invoke("CopyDatastoreFile", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
        }
        
        /// <summary>
        /// Non-blocking copy. Pair it with EndCopyDatastoreFile on the same IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginCopyDatastoreFile(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyDatastoreFile", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the background copy.
        /// </summary>
        public void EndCopyDatastoreFile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-state overload of CopyDatastoreFileAsync.
        /// </summary>
        public void CopyDatastoreFileAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.CopyDatastoreFileAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        public void CopyDatastoreFileAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            // Lazily caches the callback for OnCopyDatastoreFileOperationCompleted.
            if ((this.CopyDatastoreFileOperationCompleted == null)) {
                this.CopyDatastoreFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyDatastoreFileOperationCompleted);
            }
            this.InvokeAsync("CopyDatastoreFile", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.CopyDatastoreFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Void operation, so the plain completion args are used.
        /// </summary>
        private void OnCopyDatastoreFileOperationCompleted(object arg) {
                if ((this.CopyDatastoreFileCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.CopyDatastoreFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
        
        /// <summary>
        /// Copy counterpart of MoveDatastoreFile_Task. It returns a ManagedObjectReference taken
        /// from the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CopyDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            // Same argument layout as CopyDatastoreFile, sent under the _Task operation name.
            object[] results = this.Invoke("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified});
            // Yields null if the reply carries no returnval element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the _Task copy. Finish it with EndCopyDatastoreFile_Task to get the
        /// returned reference.
        /// </summary>
        public System.IAsyncResult BeginCopyDatastoreFile_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault, then casts the single result to ManagedObjectReference.
        /// </summary>
        public ManagedObjectReference EndCopyDatastoreFile_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards every argument and appends a null userState.
        /// </summary>
        public void CopyDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified) {
            this.CopyDatastoreFile_TaskAsync(_this, sourceName, sourceDatacenter, destinationName, destinationDatacenter, force, forceSpecified, null);
        }
        
        public void CopyDatastoreFile_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destinationName, ManagedObjectReference destinationDatacenter, bool force, bool forceSpecified, object userState) {
            // Separate cached delegate, so completions of the _Task copy raise
            // CopyDatastoreFile_TaskCompleted and not the plain copy's event.
            if ((this.CopyDatastoreFile_TaskOperationCompleted == null)) {
                this.CopyDatastoreFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyDatastoreFile_TaskOperationCompleted);
            }
            this.InvokeAsync("CopyDatastoreFile_Task", new object[] {
                        _this,
                        sourceName,
                        sourceDatacenter,
                        destinationName,
                        destinationDatacenter,
                        force,
                        forceSpecified}, this.CopyDatastoreFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results to CopyDatastoreFile_TaskCompletedEventArgs so that subscribers can
        /// read the returned reference. With no subscriber, the result is discarded.
        /// </summary>
        private void OnCopyDatastoreFile_TaskOperationCompleted(object arg) {
                if ((this.CopyDatastoreFile_TaskCompleted != null)) {
                    System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                    this.CopyDatastoreFile_TaskCompleted(this, new CopyDatastoreFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
                }
            }
    }
}
