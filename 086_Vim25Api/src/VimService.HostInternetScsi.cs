/*
 * Client-side SOAP proxy operations that send host iSCSI adapter changes (authentication, digest,
 * advanced options, IP properties, name, alias, send and static targets) and enable or disable a
 * named path, each addressed to the managed object given in _this. None of them returns data; the
 * server's empty response only signals success, and failure surfaces as an exception or an Error
 * value. Each operation comes in three calling styles that all go through the
 * SoapHttpClientProtocol base: a blocking call, a Begin/End pair, and event-based Async overloads.
 * The Async overloads share per-operation state on the proxy instance: a lazily cached
 * SendOrPostCallback field and a completion event that the private On...Completed relay raises. In
 * the Begin/End style, End must receive the IAsyncResult returned by the matching Begin call.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Document/literal wrapped binding: the request body is one element named after the
        /// operation in the urn:vim25 namespace, with one child per parameter in declared order,
        /// and the SOAPAction header is "urn:vim25/4.0". Every operation below uses the same
        /// binding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAuthenticationProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaAuthenticationProperties authenticationProperties) {
            // Invoke looks up the serialization metadata by this string, so it must equal the
            // method name exactly, and the array must list the arguments in parameter order
            // because they are matched by position. The call blocks until the response arrives,
            // and a SOAP fault is thrown as a SoapException.
            this.Invoke("UpdateInternetScsiAuthenticationProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        authenticationProperties});
        }
        
        /// <summary>
        /// Returns at once; the callback runs when the response arrives, and asyncState can be read
        /// back from the returned IAsyncResult.AsyncState. Errors are not raised here but held
        /// until the End call.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiAuthenticationProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaAuthenticationProperties authenticationProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiAuthenticationProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        authenticationProperties}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the request is still running, and rethrows any transport error or SOAP fault.
        /// In this style that is the only place a failure can be observed, so every Begin call
        /// needs a matching End call.
        /// </summary>
        public void EndUpdateInternetScsiAuthenticationProperties(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null user state, so handlers of the completion event see UserState as null and
        /// cannot tell overlapping calls apart.
        /// </summary>
        public void UpdateInternetScsiAuthenticationPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaAuthenticationProperties authenticationProperties) {
            this.UpdateInternetScsiAuthenticationPropertiesAsync(_this, iScsiHbaDevice, targetSet, authenticationProperties, null);
        }
        
        /// <summary>
        /// Event-based style: the outcome is reported through the
        /// UpdateInternetScsiAuthenticationPropertiesCompleted event instead of a return value or
        /// an exception.
        /// </summary>
        public void UpdateInternetScsiAuthenticationPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaAuthenticationProperties authenticationProperties, object userState) {
            // The delegate is created on first use and kept in the field, so later calls reuse the
            // same instance instead of allocating a new one.
            if ((this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion
            // callback is posted back to that context (for example a UI thread) rather than
            // running on a pool thread.
            this.InvokeAsync("UpdateInternetScsiAuthenticationProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        authenticationProperties}, this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class's completion argument into the public event's argument type.
        /// </summary>
        private void OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted(object arg) {
            // With no subscriber the outcome, including any Error, is silently discarded.
            if ((this.UpdateInternetScsiAuthenticationPropertiesCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback an
                // InvokeCompletedEventArgs. Its Results are ignored because the operation returns
                // nothing.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is non-null on a fault or transport failure. Cancelled is true after
                // CancelAsync is called with the same user state. UserState echoes the value given
                // to the Async overload.
                this.UpdateInternetScsiAuthenticationPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped binding; the request element is UpdateInternetScsiDigestProperties, and its
        /// children are _this, iScsiHbaDevice, targetSet and digestProperties in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiDigestProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties) {
            // The operation string must match the method name so Invoke finds the attribute above.
            // The four arguments keep parameter order.
            this.Invoke("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties});
        }
        
        /// <summary>
        /// Non-blocking start of the digest update; any fault waits until
        /// EndUpdateInternetScsiDigestProperties.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiDigestProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows the fault or network error of the request started by the matching Begin call,
        /// and waits if it has not finished.
        /// </summary>
        public void EndUpdateInternetScsiDigestProperties(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload with a null user state.
        /// </summary>
        public void UpdateInternetScsiDigestPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties) {
            this.UpdateInternetScsiDigestPropertiesAsync(_this, iScsiHbaDevice, targetSet, digestProperties, null);
        }
        
        /// <summary>
        /// Outcome is delivered only through UpdateInternetScsiDigestPropertiesCompleted.
        /// </summary>
        public void UpdateInternetScsiDigestPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaDigestProperties digestProperties, object userState) {
            // Lazy one-time creation of the cached completion delegate for this operation.
            if ((this.UpdateInternetScsiDigestPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiDigestPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiDigestPropertiesOperationCompleted);
            }
            // The callback is posted to the synchronization context current at this call.
            this.InvokeAsync("UpdateInternetScsiDigestProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        digestProperties}, this.UpdateInternetScsiDigestPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the completion to the digest event, if anyone subscribed.
        /// </summary>
        private void OnUpdateInternetScsiDigestPropertiesOperationCompleted(object arg) {
            // Without handlers, errors from this operation go unnoticed.
            if ((this.UpdateInternetScsiDigestPropertiesCompleted != null)) {
                // The base class always passes InvokeCompletedEventArgs to this callback, so the
                // cast cannot fail here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are forwarded, since there is no result
                // value.
                this.UpdateInternetScsiDigestPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// XmlElementAttribute("options") on the array parameter writes each item as a repeated
        /// &lt;options&gt; element directly under the request element, with no wrapping array
        /// element. An empty array therefore adds no options elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAdvancedOptions(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, [System.Xml.Serialization.XmlElementAttribute("options")] HostInternetScsiHbaParamValue[] options) {
            // The array is passed as a single argument object; the serializer expands it into the
            // repeated elements described above.
            this.Invoke("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options});
        }
        
        /// <summary>
        /// This parameter has no XmlElementAttribute of its own, but BeginInvoke uses the metadata
        /// registered under "UpdateInternetScsiAdvancedOptions", so the options are serialized the
        /// same way as in the blocking call.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiAdvancedOptions(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the advanced-options request and rethrows any failure it met.
        /// </summary>
        public void EndUpdateInternetScsiAdvancedOptions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void UpdateInternetScsiAdvancedOptionsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options) {
            this.UpdateInternetScsiAdvancedOptionsAsync(_this, iScsiHbaDevice, targetSet, options, null);
        }
        
        /// <summary>
        /// The Async path also serializes options as repeated elements, because it is keyed by the
        /// same operation name.
        /// </summary>
        public void UpdateInternetScsiAdvancedOptionsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaTargetSet targetSet, HostInternetScsiHbaParamValue[] options, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.UpdateInternetScsiAdvancedOptionsOperationCompleted == null)) {
                this.UpdateInternetScsiAdvancedOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAdvancedOptionsOperationCompleted);
            }
            // Starts the request without blocking; completion is posted to the captured
            // synchronization context.
            this.InvokeAsync("UpdateInternetScsiAdvancedOptions", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targetSet,
                        options}, this.UpdateInternetScsiAdvancedOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the advanced-options completion.
        /// </summary>
        private void OnUpdateInternetScsiAdvancedOptionsOperationCompleted(object arg) {
            // Skipped entirely when no handler is attached.
            if ((this.UpdateInternetScsiAdvancedOptionsCompleted != null)) {
                // The cast relies on InvokeAsync always passing InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports Error, Cancelled and the caller's UserState.
                this.UpdateInternetScsiAdvancedOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the previous three operations, this one takes no target set, so the request body
        /// carries only _this, iScsiHbaDevice and ipProperties.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiIPProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties) {
            // Three arguments, in parameter order, to match the wrapped request element.
            this.Invoke("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties});
        }
        
        /// <summary>
        /// Non-blocking start; the callback and asyncState behave as in the other Begin methods.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiIPProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the IP properties request.
        /// </summary>
        public void EndUpdateInternetScsiIPProperties(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void UpdateInternetScsiIPPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties) {
            this.UpdateInternetScsiIPPropertiesAsync(_this, iScsiHbaDevice, ipProperties, null);
        }
        
        /// <summary>
        /// Event-based form; the outcome arrives via UpdateInternetScsiIPPropertiesCompleted.
        /// </summary>
        public void UpdateInternetScsiIPPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaIPProperties ipProperties, object userState) {
            // Caches one completion delegate per proxy instance for this operation.
            if ((this.UpdateInternetScsiIPPropertiesOperationCompleted == null)) {
                this.UpdateInternetScsiIPPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiIPPropertiesOperationCompleted);
            }
            // The completion is marshalled back to the context captured at this point.
            this.InvokeAsync("UpdateInternetScsiIPProperties", new object[] {
                        _this,
                        iScsiHbaDevice,
                        ipProperties}, this.UpdateInternetScsiIPPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the IP properties completion to its event.
        /// </summary>
        private void OnUpdateInternetScsiIPPropertiesOperationCompleted(object arg) {
            // Without subscribers the outcome is dropped.
            if ((this.UpdateInternetScsiIPPropertiesCompleted != null)) {
                // The cast is valid for arguments that come from InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no result to pass, so only the status fields are forwarded.
                this.UpdateInternetScsiIPPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The request element holds _this, iScsiHbaDevice and the new iScsiName string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiName(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName) {
            // A null iScsiName is passed to the serializer unchanged; how it is encoded is up to
            // the serializer.
            this.Invoke("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName});
        }
        
        /// <summary>
        /// Non-blocking start of the name update.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiName(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the name update started by the matching Begin call.
        /// </summary>
        public void EndUpdateInternetScsiName(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void UpdateInternetScsiNameAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName) {
            this.UpdateInternetScsiNameAsync(_this, iScsiHbaDevice, iScsiName, null);
        }
        
        /// <summary>
        /// Event-based name update; the outcome is reported via UpdateInternetScsiNameCompleted.
        /// </summary>
        public void UpdateInternetScsiNameAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiName, object userState) {
            // Lazy creation of the cached callback.
            if ((this.UpdateInternetScsiNameOperationCompleted == null)) {
                this.UpdateInternetScsiNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiNameOperationCompleted);
            }
            // Completion is posted to the captured synchronization context.
            this.InvokeAsync("UpdateInternetScsiName", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiName}, this.UpdateInternetScsiNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the name update completion.
        /// </summary>
        private void OnUpdateInternetScsiNameOperationCompleted(object arg) {
            // No handler means no notification, even on error.
            if ((this.UpdateInternetScsiNameCompleted != null)) {
                // The cast relies on the base class's callback argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Error, Cancelled and UserState.
                this.UpdateInternetScsiNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as the name update, but the string argument is sent as iScsiAlias.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateInternetScsiAlias(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias) {
            // The operation name and the argument order must stay aligned with the method
            // signature.
            this.Invoke("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias});
        }
        
        /// <summary>
        /// Non-blocking start of the alias update.
        /// </summary>
        public System.IAsyncResult BeginUpdateInternetScsiAlias(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault of the alias update.
        /// </summary>
        public void EndUpdateInternetScsiAlias(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void UpdateInternetScsiAliasAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias) {
            this.UpdateInternetScsiAliasAsync(_this, iScsiHbaDevice, iScsiAlias, null);
        }
        
        /// <summary>
        /// Event-based alias update.
        /// </summary>
        public void UpdateInternetScsiAliasAsync(ManagedObjectReference _this, string iScsiHbaDevice, string iScsiAlias, object userState) {
            // One cached delegate per proxy, created on first call.
            if ((this.UpdateInternetScsiAliasOperationCompleted == null)) {
                this.UpdateInternetScsiAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAliasOperationCompleted);
            }
            // Posts completion to the captured synchronization context.
            this.InvokeAsync("UpdateInternetScsiAlias", new object[] {
                        _this,
                        iScsiHbaDevice,
                        iScsiAlias}, this.UpdateInternetScsiAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the alias completion.
        /// </summary>
        private void OnUpdateInternetScsiAliasOperationCompleted(object arg) {
            // Drops the outcome when nothing is subscribed.
            if ((this.UpdateInternetScsiAliasCompleted != null)) {
                // InvokeAsync supplies InvokeCompletedEventArgs here, so the cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only the status fields.
                this.UpdateInternetScsiAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each HostInternetScsiHbaSendTarget is written as a repeated &lt;targets&gt; element with
        /// no wrapper, so an empty array sends no targets.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaSendTarget[] targets) {
            // The whole array is one argument; the serializer expands it into the repeated
            // elements.
            this.Invoke("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// BeginInvoke looks up the metadata by operation name, so the targets are serialized the
        /// same way as in the blocking call even though this parameter has no attribute.
        /// </summary>
        public System.IAsyncResult BeginAddInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from adding send targets.
        /// </summary>
        public void EndAddInternetScsiSendTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void AddInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) {
            this.AddInternetScsiSendTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Event-based add; the outcome arrives via AddInternetScsiSendTargetsCompleted.
        /// </summary>
        public void AddInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, object userState) {
            // Lazily caches the completion delegate.
            if ((this.AddInternetScsiSendTargetsOperationCompleted == null)) {
                this.AddInternetScsiSendTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInternetScsiSendTargetsOperationCompleted);
            }
            // Completion is posted back to the captured synchronization context.
            this.InvokeAsync("AddInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.AddInternetScsiSendTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the add-send-targets completion.
        /// </summary>
        private void OnAddInternetScsiSendTargetsOperationCompleted(object arg) {
            // No subscriber means the outcome is lost.
            if ((this.AddInternetScsiSendTargetsCompleted != null)) {
                // The cast relies on InvokeAsync's argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Error, Cancelled and UserState.
                this.AddInternetScsiSendTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors the add operation: the same target type and the same repeated &lt;targets&gt;
        /// element mapping, under a different operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaSendTarget[] targets) {
            // The operation string selects the remove binding; passing the add name here would
            // send an add request instead.
            this.Invoke("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// Serialization follows the blocking method's attribute through the shared operation name.
        /// </summary>
        public System.IAsyncResult BeginRemoveInternetScsiSendTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from removing send targets.
        /// </summary>
        public void EndRemoveInternetScsiSendTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void RemoveInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets) {
            this.RemoveInternetScsiSendTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Event-based remove; the outcome is reported via RemoveInternetScsiSendTargetsCompleted.
        /// </summary>
        public void RemoveInternetScsiSendTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaSendTarget[] targets, object userState) {
            // Creates the cached callback on first use.
            if ((this.RemoveInternetScsiSendTargetsOperationCompleted == null)) {
                this.RemoveInternetScsiSendTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveInternetScsiSendTargetsOperationCompleted);
            }
            // Completion is marshalled to the captured synchronization context.
            this.InvokeAsync("RemoveInternetScsiSendTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.RemoveInternetScsiSendTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the remove-send-targets completion.
        /// </summary>
        private void OnRemoveInternetScsiSendTargetsOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.RemoveInternetScsiSendTargetsCompleted != null)) {
                // The base class passes InvokeCompletedEventArgs here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only the status fields.
                this.RemoveInternetScsiSendTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Static targets use their own element type but the same repeated &lt;targets&gt; mapping
        /// as send targets.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaStaticTarget[] targets) {
            // One array argument, expanded by the serializer into repeated elements.
            this.Invoke("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// Shares the blocking method's serialization metadata through the operation name.
        /// </summary>
        public System.IAsyncResult BeginAddInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from adding static targets.
        /// </summary>
        public void EndAddInternetScsiStaticTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void AddInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets) {
            this.AddInternetScsiStaticTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Event-based add of static targets.
        /// </summary>
        public void AddInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, object userState) {
            // Lazy, cached delegate creation.
            if ((this.AddInternetScsiStaticTargetsOperationCompleted == null)) {
                this.AddInternetScsiStaticTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddInternetScsiStaticTargetsOperationCompleted);
            }
            // Completion is posted to the captured synchronization context.
            this.InvokeAsync("AddInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.AddInternetScsiStaticTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the add-static-targets completion.
        /// </summary>
        private void OnAddInternetScsiStaticTargetsOperationCompleted(object arg) {
            // Outcome dropped without subscribers.
            if ((this.AddInternetScsiStaticTargetsCompleted != null)) {
                // The cast is valid for InvokeAsync callbacks.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Error, Cancelled and UserState.
                this.AddInternetScsiStaticTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Counterpart of the static add, using the same element mapping and a different operation
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, [System.Xml.Serialization.XmlElementAttribute("targets")] HostInternetScsiHbaStaticTarget[] targets) {
            // The remove operation string must stay paired with this method.
            this.Invoke("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets});
        }
        
        /// <summary>
        /// Serialization matches the blocking call through the shared name.
        /// </summary>
        public System.IAsyncResult BeginRemoveInternetScsiStaticTargets(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from removing static targets.
        /// </summary>
        public void EndRemoveInternetScsiStaticTargets(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void RemoveInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets) {
            this.RemoveInternetScsiStaticTargetsAsync(_this, iScsiHbaDevice, targets, null);
        }
        
        /// <summary>
        /// Event-based remove of static targets.
        /// </summary>
        public void RemoveInternetScsiStaticTargetsAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaStaticTarget[] targets, object userState) {
            // Caches the completion delegate on first use.
            if ((this.RemoveInternetScsiStaticTargetsOperationCompleted == null)) {
                this.RemoveInternetScsiStaticTargetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveInternetScsiStaticTargetsOperationCompleted);
            }
            // Completion goes to the captured synchronization context.
            this.InvokeAsync("RemoveInternetScsiStaticTargets", new object[] {
                        _this,
                        iScsiHbaDevice,
                        targets}, this.RemoveInternetScsiStaticTargetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the remove-static-targets completion.
        /// </summary>
        private void OnRemoveInternetScsiStaticTargetsOperationCompleted(object arg) {
            // No notification is sent without a handler.
            if ((this.RemoveInternetScsiStaticTargetsCompleted != null)) {
                // The cast relies on InvokeAsync's argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only the status fields.
                this.RemoveInternetScsiStaticTargetsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The smallest request shape in this file: only _this and a pathName string, with no
        /// adapter device argument.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableMultipathPath(ManagedObjectReference _this, string pathName) {
            // Two arguments in parameter order.
            this.Invoke("EnableMultipathPath", new object[] {
                        _this,
                        pathName});
        }
        
        /// <summary>
        /// Non-blocking start; any fault is held until EndEnableMultipathPath.
        /// </summary>
        public System.IAsyncResult BeginEnableMultipathPath(ManagedObjectReference _this, string pathName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableMultipathPath", new object[] {
                        _this,
                        pathName}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure of the enable request.
        /// </summary>
        public void EndEnableMultipathPath(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void EnableMultipathPathAsync(ManagedObjectReference _this, string pathName) {
            this.EnableMultipathPathAsync(_this, pathName, null);
        }
        
        /// <summary>
        /// Event-based enable; the outcome arrives via EnableMultipathPathCompleted.
        /// </summary>
        public void EnableMultipathPathAsync(ManagedObjectReference _this, string pathName, object userState) {
            // Lazily creates and caches the callback.
            if ((this.EnableMultipathPathOperationCompleted == null)) {
                this.EnableMultipathPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableMultipathPathOperationCompleted);
            }
            // Completion is posted to the captured synchronization context.
            this.InvokeAsync("EnableMultipathPath", new object[] {
                        _this,
                        pathName}, this.EnableMultipathPathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays the enable completion.
        /// </summary>
        private void OnEnableMultipathPathOperationCompleted(object arg) {
            // Skipped without subscribers, so errors go unseen.
            if ((this.EnableMultipathPathCompleted != null)) {
                // The cast holds for arguments that come from InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Error, Cancelled and UserState.
                this.EnableMultipathPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same two-argument shape as the enable operation, sent under the DisableMultipathPath
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableMultipathPath(ManagedObjectReference _this, string pathName) {
            // The operation string must match this method so the right binding is used.
            this.Invoke("DisableMultipathPath", new object[] {
                        _this,
                        pathName});
        }
        
        /// <summary>
        /// Non-blocking start of the disable request.
        /// </summary>
        public System.IAsyncResult BeginDisableMultipathPath(ManagedObjectReference _this, string pathName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableMultipathPath", new object[] {
                        _this,
                        pathName}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault of the disable request started by the matching Begin call.
        /// </summary>
        public void EndDisableMultipathPath(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Event-based entry point that passes a null user state, so completion handlers cannot
        /// tell overlapping disable calls apart.
        /// </summary>
        public void DisableMultipathPathAsync(ManagedObjectReference _this, string pathName) {
            // Delegates to the overload that also takes a user state object.
            this.DisableMultipathPathAsync(_this, pathName, null);
        }
    }
}
