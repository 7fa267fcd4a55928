/*
 * Sends eleven SOAP operations to a vim25 endpoint through the SoapHttpClientProtocol base class,
 * and offers each one in three calling styles: a blocking call, a Begin/End pair, and an
 * event-based Async call that reports through a Completed event. Every style passes the operation
 * name and an argument array to the base class's Invoke, BeginInvoke or InvokeAsync. The base
 * class turns these into a wrapped, literal SOAP request in the urn:vim25 namespace and reads back
 * the response. The only state kept here is a cached SendOrPostCallback per operation, created on
 * first Async use. Two orderings matter to callers: each End method needs the IAsyncResult from
 * its own Begin call, and a Completed handler must be attached before the reply arrives, or that
 * reply is dropped.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Vim25Api {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Cached completion delegate for the Async form of DestroyPropertyFilter. It stays null
        /// until the first Async call and is then reused by every later call.
        /// </summary>
        private System.Threading.SendOrPostCallback DestroyPropertyFilterOperationCompleted;
        
        /// <summary>
        /// Cached completion delegate for CreateFilterAsync. It is built lazily so that calls which
        /// never use the event-based style allocate nothing.
        /// </summary>
        private System.Threading.SendOrPostCallback CreateFilterOperationCompleted;
        
        /// <summary>
        /// Completion delegate reused by every RetrievePropertiesAsync call once the first call has
        /// created it.
        /// </summary>
        private System.Threading.SendOrPostCallback RetrievePropertiesOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for CheckForUpdatesAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback CheckForUpdatesOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for WaitForUpdatesAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback WaitForUpdatesOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for CancelWaitForUpdatesAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback CancelWaitForUpdatesOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for ApplianceLeaseCompleteAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback ApplianceLeaseCompleteOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for ApplianceLeaseAbortAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback ApplianceLeaseAbortOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for ApplianceLeaseProgressAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback ApplianceLeaseProgressOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for AddAuthorizationRoleAsync.
        /// </summary>
        private System.Threading.SendOrPostCallback AddAuthorizationRoleOperationCompleted;
        
        /// <summary>
        /// Lazily created completion delegate for RemoveAuthorizationRoleAsync. Like the fields
        /// above, it points at a private On...OperationCompleted method in this class.
        /// </summary>
        private System.Threading.SendOrPostCallback RemoveAuthorizationRoleOperationCompleted;
        /// <remarks/>
        public event CreateContainerViewCompletedEventHandler CreateContainerViewCompleted;

        /// <remarks/>
        public event CreateListViewCompletedEventHandler CreateListViewCompleted;

        /// <remarks/>
        public event CreateListViewFromViewCompletedEventHandler CreateListViewFromViewCompleted;

        /// <remarks/>
        public event RevertToSnapshotCompletedEventHandler RevertToSnapshotCompleted;

        /// <remarks/>
        public event RevertToSnapshot_TaskCompletedEventHandler RevertToSnapshot_TaskCompleted;

        /// <remarks/>
        public event RemoveSnapshotCompletedEventHandler RemoveSnapshotCompleted;

        /// <remarks/>
        public event RemoveSnapshot_TaskCompletedEventHandler RemoveSnapshot_TaskCompleted;

        /// <remarks/>
        public event RenameSnapshotCompletedEventHandler RenameSnapshotCompleted;

        /// <remarks/>
        public event CheckCompatibilityCompletedEventHandler CheckCompatibilityCompleted;

        /// <remarks/>
        public event CheckCompatibility_TaskCompletedEventHandler CheckCompatibility_TaskCompleted;

        /// <remarks/>
        public event QueryVMotionCompatibilityExCompletedEventHandler QueryVMotionCompatibilityExCompleted;

        /// <remarks/>
        public event QueryVMotionCompatibilityEx_TaskCompletedEventHandler QueryVMotionCompatibilityEx_TaskCompleted;

        /// <remarks/>
        public event CheckMigrateCompletedEventHandler CheckMigrateCompleted;

        /// <remarks/>
        public event CheckMigrate_TaskCompletedEventHandler CheckMigrate_TaskCompleted;

        /// <remarks/>
        public event CheckRelocateCompletedEventHandler CheckRelocateCompleted;

        /// <remarks/>
        public event CheckRelocate_TaskCompletedEventHandler CheckRelocate_TaskCompleted;
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyPropertyFilter(ManagedObjectReference _this) {
            // Invoke finds the method description by the name "DestroyPropertyFilter" and
            // serializes the array in the order of this method's parameters. The name must
            // therefore match the method, and the array must hold exactly one entry. The reply
            // carries no value, so the result array is ignored. A SOAP fault comes back as an
            // exception thrown from here.
            this.Invoke("DestroyPropertyFilter", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that
            // EndDestroyPropertyFilter needs. The callback and asyncState are handed to the base
            // class unchanged.
            return this.BeginInvoke("DestroyPropertyFilter", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyPropertyFilter(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call begun by BeginDestroyPropertyFilter if it is still
            // running, and rethrows any failure it hit. Passing an IAsyncResult from a different
            // Begin call is not valid.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyPropertyFilterAsync(ManagedObjectReference _this) {
            // Passes a null userState. Callers that run several DestroyPropertyFilter calls at
            // once cannot then tell the completions apart in the event args.
            this.DestroyPropertyFilterAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyPropertyFilterAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built only once. Later calls reuse the delegate kept in
            // the field rather than allocating a new one.
            if ((this.DestroyPropertyFilterOperationCompleted == null)) {
                this.DestroyPropertyFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyFilterOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply arrives, the base class posts the cached
            // delegate through the synchronization context that was current when this call
            // started, and passes userState back with it.
            this.InvokeAsync("DestroyPropertyFilter", new object[] {
                        _this}, this.DestroyPropertyFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posted completion and turns the base class's generic result into the public
        /// DestroyPropertyFilterCompleted event.
        /// </summary>
        private void OnDestroyPropertyFilterOperationCompleted(object arg) {
            // If no handler is attached when the reply arrives, the outcome is discarded,
            // including any error.
            if ((this.DestroyPropertyFilterCompleted != null)) {
                // The base class always posts an InvokeCompletedEventArgs to this callback, so the
                // cast holds for delegates created by DestroyPropertyFilterAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This operation returns nothing, so only Error, Cancelled and UserState are
                // passed on, in a plain AsyncCompletedEventArgs.
                this.DestroyPropertyFilterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            // The three arguments must stay in signature order (_this, spec, partialUpdates),
            // because Invoke maps array positions onto this method's parameters. The bool is
            // serialized as its literal value.
            object[] results = this.Invoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates});
            // The response element is named returnval by the return attribute above, and its
            // deserialized value arrives as the first element of the result array. Here that value
            // is a single ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of CreateFilter. The argument order must match the synchronous
            // signature for the same reason as in CreateFilter.
            return this.BeginInvoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateFilter(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the reply for this IAsyncResult is in, and throws here if the
            // call failed. In that case no result array is returned.
            object[] results = this.EndInvoke(asyncResult);
            // This is the same unpacking as in the synchronous method: position 0 holds the
            // returnval element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            // Delegates to the four-argument overload with a null userState.
            this.CreateFilterAsync(_this, spec, partialUpdates, null);
        }
        
        /// <remarks/>
        public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, object userState) {
            // Lazy creation of the completion delegate, shared by every CreateFilterAsync call on
            // this instance.
            if ((this.CreateFilterOperationCompleted == null)) {
                this.CreateFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFilterOperationCompleted);
            }
            // The completion is posted later, carrying the results array and the userState
            // supplied here.
            this.InvokeAsync("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, this.CreateFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateFilterCompleted with the deserialized reply.
        /// </summary>
        private void OnCreateFilterOperationCompleted(object arg) {
            // Without a subscriber at completion time, the result and any error are lost.
            if ((this.CreateFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array goes into CreateFilterCompletedEventArgs, which pulls
                // the returned reference out of it. Error and Cancelled are copied across so that
                // handlers can check them before reading the result.
                this.CreateFilterCompleted(this, new CreateFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet) {
            // The XmlElement attribute on specSet sends each array item as its own repeated
            // specSet element rather than inside a wrapper element. For example, two specs produce
            // two sibling specSet elements after _this.
            object[] results = this.Invoke("RetrieveProperties", new object[] {
                        _this,
                        specSet});
            // Several returnval elements in the reply are collected into one ObjectContent array,
            // found at position 0 of the result array.
            return ((ObjectContent[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveProperties(ManagedObjectReference _this, PropertyFilterSpec[] specSet, System.AsyncCallback callback, object asyncState) {
            // Begin form of RetrieveProperties. It serializes the specs in the same way as the
            // synchronous method, because BeginInvoke uses that method's description.
            return this.BeginInvoke("RetrieveProperties", new object[] {
                        _this,
                        specSet}, callback, asyncState);
        }
        
        /// <remarks/>
        public ObjectContent[] EndRetrieveProperties(System.IAsyncResult asyncResult) {
            // Waits for and finishes the call started by BeginRetrieveProperties, rethrowing its
            // failure if there was one.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the ObjectContent array from position 0, as the synchronous form does.
            return ((ObjectContent[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet) {
            // Convenience overload with a null userState.
            this.RetrievePropertiesAsync(_this, specSet, null);
        }
        
        /// <remarks/>
        public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, object userState) {
            // Creates the shared completion delegate on first use only.
            if ((this.RetrievePropertiesOperationCompleted == null)) {
                this.RetrievePropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesOperationCompleted);
            }
            // Queues the RetrieveProperties request. Completion is reported through
            // OnRetrievePropertiesOperationCompleted.
            this.InvokeAsync("RetrieveProperties", new object[] {
                        _this,
                        specSet}, this.RetrievePropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the posted InvokeCompletedEventArgs into RetrievePropertiesCompleted.
        /// </summary>
        private void OnRetrievePropertiesOperationCompleted(object arg) {
            // With no handler attached, the reply is dropped silently.
            if ((this.RetrievePropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RetrievePropertiesCompletedEventArgs gets the raw Results array, so the
                // ObjectContent array is read from it, not cast here.
                this.RetrievePropertiesCompleted(this, new RetrievePropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet CheckForUpdates(ManagedObjectReference _this, string version) {
            // The version string is passed through unchanged. A null version is handed to the
            // serializer as is.
            object[] results = this.Invoke("CheckForUpdates", new object[] {
                        _this,
                        version});
            // Returns the UpdateSet deserialized from the returnval element.
            return ((UpdateSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            // Starts CheckForUpdates without blocking. Finish the call with EndCheckForUpdates.
            return this.BeginInvoke("CheckForUpdates", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpdateSet EndCheckForUpdates(System.IAsyncResult asyncResult) {
            // Completes the pending CheckForUpdates call and surfaces any SOAP fault as an
            // exception.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the UpdateSet in the same way as the blocking method.
            return ((UpdateSet)(results[0]));
        }
        
        /// <remarks/>
        public void CheckForUpdatesAsync(ManagedObjectReference _this, string version) {
            // Overload with a null userState.
            this.CheckForUpdatesAsync(_this, version, null);
        }
        
        /// <remarks/>
        public void CheckForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
            // Builds the completion delegate once per proxy instance.
            if ((this.CheckForUpdatesOperationCompleted == null)) {
                this.CheckForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForUpdatesOperationCompleted);
            }
            // Sends the request on a background path. The reply comes back through
            // OnCheckForUpdatesOperationCompleted.
            this.InvokeAsync("CheckForUpdates", new object[] {
                        _this,
                        version}, this.CheckForUpdatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the CheckForUpdates outcome to its Completed event.
        /// </summary>
        private void OnCheckForUpdatesOperationCompleted(object arg) {
            // Replies that arrive with no subscriber are discarded.
            if ((this.CheckForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // CheckForUpdatesCompletedEventArgs wraps the Results array, which holds the
                // UpdateSet at position 0.
                this.CheckForUpdatesCompleted(this, new CheckForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet WaitForUpdates(ManagedObjectReference _this, string version) {
            // The request and response have the same shape as CheckForUpdates. As a blocking call,
            // it holds the calling thread until the reply arrives or the proxy's Timeout ends the
            // call with an exception.
            object[] results = this.Invoke("WaitForUpdates", new object[] {
                        _this,
                        version});
            // Returns the UpdateSet from position 0 of the result array.
            return ((UpdateSet)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginWaitForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            // Begin form, which keeps the calling thread free while the server holds the request
            // open.
            return this.BeginInvoke("WaitForUpdates", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public UpdateSet EndWaitForUpdates(System.IAsyncResult asyncResult) {
            // Blocks until the WaitForUpdates reply for this IAsyncResult is in, then rethrows any
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the UpdateSet from the result array.
            return ((UpdateSet)(results[0]));
        }
        
        /// <remarks/>
        public void WaitForUpdatesAsync(ManagedObjectReference _this, string version) {
            // Overload with a null userState.
            this.WaitForUpdatesAsync(_this, version, null);
        }
        
        /// <remarks/>
        public void WaitForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
            // Lazy creation of the WaitForUpdates completion delegate.
            if ((this.WaitForUpdatesOperationCompleted == null)) {
                this.WaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesOperationCompleted);
            }
            // Queues WaitForUpdates. Its completion is posted to the context captured at this
            // call.
            this.InvokeAsync("WaitForUpdates", new object[] {
                        _this,
                        version}, this.WaitForUpdatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises WaitForUpdatesCompleted once the long-running call ends.
        /// </summary>
        private void OnWaitForUpdatesOperationCompleted(object arg) {
            // If no handler is attached, the UpdateSet or error is dropped.
            if ((this.WaitForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results are passed as a raw array, and WaitForUpdatesCompletedEventArgs
                // extracts the UpdateSet from it.
                this.WaitForUpdatesCompleted(this, new WaitForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelWaitForUpdates(ManagedObjectReference _this) {
            // Sends only the target reference. No value comes back, so any outcome other than
            // success shows up as an exception.
            this.Invoke("CancelWaitForUpdates", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCancelWaitForUpdates(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form of CancelWaitForUpdates.
            return this.BeginInvoke("CancelWaitForUpdates", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCancelWaitForUpdates(System.IAsyncResult asyncResult) {
            // Finishes the cancel request and rethrows any failure from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CancelWaitForUpdatesAsync(ManagedObjectReference _this) {
            // Overload with a null userState.
            this.CancelWaitForUpdatesAsync(_this, null);
        }
        
        /// <remarks/>
        public void CancelWaitForUpdatesAsync(ManagedObjectReference _this, object userState) {
            // Builds the completion delegate once.
            if ((this.CancelWaitForUpdatesOperationCompleted == null)) {
                this.CancelWaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelWaitForUpdatesOperationCompleted);
            }
            // Queues the cancel request with its own completion path. It does not share state with
            // a pending WaitForUpdatesAsync call.
            this.InvokeAsync("CancelWaitForUpdates", new object[] {
                        _this}, this.CancelWaitForUpdatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps the cancel request's completion onto CancelWaitForUpdatesCompleted.
        /// </summary>
        private void OnCancelWaitForUpdatesOperationCompleted(object arg) {
            // Skipped entirely when no handler is attached.
            if ((this.CancelWaitForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This is a void operation, so no Results are forwarded.
                this.CancelWaitForUpdatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplianceLeaseComplete(ManagedObjectReference _this) {
            // Sends one argument, the lease reference, and reads no result.
            this.Invoke("ApplianceLeaseComplete", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplianceLeaseComplete(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form, matched by EndApplianceLeaseComplete.
            return this.BeginInvoke("ApplianceLeaseComplete", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndApplianceLeaseComplete(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ApplianceLeaseCompleteAsync(ManagedObjectReference _this) {
            // Overload with a null userState.
            this.ApplianceLeaseCompleteAsync(_this, null);
        }
        
        /// <remarks/>
        public void ApplianceLeaseCompleteAsync(ManagedObjectReference _this, object userState) {
            // Lazy, one-time creation of the completion delegate.
            if ((this.ApplianceLeaseCompleteOperationCompleted == null)) {
                this.ApplianceLeaseCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceLeaseCompleteOperationCompleted);
            }
            // Posts the outcome to OnApplianceLeaseCompleteOperationCompleted later.
            this.InvokeAsync("ApplianceLeaseComplete", new object[] {
                        _this}, this.ApplianceLeaseCompleteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ApplianceLeaseCompleteCompleted.
        /// </summary>
        private void OnApplianceLeaseCompleteOperationCompleted(object arg) {
            // Drops the outcome when nobody is subscribed.
            if ((this.ApplianceLeaseCompleteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, cancel flag and userState are forwarded.
                this.ApplianceLeaseCompleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplianceLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault) {
            // The fault object is serialized after _this and passed along exactly as the caller
            // supplied it.
            this.Invoke("ApplianceLeaseAbort", new object[] {
                        _this,
                        fault});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplianceLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
            // Begin form. It keeps the same argument order as the blocking call.
            return this.BeginInvoke("ApplianceLeaseAbort", new object[] {
                        _this,
                        fault}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndApplianceLeaseAbort(System.IAsyncResult asyncResult) {
            // Finishes the abort request, rethrowing any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ApplianceLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault) {
            // Overload with a null userState.
            this.ApplianceLeaseAbortAsync(_this, fault, null);
        }
        
        /// <remarks/>
        public void ApplianceLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault, object userState) {
            // Builds the completion delegate on first use.
            if ((this.ApplianceLeaseAbortOperationCompleted == null)) {
                this.ApplianceLeaseAbortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceLeaseAbortOperationCompleted);
            }
            // Queues the abort request along with its fault argument.
            this.InvokeAsync("ApplianceLeaseAbort", new object[] {
                        _this,
                        fault}, this.ApplianceLeaseAbortOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ApplianceLeaseAbortCompleted.
        /// </summary>
        private void OnApplianceLeaseAbortOperationCompleted(object arg) {
            // No handler means the completion is ignored.
            if ((this.ApplianceLeaseAbortCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so no Results are forwarded.
                this.ApplianceLeaseAbortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplianceLeaseProgress(ManagedObjectReference _this, int percent) {
            // percent is sent exactly as given, with no range check here. For example, 150 or -1
            // would go to the server unchanged.
            this.Invoke("ApplianceLeaseProgress", new object[] {
                        _this,
                        percent});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplianceLeaseProgress(ManagedObjectReference _this, int percent, System.AsyncCallback callback, object asyncState) {
            // Begin form. It carries percent unchanged, as the blocking call does.
            return this.BeginInvoke("ApplianceLeaseProgress", new object[] {
                        _this,
                        percent}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndApplianceLeaseProgress(System.IAsyncResult asyncResult) {
            // Completes the progress call and surfaces any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ApplianceLeaseProgressAsync(ManagedObjectReference _this, int percent) {
            // Overload with a null userState.
            this.ApplianceLeaseProgressAsync(_this, percent, null);
        }
        
        /// <remarks/>
        public void ApplianceLeaseProgressAsync(ManagedObjectReference _this, int percent, object userState) {
            // Creates the completion delegate once.
            if ((this.ApplianceLeaseProgressOperationCompleted == null)) {
                this.ApplianceLeaseProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceLeaseProgressOperationCompleted);
            }
            // Several progress reports can be queued this way. Each one completes separately,
            // identified only by its userState.
            this.InvokeAsync("ApplianceLeaseProgress", new object[] {
                        _this,
                        percent}, this.ApplianceLeaseProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ApplianceLeaseProgressCompleted.
        /// </summary>
        private void OnApplianceLeaseProgressOperationCompleted(object arg) {
            // Completions with no subscriber are discarded.
            if ((this.ApplianceLeaseProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only status fields are forwarded.
                this.ApplianceLeaseProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int AddAuthorizationRole(ManagedObjectReference _this, string name, [System.Xml.Serialization.XmlElementAttribute("privIds")] string[] privIds) {
            // privIds is sent as repeated privIds elements, one per string, after the name
            // element. For example, {"A","B"} becomes two privIds elements.
            object[] results = this.Invoke("AddAuthorizationRole", new object[] {
                        _this,
                        name,
                        privIds});
            // The returnval element is deserialized as a boxed int and unboxed here.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddAuthorizationRole(ManagedObjectReference _this, string name, string[] privIds, System.AsyncCallback callback, object asyncState) {
            // Begin form of AddAuthorizationRole, with the same argument order as the blocking
            // call.
            return this.BeginInvoke("AddAuthorizationRole", new object[] {
                        _this,
                        name,
                        privIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddAuthorizationRole(System.IAsyncResult asyncResult) {
            // Waits for the reply to this call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the integer result from position 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddAuthorizationRoleAsync(ManagedObjectReference _this, string name, string[] privIds) {
            // Overload with a null userState.
            this.AddAuthorizationRoleAsync(_this, name, privIds, null);
        }
        
        /// <remarks/>
        public void AddAuthorizationRoleAsync(ManagedObjectReference _this, string name, string[] privIds, object userState) {
            // Builds the completion delegate on first use.
            if ((this.AddAuthorizationRoleOperationCompleted == null)) {
                this.AddAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAuthorizationRoleOperationCompleted);
            }
            // Queues the request. The integer result reaches handlers through
            // AddAuthorizationRoleCompletedEventArgs.
            this.InvokeAsync("AddAuthorizationRole", new object[] {
                        _this,
                        name,
                        privIds}, this.AddAuthorizationRoleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddAuthorizationRoleCompleted.
        /// </summary>
        private void OnAddAuthorizationRoleOperationCompleted(object arg) {
            // If nobody is subscribed, the returned integer is lost.
            if ((this.AddAuthorizationRoleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array is forwarded so that the event args can expose the returned
                // integer.
                this.AddAuthorizationRoleCompleted(this, new AddAuthorizationRoleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAuthorizationRole(ManagedObjectReference _this, int roleId, bool failIfUsed) {
            // roleId and failIfUsed go out in signature order, both as literal values. Nothing is
            // returned.
            this.Invoke("RemoveAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        failIfUsed});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAuthorizationRole(ManagedObjectReference _this, int roleId, bool failIfUsed, System.AsyncCallback callback, object asyncState) {
            // Begin form of RemoveAuthorizationRole, with the same argument order.
            return this.BeginInvoke("RemoveAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        failIfUsed}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveAuthorizationRole(System.IAsyncResult asyncResult) {
            // Finishes the removal call and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, bool failIfUsed) {
            // Overload with a null userState.
            this.RemoveAuthorizationRoleAsync(_this, roleId, failIfUsed, null);
        }
        
        /// <remarks/>
        public void RemoveAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, bool failIfUsed, object userState) {
            // Lazy creation of the completion delegate.
            if ((this.RemoveAuthorizationRoleOperationCompleted == null)) {
                this.RemoveAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAuthorizationRoleOperationCompleted);
            }
            // Queues the removal request for completion through
            // OnRemoveAuthorizationRoleOperationCompleted.
            this.InvokeAsync("RemoveAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        failIfUsed}, this.RemoveAuthorizationRoleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveAuthorizationRoleCompleted.
        /// </summary>
        private void OnRemoveAuthorizationRoleOperationCompleted(object arg) {
            // The outcome is discarded when no handler is attached.
            if ((this.RemoveAuthorizationRoleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only Error, Cancelled and UserState reach the handler.
                this.RemoveAuthorizationRoleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
