/*
 * Client-side SOAP proxy calls for license operations, one group per remote operation, each
 * sending a positional argument array to SoapHttpClientProtocol under the operation's name. Most
 * operations come in up to four call styles: a blocking method carrying the SOAP attributes, a
 * Begin/End pair using IAsyncResult, and event-based Async overloads that finish through a private
 * On...OperationCompleted handler. Each Async call lazily creates one SendOrPostCallback delegate
 * in a per-operation field and reuses it, and the handler raises the matching Completed event only
 * if something has subscribed to it. Void operations report completion with plain
 * AsyncCompletedEventArgs, while operations that return a value wrap the raw result array in an
 * operation-specific event-args type.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Convenience overload that passes a null userState, so the call cannot be singled out
        /// later by a userState-based cancel and handlers receive null in UserState.
        /// </summary>
        public void QuerySupportedFeaturesAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QuerySupportedFeaturesAsync(_this, host, null);
        }
        
        /// <summary>
        /// The userState object is returned unchanged to the completion handler, which lets one
        /// subscriber tell several concurrent calls of this operation apart.
        /// </summary>
        public void QuerySupportedFeaturesAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The completion delegate is created on first use and then kept in the field, so later
            // calls reuse the same SendOrPostCallback instead of allocating a new one each time.
            if ((this.QuerySupportedFeaturesOperationCompleted == null)) {
                this.QuerySupportedFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySupportedFeaturesOperationCompleted);
            }
            // InvokeAsync looks up the SOAP metadata by the operation name string, so that string
            // must stay equal to the name of the attributed method that defines the operation.
            this.InvokeAsync("QuerySupportedFeatures", new object[] {
                        _this,
                        host}, this.QuerySupportedFeaturesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the SOAP call finishes, through the synchronization context that was current
        /// when InvokeAsync started, so in a UI application the event is raised on the thread that
        /// made the call.
        /// </summary>
        private void OnQuerySupportedFeaturesOperationCompleted(object arg) {
            // With no subscriber the result, including any error, is discarded without notice,
            // because nothing else reads the InvokeCompletedEventArgs.
            if ((this.QuerySupportedFeaturesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed args; if Error
                // is set, reading the typed result from those args is expected to throw instead of
                // returning data.
                this.QuerySupportedFeaturesCompleted(this, new QuerySupportedFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SOAPAction is "urn:vim25/4.0", and the request and response bodies use the "urn:vim25"
        /// namespace with literal encoding; Wrapped means the arguments are nested inside one
        /// element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseAvailabilityInfo[] QueryLicenseSourceAvailability(ManagedObjectReference _this, ManagedObjectReference host) {
            // Invoke blocks until the response arrives and throws if the server replies with a
            // SOAP fault or the transport fails. The array order must match this method's
            // parameter list, because arguments are serialized by position.
            object[] results = this.Invoke("QueryLicenseSourceAvailability", new object[] {
                        _this,
                        host});
            // The first entry of the results array holds the deserialized "returnval" element,
            // cast here to the declared array type.
            return ((LicenseAvailabilityInfo[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns at once. The IAsyncResult must
        /// later be passed to EndQueryLicenseSourceAvailability to collect the result or the error.
        /// </summary>
        public System.IAsyncResult BeginQueryLicenseSourceAvailability(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke uses the metadata of the attributed synchronous method with this name,
            // so no SOAP attributes are needed on this method itself.
            return this.BeginInvoke("QueryLicenseSourceAvailability", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call is still running, then throws any fault or transport error
        /// that was recorded while the call ran.
        /// </summary>
        public LicenseAvailabilityInfo[] EndQueryLicenseSourceAvailability(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseAvailabilityInfo[])(results[0]));
        }
        
        /// <summary>
        /// Same as the overload below with a null userState.
        /// </summary>
        public void QueryLicenseSourceAvailabilityAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryLicenseSourceAvailabilityAsync(_this, host, null);
        }
        
        /// <summary>
        /// Event-based variant: the result arrives through QueryLicenseSourceAvailabilityCompleted
        /// instead of a return value or an IAsyncResult.
        /// </summary>
        public void QueryLicenseSourceAvailabilityAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.QueryLicenseSourceAvailabilityOperationCompleted == null)) {
                this.QueryLicenseSourceAvailabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLicenseSourceAvailabilityOperationCompleted);
            }
            this.InvokeAsync("QueryLicenseSourceAvailability", new object[] {
                        _this,
                        host}, this.QueryLicenseSourceAvailabilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the untyped callback argument to the typed
        /// QueryLicenseSourceAvailabilityCompleted event, raised only when a handler is attached.
        /// </summary>
        private void OnQueryLicenseSourceAvailabilityOperationCompleted(object arg) {
            if ((this.QueryLicenseSourceAvailabilityCompleted != null)) {
                // The callback argument is always the InvokeCompletedEventArgs built by the base
                // class, so this cast cannot see another type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryLicenseSourceAvailabilityCompleted(this, new QueryLicenseSourceAvailabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Single-object result: the "returnval" element is deserialized as one LicenseUsageInfo,
        /// not as an array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseUsageInfo QueryLicenseUsage(ManagedObjectReference _this, ManagedObjectReference host) {
            // Two arguments, _this then host, are sent; the result comes back as the first entry
            // of the results array.
            object[] results = this.Invoke("QueryLicenseUsage", new object[] {
                        _this,
                        host});
            // The cast assumes the response deserialized as LicenseUsageInfo, which the
            // return-value mapping on this method sets up.
            return ((LicenseUsageInfo)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of QueryLicenseUsage. The callback runs when the response arrives,
        /// and asyncState comes back through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginQueryLicenseUsage(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryLicenseUsage", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginQueryLicenseUsage on this same proxy instance;
        /// it blocks until the call completes.
        /// </summary>
        public LicenseUsageInfo EndQueryLicenseUsage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseUsageInfo)(results[0]));
        }
        
        public void QueryLicenseUsageAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryLicenseUsageAsync(_this, host, null);
        }
        
        /// <summary>
        /// Completion is reported through QueryLicenseUsageCompleted, using the callback delegate
        /// cached in QueryLicenseUsageOperationCompleted.
        /// </summary>
        public void QueryLicenseUsageAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.QueryLicenseUsageOperationCompleted == null)) {
                this.QueryLicenseUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLicenseUsageOperationCompleted);
            }
            this.InvokeAsync("QueryLicenseUsage", new object[] {
                        _this,
                        host}, this.QueryLicenseUsageOperationCompleted, userState);
        }
        
        /// <summary>
        /// The typed event args keep the raw results array, so typed result access goes through
        /// QueryLicenseUsageCompletedEventArgs.
        /// </summary>
        private void OnQueryLicenseUsageOperationCompleted(object arg) {
            if ((this.QueryLicenseUsageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryLicenseUsageCompleted(this, new QueryLicenseUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Operation with no return value, so no return-element mapping is declared and the
        /// response body carries no result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetLicenseEdition(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            // The results array from Invoke is ignored here; success means only that no exception
            // was thrown.
            this.Invoke("SetLicenseEdition", new object[] {
                        _this,
                        host,
                        featureKey});
        }
        
        /// <summary>
        /// The order of host and featureKey in the array must stay the same as in
        /// SetLicenseEdition, since the serializer maps arguments by position.
        /// </summary>
        public System.IAsyncResult BeginSetLicenseEdition(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetLicenseEdition", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }

        /// <summary>
        /// Even with no result, this must be called to finish the operation and surface any fault
        /// raised by the server.
        /// </summary>
        public void EndSetLicenseEdition(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetLicenseEditionAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.SetLicenseEditionAsync(_this, host, featureKey, null);
        }
        
        /// <summary>
        /// The featureKey string is sent as it is given; the proxy performs no checks on it before
        /// sending.
        /// </summary>
        public void SetLicenseEditionAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            if ((this.SetLicenseEditionOperationCompleted == null)) {
                this.SetLicenseEditionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLicenseEditionOperationCompleted);
            }
            this.InvokeAsync("SetLicenseEdition", new object[] {
                        _this,
                        host,
                        featureKey}, this.SetLicenseEditionOperationCompleted, userState);
        }
        
        /// <summary>
        /// For this void operation the event carries only error, cancellation and userState, so
        /// handlers should check Error to learn whether the call succeeded.
        /// </summary>
        private void OnSetLicenseEditionOperationCompleted(object arg) {
            if ((this.SetLicenseEditionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs is used directly because there is no result to expose.
                this.SetLicenseEditionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a boolean read from the "returnval" element of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool CheckLicenseFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            // Three arguments are sent, in this order: _this, host and featureKey.
            object[] results = this.Invoke("CheckLicenseFeature", new object[] {
                        _this,
                        host,
                        featureKey});
            // Unboxes the first result to bool; the response must contain a value for this cast to
            // succeed.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The APM pair for CheckLicenseFeature; the boolean is obtained only from
        /// EndCheckLicenseFeature.
        /// </summary>
        public System.IAsyncResult BeginCheckLicenseFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckLicenseFeature", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes the result that EndInvoke returns, in the same way as the blocking
        /// CheckLicenseFeature.
        /// </summary>
        public bool EndCheckLicenseFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void CheckLicenseFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.CheckLicenseFeatureAsync(_this, host, featureKey, null);
        }
        
        /// <summary>
        /// The event-based call; the boolean result is read later from
        /// CheckLicenseFeatureCompletedEventArgs in the CheckLicenseFeatureCompleted handler.
        /// </summary>
        public void CheckLicenseFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            if ((this.CheckLicenseFeatureOperationCompleted == null)) {
                this.CheckLicenseFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckLicenseFeatureOperationCompleted);
            }
            this.InvokeAsync("CheckLicenseFeature", new object[] {
                        _this,
                        host,
                        featureKey}, this.CheckLicenseFeatureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured synchronization context; no subscriber means the boolean outcome
        /// is lost.
        /// </summary>
        private void OnCheckLicenseFeatureOperationCompleted(object arg) {
            if ((this.CheckLicenseFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckLicenseFeatureCompleted(this, new CheckLicenseFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same argument shape and boolean "returnval" mapping as CheckLicenseFeature, but under
        /// the EnableFeature operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool EnableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            // The returned boolean is whatever the server puts in "returnval"; failures come back
            // as exceptions from Invoke, not as false.
            object[] results = this.Invoke("EnableFeature", new object[] {
                        _this,
                        host,
                        featureKey});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Starts EnableFeature in the background; EndEnableFeature must be called with the
        /// returned handle.
        /// </summary>
        public System.IAsyncResult BeginEnableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until done and unboxes the result to bool, throwing any SOAP fault recorded
        /// during the call.
        /// </summary>
        public bool EndEnableFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void EnableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.EnableFeatureAsync(_this, host, featureKey, null);
        }
        
        /// <summary>
        /// The callback delegate is created once per proxy instance and shared by every
        /// EnableFeatureAsync call.
        /// </summary>
        public void EnableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            if ((this.EnableFeatureOperationCompleted == null)) {
                this.EnableFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableFeatureOperationCompleted);
            }
            this.InvokeAsync("EnableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, this.EnableFeatureOperationCompleted, userState);
        }
        
        /// <summary>
        /// The results array is passed through without change, so the typed args decide how the
        /// boolean is read.
        /// </summary>
        private void OnEnableFeatureOperationCompleted(object arg) {
            if ((this.EnableFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableFeatureCompleted(this, new EnableFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors EnableFeature, using the DisableFeature operation name and the same
        /// three-argument body.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool DisableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            // The arguments are serialized into a DisableFeature wrapper element in the
            // "urn:vim25" namespace.
            object[] results = this.Invoke("DisableFeature", new object[] {
                        _this,
                        host,
                        featureKey});
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; asyncState is passed back unchanged in the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDisableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same boolean that DisableFeature would return, once the asynchronous call
        /// has finished.
        /// </summary>
        public bool EndDisableFeature(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void DisableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
            this.DisableFeatureAsync(_this, host, featureKey, null);
        }
        
        /// <summary>
        /// The result is delivered through DisableFeatureCompleted, so a handler should be attached
        /// before this call is made.
        /// </summary>
        public void DisableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
            if ((this.DisableFeatureOperationCompleted == null)) {
                this.DisableFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableFeatureOperationCompleted);
            }
            this.InvokeAsync("DisableFeature", new object[] {
                        _this,
                        host,
                        featureKey}, this.DisableFeatureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base-class completion data into DisableFeatureCompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnDisableFeatureOperationCompleted(object arg) {
            if ((this.DisableFeatureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableFeatureCompleted(this, new DisableFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation whose third argument is a LicenseSource object, serialized by
        /// XmlSerializer using that type's own mapping.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureLicenseSource(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource) {
            // The licenseSource object graph is serialized into the request body as part of this
            // call; nothing is returned.
            this.Invoke("ConfigureLicenseSource", new object[] {
                        _this,
                        host,
                        licenseSource});
        }
        
        /// <summary>
        /// Non-blocking form of ConfigureLicenseSource with the same three positional arguments.
        /// </summary>
        public System.IAsyncResult BeginConfigureLicenseSource(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureLicenseSource", new object[] {
                        _this,
                        host,
                        licenseSource}, callback, asyncState);
        }

        /// <summary>
        /// Completes ConfigureLicenseSource; its only effect is to surface an error or to return
        /// normally.
        /// </summary>
        public void EndConfigureLicenseSource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConfigureLicenseSourceAsync(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource) {
            this.ConfigureLicenseSourceAsync(_this, host, licenseSource, null);
        }
        
        /// <summary>
        /// The event-based form keeps licenseSource in the pending request until the call is sent.
        /// </summary>
        public void ConfigureLicenseSourceAsync(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource, object userState) {
            if ((this.ConfigureLicenseSourceOperationCompleted == null)) {
                this.ConfigureLicenseSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureLicenseSourceOperationCompleted);
            }
            this.InvokeAsync("ConfigureLicenseSource", new object[] {
                        _this,
                        host,
                        licenseSource}, this.ConfigureLicenseSourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no return value, ConfigureLicenseSourceCompleted receives only error, cancellation
        /// and userState.
        /// </summary>
        private void OnConfigureLicenseSourceOperationCompleted(object arg) {
            if ((this.ConfigureLicenseSourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureLicenseSourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The labels array is mapped as repeated "labels" elements directly inside the request
        /// wrapper, with no extra container element around them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo UpdateLicense(ManagedObjectReference _this, string licenseKey, [System.Xml.Serialization.XmlElementAttribute("labels")] KeyValue[] labels) {
            // This operation takes no host argument; the array is _this, licenseKey and labels, in
            // that order.
            object[] results = this.Invoke("UpdateLicense", new object[] {
                        _this,
                        licenseKey,
                        labels});
            // The "returnval" element is deserialized as a LicenseManagerLicenseInfo object.
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// The Begin form has no XmlElement mapping on labels because serialization follows the
        /// attributed UpdateLicense method, which BeginInvoke finds by name.
        /// </summary>
        public System.IAsyncResult BeginUpdateLicense(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the deserialized LicenseManagerLicenseInfo, or throws the recorded fault.
        /// </summary>
        public LicenseManagerLicenseInfo EndUpdateLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void UpdateLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels) {
            this.UpdateLicenseAsync(_this, licenseKey, labels, null);
        }
        
        /// <summary>
        /// Event-based UpdateLicense; the result is reached through
        /// UpdateLicenseCompletedEventArgs.
        /// </summary>
        public void UpdateLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, object userState) {
            if ((this.UpdateLicenseOperationCompleted == null)) {
                this.UpdateLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseOperationCompleted);
            }
            this.InvokeAsync("UpdateLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, this.UpdateLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handlers receive the raw results array wrapped in UpdateLicenseCompletedEventArgs,
        /// together with the error and cancellation state.
        /// </summary>
        private void OnUpdateLicenseOperationCompleted(object arg) {
            if ((this.UpdateLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLicenseCompleted(this, new UpdateLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same argument and return shape as UpdateLicense, but sent under the AddLicense operation
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo AddLicense(ManagedObjectReference _this, string licenseKey, [System.Xml.Serialization.XmlElementAttribute("labels")] KeyValue[] labels) {
            // The labels array is sent as it is given; the proxy neither checks it nor copies it
            // before serialization.
            object[] results = this.Invoke("AddLicense", new object[] {
                        _this,
                        licenseKey,
                        labels});
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// Starts AddLicense without blocking; labels follow the same repeated-element mapping as
        /// in AddLicense.
        /// </summary>
        public System.IAsyncResult BeginAddLicense(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks if the call is still pending, then casts the first result to
        /// LicenseManagerLicenseInfo.
        /// </summary>
        public LicenseManagerLicenseInfo EndAddLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void AddLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels) {
            this.AddLicenseAsync(_this, licenseKey, labels, null);
        }
        
        /// <summary>
        /// The callback delegate is cached in AddLicenseOperationCompleted, which is separate from
        /// the field used by UpdateLicense.
        /// </summary>
        public void AddLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, object userState) {
            if ((this.AddLicenseOperationCompleted == null)) {
                this.AddLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLicenseOperationCompleted);
            }
            this.InvokeAsync("AddLicense", new object[] {
                        _this,
                        licenseKey,
                        labels}, this.AddLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised only if AddLicenseCompleted has a subscriber; otherwise the returned license
        /// information is discarded.
        /// </summary>
        private void OnAddLicenseOperationCompleted(object arg) {
            if ((this.AddLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLicenseCompleted(this, new AddLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation that sends only _this and licenseKey.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveLicense(ManagedObjectReference _this, string licenseKey) {
            // Success shows only as the absence of an exception; nothing from the response is
            // read.
            this.Invoke("RemoveLicense", new object[] {
                        _this,
                        licenseKey});
        }
        
        /// <summary>
        /// Starts RemoveLicense; the returned handle must be passed to EndRemoveLicense.
        /// </summary>
        public System.IAsyncResult BeginRemoveLicense(ManagedObjectReference _this, string licenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveLicense", new object[] {
                        _this,
                        licenseKey}, callback, asyncState);
        }

        /// <summary>
        /// Finishes RemoveLicense and throws any fault that the server reported.
        /// </summary>
        public void EndRemoveLicense(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveLicenseAsync(ManagedObjectReference _this, string licenseKey) {
            this.RemoveLicenseAsync(_this, licenseKey, null);
        }
        
        /// <summary>
        /// Completion comes through RemoveLicenseCompleted with plain AsyncCompletedEventArgs,
        /// since there is no result.
        /// </summary>
        public void RemoveLicenseAsync(ManagedObjectReference _this, string licenseKey, object userState) {
            if ((this.RemoveLicenseOperationCompleted == null)) {
                this.RemoveLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveLicenseOperationCompleted);
            }
            this.InvokeAsync("RemoveLicense", new object[] {
                        _this,
                        licenseKey}, this.RemoveLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handlers should check Error, because a failed removal raises this event in the same way
        /// a successful one does.
        /// </summary>
        private void OnRemoveLicenseOperationCompleted(object arg) {
            if ((this.RemoveLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a license key and returns the server's LicenseManagerLicenseInfo for it, using the
        /// usual "returnval" mapping.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo DecodeLicense(ManagedObjectReference _this, string licenseKey) {
            // Two-argument request: _this and licenseKey.
            object[] results = this.Invoke("DecodeLicense", new object[] {
                        _this,
                        licenseKey});
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of DecodeLicense; the decoded information is read through
        /// EndDecodeLicense.
        /// </summary>
        public System.IAsyncResult BeginDecodeLicense(ManagedObjectReference _this, string licenseKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DecodeLicense", new object[] {
                        _this,
                        licenseKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the completed call's first result to LicenseManagerLicenseInfo.
        /// </summary>
        public LicenseManagerLicenseInfo EndDecodeLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void DecodeLicenseAsync(ManagedObjectReference _this, string licenseKey) {
            this.DecodeLicenseAsync(_this, licenseKey, null);
        }
        
        /// <summary>
        /// The event-based form delivers its result through DecodeLicenseCompleted.
        /// </summary>
        public void DecodeLicenseAsync(ManagedObjectReference _this, string licenseKey, object userState) {
            if ((this.DecodeLicenseOperationCompleted == null)) {
                this.DecodeLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDecodeLicenseOperationCompleted);
            }
            this.InvokeAsync("DecodeLicense", new object[] {
                        _this,
                        licenseKey}, this.DecodeLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the outcome in DecodeLicenseCompletedEventArgs, which exposes the decoded
        /// information.
        /// </summary>
        private void OnDecodeLicenseOperationCompleted(object arg) {
            if ((this.DecodeLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DecodeLicenseCompleted(this, new DecodeLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation with four string-or-reference arguments: _this, licenseKey, labelKey and
        /// labelValue.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue) {
            // Positional order matters here: swapping labelKey and labelValue would still
            // serialize without error but would send the values under the wrong elements.
            this.Invoke("UpdateLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey,
                        labelValue});
        }
        
        /// <summary>
        /// Begin form of UpdateLicenseLabel with the same four arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginUpdateLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey,
                        labelValue}, callback, asyncState);
        }

        /// <summary>
        /// Completes UpdateLicenseLabel; it returns nothing and rethrows any recorded error.
        /// </summary>
        public void EndUpdateLicenseLabel(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue) {
            this.UpdateLicenseLabelAsync(_this, licenseKey, labelKey, labelValue, null);
        }
        
        /// <summary>
        /// Event-based form; completion uses AsyncCompletedEventArgs and the cached
        /// UpdateLicenseLabelOperationCompleted delegate.
        /// </summary>
        public void UpdateLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue, object userState) {
            if ((this.UpdateLicenseLabelOperationCompleted == null)) {
                this.UpdateLicenseLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseLabelOperationCompleted);
            }
            this.InvokeAsync("UpdateLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey,
                        labelValue}, this.UpdateLicenseLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateLicenseLabelCompleted with only error, cancellation and userState.
        /// </summary>
        private void OnUpdateLicenseLabelOperationCompleted(object arg) {
            if ((this.UpdateLicenseLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLicenseLabelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation that removes a label by key; the request carries _this, licenseKey and
        /// labelKey.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey) {
            // Any result array is discarded; failures come back as exceptions from Invoke.
            this.Invoke("RemoveLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey});
        }
        
        /// <summary>
        /// Non-blocking start of RemoveLicenseLabel with the same three positional arguments.
        /// </summary>
        public System.IAsyncResult BeginRemoveLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveLicenseLabel", new object[] {
                        _this,
                        licenseKey,
                        labelKey}, callback, asyncState);
        }

        /// <summary>
        /// Finishes RemoveLicenseLabel and surfaces any server fault.
        /// </summary>
        public void EndRemoveLicenseLabel(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that forwards with a null userState.
        /// </summary>
        public void RemoveLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey) {
            this.RemoveLicenseLabelAsync(_this, licenseKey, labelKey, null);
        }
    }
}
