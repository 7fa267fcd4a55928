/*
 * Client-side SOAP calls for datastore refresh, rename and removal, for diagnostic log listing,
 * browsing and bundles, and for distributed virtual switch port, VLAN and configuration
 * operations, each forwarded to the base SoapHttpClientProtocol. Most operations come in three
 * forms: a blocking call through Invoke, a Begin/End pair over an IAsyncResult, and an event-based
 * Async overload that raises a Completed event. Arguments are packed into an object array in the
 * same order as the method's parameters, and any return value is read from element 0 of the result
 * array. Each event-based operation has its own lazily created SendOrPostCallback field, which
 * routes completion through a private On...OperationCompleted handler.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public System.IAsyncResult BeginRefreshDatastore(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking. The IAsyncResult it returns must later be passed
            // to EndRefreshDatastore, which is where any fault from the call surfaces. callback
            // runs when the reply arrives, and asyncState is handed back unchanged in the
            // IAsyncResult.
            return this.BeginInvoke("RefreshDatastore", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshDatastore(System.IAsyncResult asyncResult) {
            // Blocks until the call started by BeginRefreshDatastore finishes. The result array is
            // dropped because the operation returns nothing, but a failed call still throws here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshDatastoreAsync(ManagedObjectReference _this) {
            // A null userState means that completions of overlapping calls cannot be told apart by
            // their state object.
            this.RefreshDatastoreAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshDatastoreAsync(ManagedObjectReference _this, object userState) {
            // The delegate is built on the first event-based call and reused by every later one on
            // this proxy instance, so repeated calls do not allocate a new callback.
            if ((this.RefreshDatastoreOperationCompleted == null)) {
                this.RefreshDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDatastoreOperationCompleted);
            }
            // InvokeAsync returns at once. When the exchange ends, the base class posts the
            // outcome to the callback through the synchronization context captured at call time,
            // so handlers of a UI client run on that context.
            this.InvokeAsync("RefreshDatastore", new object[] {
                        _this}, this.RefreshDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once for each finished event-based RefreshDatastore call. arg is the
        /// InvokeCompletedEventArgs that the base class built for that call.
        /// </summary>
        private void OnRefreshDatastoreOperationCompleted(object arg) {
            // With no subscriber, the outcome, including any Error, is not reported anywhere.
            if ((this.RefreshDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are forwarded, since the operation has no
                // return value. Handlers should check Error before treating the refresh as done.
                this.RefreshDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDatastoreStorageInfo(ManagedObjectReference _this) {
            // Blocks until the server replies. A SOAP fault in the reply is thrown from Invoke as
            // an exception, and the empty result array is ignored.
            this.Invoke("RefreshDatastoreStorageInfo", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshDatastoreStorageInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Uses the same one-element argument array as the blocking form. callback and
            // asyncState stay on the client and are never serialized.
            return this.BeginInvoke("RefreshDatastoreStorageInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshDatastoreStorageInfo(System.IAsyncResult asyncResult) {
            // Collects the call begun by BeginRefreshDatastoreStorageInfo. Calling this before the
            // call completes blocks the calling thread.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshDatastoreStorageInfoAsync(ManagedObjectReference _this) {
            // Delegates to the overload below with a null userState.
            this.RefreshDatastoreStorageInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshDatastoreStorageInfoAsync(ManagedObjectReference _this, object userState) {
            // This field is separate from the RefreshDatastore one, so the two operations'
            // completions never go to each other's event.
            if ((this.RefreshDatastoreStorageInfoOperationCompleted == null)) {
                this.RefreshDatastoreStorageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDatastoreStorageInfoOperationCompleted);
            }
            // The operation name string must match this class's method name, because the base
            // class looks up the parameter and SOAP metadata by that name.
            this.InvokeAsync("RefreshDatastoreStorageInfo", new object[] {
                        _this}, this.RefreshDatastoreStorageInfoOperationCompleted, userState);
        }
        
        private void OnRefreshDatastoreStorageInfoOperationCompleted(object arg) {
            if ((this.RefreshDatastoreStorageInfoCompleted != null)) {
                // The cast relies on the base class always delivering InvokeCompletedEventArgs to
                // callbacks registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised with a plain AsyncCompletedEventArgs because there is no result to carry.
                this.RefreshDatastoreStorageInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameDatastore(ManagedObjectReference _this, string newName) {
            // The argument order must follow the parameter order: the target reference first, then
            // newName. Swapping the two would serialize each value under the other's element name.
            this.Invoke("RenameDatastore", new object[] {
                        _this,
                        newName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameDatastore(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
            // The same two-value array as the blocking form. A null newName is passed through as
            // is.
            return this.BeginInvoke("RenameDatastore", new object[] {
                        _this,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRenameDatastore(System.IAsyncResult asyncResult) {
            // Completes the rename begun by BeginRenameDatastore and rethrows any error it
            // produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RenameDatastoreAsync(ManagedObjectReference _this, string newName) {
            // Forwards newName unchanged with a null userState.
            this.RenameDatastoreAsync(_this, newName, null);
        }
        
        /// <remarks/>
        public void RenameDatastoreAsync(ManagedObjectReference _this, string newName, object userState) {
            // The callback is created at most once per proxy instance and shared by every
            // RenameDatastoreAsync call.
            if ((this.RenameDatastoreOperationCompleted == null)) {
                this.RenameDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameDatastoreOperationCompleted);
            }
            // Both values are captured in the array now, so later changes to the caller's
            // variables do not affect the request.
            this.InvokeAsync("RenameDatastore", new object[] {
                        _this,
                        newName}, this.RenameDatastoreOperationCompleted, userState);
        }
        
        private void OnRenameDatastoreOperationCompleted(object arg) {
            if ((this.RenameDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive only the outcome. The new name is not echoed back, so callers
                // that need it should keep it in userState.
                this.RenameDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyDatastore(ManagedObjectReference _this) {
            // Blocking removal request. It returns once the server accepts it and yields nothing
            // to read back.
            this.Invoke("DestroyDatastore", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyDatastore(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form of the removal. The request is built exactly as in the blocking form.
            return this.BeginInvoke("DestroyDatastore", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyDatastore(System.IAsyncResult asyncResult) {
            // EndInvoke is still required for a void call, because it is the only place this
            // pattern reports failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyDatastoreAsync(ManagedObjectReference _this) {
            this.DestroyDatastoreAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyDatastoreAsync(ManagedObjectReference _this, object userState) {
            // Lazy creation of the shared completion callback, as for the other operations.
            if ((this.DestroyDatastoreOperationCompleted == null)) {
                this.DestroyDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyDatastoreOperationCompleted);
            }
            // The callback field must be set before this call, which is why the null check comes
            // first.
            this.InvokeAsync("DestroyDatastore", new object[] {
                        _this}, this.DestroyDatastoreOperationCompleted, userState);
        }
        
        private void OnDestroyDatastoreOperationCompleted(object arg) {
            if ((this.DestroyDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised on the captured context with the error, cancellation flag and caller
                // state of this removal.
                this.DestroyDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiagnosticManagerLogDescriptor[] QueryDescriptions(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends the target reference and host in that order. The repeated returnval elements
            // of the reply are gathered into one array.
            object[] results = this.Invoke("QueryDescriptions", new object[] {
                        _this,
                        host});
            // Element 0 holds the deserialized return value. If that element is null, the cast
            // yields null, so callers should allow for a null array as well as an empty one.
            return ((DiagnosticManagerLogDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryDescriptions(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begin form; host is packed after the target, exactly as in the blocking call.
            return this.BeginInvoke("QueryDescriptions", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public DiagnosticManagerLogDescriptor[] EndQueryDescriptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unpacking as the blocking form: element 0 cast to the descriptor array type.
            return ((DiagnosticManagerLogDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryDescriptionsAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryDescriptionsAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void QueryDescriptionsAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The QueryDescriptions callback field is lazily set on the first event-based call.
            if ((this.QueryDescriptionsOperationCompleted == null)) {
                this.QueryDescriptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDescriptionsOperationCompleted);
            }
            this.InvokeAsync("QueryDescriptions", new object[] {
                        _this,
                        host}, this.QueryDescriptionsOperationCompleted, userState);
        }
        
        private void OnQueryDescriptionsOperationCompleted(object arg) {
            if ((this.QueryDescriptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, Results is forwarded so that the typed event args
                // can carry the descriptor array together with the outcome.
                this.QueryDescriptionsCompleted(this, new QueryDescriptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiagnosticManagerLogHeader BrowseDiagnosticLog(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, [System.Xml.Serialization.XmlIgnoreAttribute()] bool startSpecified, int lines, [System.Xml.Serialization.XmlIgnoreAttribute()] bool linesSpecified) {
            object[] results = this.Invoke("BrowseDiagnosticLog", new object[] {
                        _this,
                        host,
                        key,
                        start,
                        startSpecified,
                        lines,
                        linesSpecified});
            // The reply is a single header object rather than an array, so element 0 is cast
            // directly.
            return ((DiagnosticManagerLogHeader)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBrowseDiagnosticLog(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified, System.AsyncCallback callback, object asyncState) {
            // All seven values, flags included, go in the same positions as in the blocking form.
            // Moving a flag away from its value would break the pairing the serializer relies on.
            return this.BeginInvoke("BrowseDiagnosticLog", new object[] {
                        _this,
                        host,
                        key,
                        start,
                        startSpecified,
                        lines,
                        linesSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public DiagnosticManagerLogHeader EndBrowseDiagnosticLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The header is read from element 0, as in the blocking form.
            return ((DiagnosticManagerLogHeader)(results[0]));
        }
        
        /// <remarks/>
        public void BrowseDiagnosticLogAsync(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified) {
            // Passes every value and flag through and adds a null userState.
            this.BrowseDiagnosticLogAsync(_this, host, key, start, startSpecified, lines, linesSpecified, null);
        }
        
        /// <remarks/>
        public void BrowseDiagnosticLogAsync(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified, object userState) {
            if ((this.BrowseDiagnosticLogOperationCompleted == null)) {
                this.BrowseDiagnosticLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBrowseDiagnosticLogOperationCompleted);
            }
            // The flags are packed here too. Dropping them would make start and lines depend on
            // positions the serializer does not expect.
            this.InvokeAsync("BrowseDiagnosticLog", new object[] {
                        _this,
                        host,
                        key,
                        start,
                        startSpecified,
                        lines,
                        linesSpecified}, this.BrowseDiagnosticLogOperationCompleted, userState);
        }
        
        private void OnBrowseDiagnosticLogOperationCompleted(object arg) {
            if ((this.BrowseDiagnosticLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so that the typed event args can hand the log header to the
                // handler.
                this.BrowseDiagnosticLogCompleted(this, new BrowseDiagnosticLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiagnosticManagerBundleInfo[] GenerateLogBundles(
                    ManagedObjectReference _this, 
                    bool includeDefault, 
                    [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // host is marked as a repeated element named host, so an array of three references is
            // written as three sibling host elements with no wrapper. includeDefault has no
            // Specified flag, so it is always sent.
            object[] results = this.Invoke("GenerateLogBundles", new object[] {
                        _this,
                        includeDefault,
                        host});
            // Element 0 is cast to the bundle info array. A null element gives a null array.
            return ((DiagnosticManagerBundleInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateLogBundles(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three-value array, host array included.
            return this.BeginInvoke("GenerateLogBundles", new object[] {
                        _this,
                        includeDefault,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public DiagnosticManagerBundleInfo[] EndGenerateLogBundles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the bundle info array from the finished call.
            return ((DiagnosticManagerBundleInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void GenerateLogBundlesAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host) {
            this.GenerateLogBundlesAsync(_this, includeDefault, host, null);
        }
        
        /// <remarks/>
        public void GenerateLogBundlesAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, object userState) {
            if ((this.GenerateLogBundlesOperationCompleted == null)) {
                // This operation keeps its own callback field, separate from the _Task variant
                // below.
                this.GenerateLogBundlesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateLogBundlesOperationCompleted);
            }
            // The host array is captured by reference in the argument array. Changing its elements
            // before serialization changes what is sent.
            this.InvokeAsync("GenerateLogBundles", new object[] {
                        _this,
                        includeDefault,
                        host}, this.GenerateLogBundlesOperationCompleted, userState);
        }
        
        private void OnGenerateLogBundlesOperationCompleted(object arg) {
            if ((this.GenerateLogBundlesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so that the handler can read the bundle info array.
                this.GenerateLogBundlesCompleted(this, new GenerateLogBundlesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference GenerateLogBundles_Task(
                    ManagedObjectReference _this, 
                    bool includeDefault, 
                    [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Takes the same arguments as GenerateLogBundles, but the reply carries a single
            // reference instead of bundle data. Only that reference is returned, and nothing
            // further is requested here.
            object[] results = this.Invoke("GenerateLogBundles_Task", new object[] {
                        _this,
                        includeDefault,
                        host});
            // Element 0 is cast to ManagedObjectReference. A null element gives null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateLogBundles_Task(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // Begin form of the _Task variant; the argument layout matches the blocking form.
            return this.BeginInvoke("GenerateLogBundles_Task", new object[] {
                        _this,
                        includeDefault,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndGenerateLogBundles_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Returns the reference carried by the finished call.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateLogBundles_TaskAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host) {
            this.GenerateLogBundles_TaskAsync(_this, includeDefault, host, null);
        }
        
        /// <remarks/>
        public void GenerateLogBundles_TaskAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, object userState) {
            if ((this.GenerateLogBundles_TaskOperationCompleted == null)) {
                // The _Task variant uses its own callback field, so its completions never mix with
                // those of GenerateLogBundles.
                this.GenerateLogBundles_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateLogBundles_TaskOperationCompleted);
            }
            this.InvokeAsync("GenerateLogBundles_Task", new object[] {
                        _this,
                        includeDefault,
                        host}, this.GenerateLogBundles_TaskOperationCompleted, userState);
        }
        
        private void OnGenerateLogBundles_TaskOperationCompleted(object arg) {
            if ((this.GenerateLogBundles_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so that the typed args can expose the returned reference.
                this.GenerateLogBundles_TaskCompleted(this, new GenerateLogBundles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.String[] DVSFetchKeyOfPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            // criteria is sent as given, null included. The returnval strings of the reply become
            // the array.
            object[] results = this.Invoke("DVSFetchKeyOfPorts", new object[] {
                        _this,
                        criteria});
            // System.String[] in the signature and string[] in the cast are the same type.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSFetchKeyOfPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, System.AsyncCallback callback, object asyncState) {
            // Begin form; criteria follows the target reference, as in the blocking call.
            return this.BeginInvoke("DVSFetchKeyOfPorts", new object[] {
                        _this,
                        criteria}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndDVSFetchKeyOfPorts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void DVSFetchKeyOfPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            this.DVSFetchKeyOfPortsAsync(_this, criteria, null);
        }
        
        /// <remarks/>
        public void DVSFetchKeyOfPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, object userState) {
            if ((this.DVSFetchKeyOfPortsOperationCompleted == null)) {
                this.DVSFetchKeyOfPortsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSFetchKeyOfPortsOperationCompleted);
            }
            // The same two-value layout as the blocking form, posted to the lazily created
            // callback.
            this.InvokeAsync("DVSFetchKeyOfPorts", new object[] {
                        _this,
                        criteria}, this.DVSFetchKeyOfPortsOperationCompleted, userState);
        }
        
        private void OnDVSFetchKeyOfPortsOperationCompleted(object arg) {
            if ((this.DVSFetchKeyOfPortsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so that the handler can read the port keys.
                this.DVSFetchKeyOfPortsCompleted(this, new DVSFetchKeyOfPortsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualPort[] DVSFetchPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            // Uses the same criteria type as DVSFetchKeyOfPorts, but the reply holds full port
            // objects rather than key strings.
            object[] results = this.Invoke("DVSFetchPorts", new object[] {
                        _this,
                        criteria});
            // Element 0 is cast to the port array. A null element gives null.
            return ((DistributedVirtualPort[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSFetchPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSFetchPorts", new object[] {
                        _this,
                        criteria}, callback, asyncState);
        }
        
        /// <remarks/>
        public DistributedVirtualPort[] EndDVSFetchPorts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the port array from the finished Begin call.
            return ((DistributedVirtualPort[])(results[0]));
        }
        
        /// <remarks/>
        public void DVSFetchPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
            this.DVSFetchPortsAsync(_this, criteria, null);
        }
        
        /// <remarks/>
        public void DVSFetchPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, object userState) {
            if ((this.DVSFetchPortsOperationCompleted == null)) {
                this.DVSFetchPortsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSFetchPortsOperationCompleted);
            }
            // The port query is queued with the same argument layout, and completion routes
            // through OnDVSFetchPortsOperationCompleted.
            this.InvokeAsync("DVSFetchPorts", new object[] {
                        _this,
                        criteria}, this.DVSFetchPortsOperationCompleted, userState);
        }
        
        private void OnDVSFetchPortsOperationCompleted(object arg) {
            if ((this.DVSFetchPortsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSFetchPortsCompleted(this, new DVSFetchPortsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int[] DVSQueryUsedVlanId(ManagedObjectReference _this) {
            // Takes only the target reference. Each returnval element of the reply is read as one
            // int.
            object[] results = this.Invoke("DVSQueryUsedVlanId", new object[] {
                        _this});
            // Cast to int[]. A null element gives a null array rather than an empty one.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSQueryUsedVlanId(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSQueryUsedVlanId", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public int[] EndDVSQueryUsedVlanId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unpacking as the blocking form.
            return ((int[])(results[0]));
        }
        
        /// <remarks/>
        public void DVSQueryUsedVlanIdAsync(ManagedObjectReference _this) {
            this.DVSQueryUsedVlanIdAsync(_this, null);
        }
        
        /// <remarks/>
        public void DVSQueryUsedVlanIdAsync(ManagedObjectReference _this, object userState) {
            if ((this.DVSQueryUsedVlanIdOperationCompleted == null)) {
                this.DVSQueryUsedVlanIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSQueryUsedVlanIdOperationCompleted);
            }
            this.InvokeAsync("DVSQueryUsedVlanId", new object[] {
                        _this}, this.DVSQueryUsedVlanIdOperationCompleted, userState);
        }
        
        private void OnDVSQueryUsedVlanIdOperationCompleted(object arg) {
            if ((this.DVSQueryUsedVlanIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so that handlers can read the int array.
                this.DVSQueryUsedVlanIdCompleted(this, new DVSQueryUsedVlanIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVSReconfigure(ManagedObjectReference _this, DVSConfigSpec spec) {
            // Blocking reconfiguration. It returns nothing, so the only sign of failure is an
            // exception from Invoke.
            this.Invoke("DVSReconfigure", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSReconfigure(ManagedObjectReference _this, DVSConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begin form; the spec is sent exactly as in the blocking call.
            return this.BeginInvoke("DVSReconfigure", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDVSReconfigure(System.IAsyncResult asyncResult) {
            // EndInvoke must be called to learn whether the reconfiguration failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DVSReconfigureAsync(ManagedObjectReference _this, DVSConfigSpec spec) {
            this.DVSReconfigureAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void DVSReconfigureAsync(ManagedObjectReference _this, DVSConfigSpec spec, object userState) {
            if ((this.DVSReconfigureOperationCompleted == null)) {
                this.DVSReconfigureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSReconfigureOperationCompleted);
            }
            this.InvokeAsync("DVSReconfigure", new object[] {
                        _this,
                        spec}, this.DVSReconfigureOperationCompleted, userState);
        }
        
        private void OnDVSReconfigureOperationCompleted(object arg) {
            if ((this.DVSReconfigureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised with a plain AsyncCompletedEventArgs, because the void operation returns
                // nothing.
                this.DVSReconfigureCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSReconfigure_Task(ManagedObjectReference _this, DVSConfigSpec spec) {
            // Takes the same arguments as DVSReconfigure, but the reply carries a reference, which
            // is returned to the caller.
            object[] results = this.Invoke("DVSReconfigure_Task", new object[] {
                        _this,
                        spec});
            // Element 0 is cast to ManagedObjectReference. A null element gives null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSReconfigure_Task(ManagedObjectReference _this, DVSConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSReconfigure_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDVSReconfigure_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Returns the reference from the finished call.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DVSReconfigure_TaskAsync(ManagedObjectReference _this, DVSConfigSpec spec) {
            this.DVSReconfigure_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void DVSReconfigure_TaskAsync(ManagedObjectReference _this, DVSConfigSpec spec, object userState) {
            if ((this.DVSReconfigure_TaskOperationCompleted == null)) {
                // This field is separate from DVSReconfigureOperationCompleted, so each variant
                // raises only its own event.
                this.DVSReconfigure_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSReconfigure_TaskOperationCompleted);
            }
            this.InvokeAsync("DVSReconfigure_Task", new object[] {
                        _this,
                        spec}, this.DVSReconfigure_TaskOperationCompleted, userState);
        }
        
        private void OnDVSReconfigure_TaskOperationCompleted(object arg) {
            if ((this.DVSReconfigure_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so that the typed args can expose the returned reference.
                this.DVSReconfigure_TaskCompleted(this, new DVSReconfigure_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVShostModulePreInstall(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
            // operation is a plain string passed through without checks. Together with
            // productSpec, it follows the target reference in the request, in that order.
            this.Invoke("DVShostModulePreInstall", new object[] {
                        _this,
                        operation,
                        productSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVShostModulePreInstall(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, System.AsyncCallback callback, object asyncState) {
            // Begin form of the three-value request. The returned IAsyncResult is what EndInvoke
            // needs to finish the call and surface any fault.
            return this.BeginInvoke("DVShostModulePreInstall", new object[] {
                        _this,
                        operation,
                        productSpec}, callback, asyncState);
        }
    }
}
