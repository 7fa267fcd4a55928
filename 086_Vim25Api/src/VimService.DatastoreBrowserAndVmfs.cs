/*
 * Client-side SOAP bindings for a group of vim25 operations: turning off hyper-threading,
 * searching a datastore with or without its subfolders (each search also in a _Task form),
 * deleting a file, setting the local swap datastore, and querying or creating VMFS datastores.
 * Each operation comes in up to three shapes on top of SoapHttpClientProtocol. The first is a
 * blocking method that calls Invoke and casts results[0]. The second is a Begin/End pair on the
 * IAsyncResult pattern. The third is an event-based ...Async method that routes completion through
 * a SendOrPostCallback, created on first use, to an On...OperationCompleted handler that raises
 * the matching ...Completed event. Every shape of one operation sends the same operation name with
 * arguments in the same order.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableHyperThreading(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the call without blocking and returns at once. The returned IAsyncResult must
            // later be handed to EndDisableHyperThreading, which is where a SOAP fault or
            // transport error surfaces. The name string must match a SOAP-attributed method of
            // this class, because the base class looks up the message layout by that name. The
            // one-element array carries only the target reference.
            return this.BeginInvoke("DisableHyperThreading", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableHyperThreading(System.IAsyncResult asyncResult) {
            // Waits for the call begun above if it has not finished. The operation has no return
            // value, so the array from EndInvoke is discarded, but a fault from the server is
            // still thrown here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableHyperThreadingAsync(ManagedObjectReference _this) {
            // With a null userState, the completion event cannot tell this call apart from other
            // pending ones, and CancelAsync cannot single it out.
            this.DisableHyperThreadingAsync(_this, null);
        }
        
        /// <remarks/>
        public void DisableHyperThreadingAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built once and kept in a field, so later calls reuse the
            // same SendOrPostCallback. Each operation has its own field, so a reply is routed only
            // to the handler for its own operation.
            if ((this.DisableHyperThreadingOperationCompleted == null)) {
                this.DisableHyperThreadingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableHyperThreadingOperationCompleted);
            }
            // InvokeAsync returns immediately. When the reply or an error arrives, the base class
            // posts an InvokeCompletedEventArgs to the delegate above, on the synchronization
            // context current at this call, and carries userState through unchanged.
            this.InvokeAsync("DisableHyperThreading", new object[] {
                        _this}, this.DisableHyperThreadingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's completion data into the public event. If no one has subscribed
        /// to DisableHyperThreadingCompleted, the outcome is discarded without notice, including
        /// any error.
        /// </summary>
        private void OnDisableHyperThreadingOperationCompleted(object arg) {
            if ((this.DisableHyperThreadingCompleted != null)) {
                // The cast holds because InvokeAsync hands this delegate an
                // InvokeCompletedEventArgs as its argument.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so a plain AsyncCompletedEventArgs is enough. On
                // this path nothing is thrown, so handlers must check Error and Cancelled
                // themselves.
                this.DisableHyperThreadingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDatastoreBrowserSearchResults SearchDatastore(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Sends a wrapped document/literal request and blocks until the reply arrives. The
            // three values must stay in parameter order, because the base class serializes them by
            // position against this method's parameters. A SOAP fault from the server is raised as
            // an exception out of Invoke.
            object[] results = this.Invoke("SearchDatastore", new object[] {
                        _this,
                        datastorePath,
                        searchSpec});
            // The reply's single returnval element is deserialized into index 0. The cast expects
            // that element to map to HostDatastoreBrowserSearchResults.
            return ((HostDatastoreBrowserSearchResults)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchDatastore(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as SearchDatastore without blocking. The callback runs once
            // the reply is ready, and asyncState comes back through the IAsyncResult's AsyncState.
            return this.BeginInvoke("SearchDatastore", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDatastoreBrowserSearchResults EndSearchDatastore(System.IAsyncResult asyncResult) {
            // Blocks if the reply is still pending and rethrows any fault from the call. After
            // that, index 0 holds the deserialized returnval, just as in the synchronous form.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDatastoreBrowserSearchResults)(results[0]));
        }
        
        /// <remarks/>
        public void SearchDatastoreAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Forwards with a null userState, so the caller gives up the ability to cancel or
            // identify this call by state.
            this.SearchDatastoreAsync(_this, datastorePath, searchSpec, null);
        }
        
        /// <remarks/>
        public void SearchDatastoreAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
            // Builds the completion delegate only on first use, so the same SendOrPostCallback
            // serves every SearchDatastoreAsync call on this instance.
            if ((this.SearchDatastoreOperationCompleted == null)) {
                this.SearchDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastoreOperationCompleted);
            }
            // The order datastorePath then searchSpec must match SearchDatastore's parameters,
            // because the base class serializes by position against the method registered under
            // this name.
            this.InvokeAsync("SearchDatastore", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, this.SearchDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context that was captured when the call started. It does nothing when
        /// SearchDatastoreCompleted has no subscribers.
        /// </summary>
        private void OnSearchDatastoreOperationCompleted(object arg) {
            if ((this.SearchDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the result array is passed into the event arguments,
                // so a handler can reach the returned search results. Error and Cancelled are
                // copied alongside them.
                this.SearchDatastoreCompleted(this, new SearchDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // A separate SOAP operation that takes the same three arguments as SearchDatastore.
            // Its reply holds a ManagedObjectReference rather than the search results themselves.
            object[] results = this.Invoke("SearchDatastore_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec});
            // The returnval in slot 0 is cast to a reference, not to
            // HostDatastoreBrowserSearchResults. Callers must not treat the two search forms as
            // interchangeable.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of SearchDatastore_Task. The name string, not this method's name,
            // decides which SOAP operation is sent.
            return this.BeginInvoke("SearchDatastore_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndSearchDatastore_Task(System.IAsyncResult asyncResult) {
            // Any fault from the server is rethrown here, not in the callback passed to the Begin
            // method.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void SearchDatastore_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Convenience overload that passes a null userState to the full form below.
            this.SearchDatastore_TaskAsync(_this, datastorePath, searchSpec, null);
        }
        
        /// <remarks/>
        public void SearchDatastore_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
            // Uses its own delegate field, separate from SearchDatastore's, so the two search
            // forms never share a completion handler.
            if ((this.SearchDatastore_TaskOperationCompleted == null)) {
                this.SearchDatastore_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastore_TaskOperationCompleted);
            }
            // Pairs the operation name with its own completion delegate. Mixing up names and
            // delegates across operations would hand a reply to the wrong event and the wrong
            // cast.
            this.InvokeAsync("SearchDatastore_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, this.SearchDatastore_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of SearchDatastore_TaskAsync. Without a subscriber to
        /// SearchDatastore_TaskCompleted, the outcome is dropped.
        /// </summary>
        private void OnSearchDatastore_TaskOperationCompleted(object arg) {
            if ((this.SearchDatastore_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array goes to SearchDatastore_TaskCompletedEventArgs, whose contents
                // here are the reference returned by the operation.
                this.SearchDatastore_TaskCompleted(this, new SearchDatastore_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDatastoreBrowserSearchResults[] SearchDatastoreSubFolders(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Takes the same arguments as SearchDatastore, but the reply is an array of
            // HostDatastoreBrowserSearchResults rather than a single object.
            object[] results = this.Invoke("SearchDatastoreSubFolders", new object[] {
                        _this,
                        datastorePath,
                        searchSpec});
            // Casts slot 0 to an array type. It therefore depends on the reply deserializing as
            // HostDatastoreBrowserSearchResults[] and not as a single result.
            return ((HostDatastoreBrowserSearchResults[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchDatastoreSubFolders(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of SearchDatastoreSubFolders. The callback and asyncState are
            // handed to the base class and come back through the IAsyncResult.
            return this.BeginInvoke("SearchDatastoreSubFolders", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDatastoreBrowserSearchResults[] EndSearchDatastoreSubFolders(System.IAsyncResult asyncResult) {
            // The result is read only after EndInvoke, which blocks until completion and throws
            // any fault that came back.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDatastoreBrowserSearchResults[])(results[0]));
        }
        
        /// <remarks/>
        public void SearchDatastoreSubFoldersAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Overload that passes a null userState to the full form below.
            this.SearchDatastoreSubFoldersAsync(_this, datastorePath, searchSpec, null);
        }
        
        /// <remarks/>
        public void SearchDatastoreSubFoldersAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
            // Creates the subfolder search's own delegate on first use and reuses it for every
            // later call.
            if ((this.SearchDatastoreSubFoldersOperationCompleted == null)) {
                this.SearchDatastoreSubFoldersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastoreSubFoldersOperationCompleted);
            }
            // The argument array mirrors SearchDatastoreSubFolders' parameter order, which the
            // base class depends on when it serializes.
            this.InvokeAsync("SearchDatastoreSubFolders", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, this.SearchDatastoreSubFoldersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing unless SearchDatastoreSubFoldersCompleted has a subscriber.
        /// </summary>
        private void OnSearchDatastoreSubFoldersOperationCompleted(object arg) {
            if ((this.SearchDatastoreSubFoldersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes on the raw Results array, so the handler receives the same returnval that
                // the blocking form would cast.
                this.SearchDatastoreSubFoldersCompleted(this, new SearchDatastoreSubFoldersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // The _Task form of the subfolder search. Like SearchDatastore_Task, its reply holds
            // only a ManagedObjectReference.
            object[] results = this.Invoke("SearchDatastoreSubFolders_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec});
            // Slot 0 is cast to ManagedObjectReference, so this method never yields
            // HostDatastoreBrowserSearchResults[].
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
            // Starts SearchDatastoreSubFolders_Task. The IAsyncResult returned here is the only
            // handle for collecting the reply through EndSearchDatastoreSubFolders_Task.
            return this.BeginInvoke("SearchDatastoreSubFolders_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndSearchDatastoreSubFolders_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault that came back and then casts the single returnval to a
            // reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void SearchDatastoreSubFolders_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
            // Passes a null userState to the overload below.
            this.SearchDatastoreSubFolders_TaskAsync(_this, datastorePath, searchSpec, null);
        }
        
        /// <remarks/>
        public void SearchDatastoreSubFolders_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
            // Keeps a delegate apart from the non-_Task subfolder search, so the two events fire
            // independently.
            if ((this.SearchDatastoreSubFolders_TaskOperationCompleted == null)) {
                this.SearchDatastoreSubFolders_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastoreSubFolders_TaskOperationCompleted);
            }
            // The name selects the _Task operation. Sending the other name with this delegate
            // would pair a reply with the wrong event arguments.
            this.InvokeAsync("SearchDatastoreSubFolders_Task", new object[] {
                        _this,
                        datastorePath,
                        searchSpec}, this.SearchDatastoreSubFolders_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips everything when no handler is attached to SearchDatastoreSubFolders_TaskCompleted.
        /// </summary>
        private void OnSearchDatastoreSubFolders_TaskOperationCompleted(object arg) {
            if ((this.SearchDatastoreSubFolders_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the Results array, Error, Cancelled and UserState for the handler,
                // unchanged.
                this.SearchDatastoreSubFolders_TaskCompleted(this, new SearchDatastoreSubFolders_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteFile(ManagedObjectReference _this, string datastorePath) {
            // There is no return attribute and the signature is void, so the reply body is
            // ignored. Success is shown only by Invoke returning without throwing.
            this.Invoke("DeleteFile", new object[] {
                        _this,
                        datastorePath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFile(ManagedObjectReference _this, string datastorePath, System.AsyncCallback callback, object asyncState) {
            // Starts DeleteFile without blocking, with the target reference and the path as the
            // two elements of the request.
            return this.BeginInvoke("DeleteFile", new object[] {
                        _this,
                        datastorePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteFile(System.IAsyncResult asyncResult) {
            // Nothing is returned, but calling EndDeleteFile is still how a failure of the
            // deletion reaches the caller.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteFileAsync(ManagedObjectReference _this, string datastorePath) {
            // Passes a null userState to the full overload below.
            this.DeleteFileAsync(_this, datastorePath, null);
        }
        
        /// <remarks/>
        public void DeleteFileAsync(ManagedObjectReference _this, string datastorePath, object userState) {
            // Creates the DeleteFile completion delegate once and keeps it for later calls.
            if ((this.DeleteFileOperationCompleted == null)) {
                this.DeleteFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFileOperationCompleted);
            }
            // Sends the target reference and then the path, in the same order as the blocking
            // DeleteFile.
            this.InvokeAsync("DeleteFile", new object[] {
                        _this,
                        datastorePath}, this.DeleteFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber to DeleteFileCompleted, a failed deletion started through
        /// DeleteFileAsync goes unreported.
        /// </summary>
        private void OnDeleteFileOperationCompleted(object arg) {
            if ((this.DeleteFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs, because there is no result. Handlers must
                // inspect Error to learn whether the file was removed.
                this.DeleteFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLocalSwapDatastore(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Both arguments are managed-object references: _this names the object the operation
            // runs on, and datastore goes as the second element. The method returns nothing, so
            // only an exception signals failure.
            this.Invoke("UpdateLocalSwapDatastore", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateLocalSwapDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Starts UpdateLocalSwapDatastore without blocking. The two references keep the order
            // of the blocking method.
            return this.BeginInvoke("UpdateLocalSwapDatastore", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateLocalSwapDatastore(System.IAsyncResult asyncResult) {
            // Discards the empty result array but still throws if the server rejected the change.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateLocalSwapDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Overload with a null userState, leaving the call anonymous among pending ones.
            this.UpdateLocalSwapDatastoreAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void UpdateLocalSwapDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Creates this operation's completion delegate on first use.
            if ((this.UpdateLocalSwapDatastoreOperationCompleted == null)) {
                this.UpdateLocalSwapDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLocalSwapDatastoreOperationCompleted);
            }
            // Queues the request. The delegate above runs on the captured context once the reply
            // or an error is in.
            this.InvokeAsync("UpdateLocalSwapDatastore", new object[] {
                        _this,
                        datastore}, this.UpdateLocalSwapDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateLocalSwapDatastoreCompleted only when a handler is attached.
        /// </summary>
        private void OnUpdateLocalSwapDatastoreOperationCompleted(object arg) {
            if ((this.UpdateLocalSwapDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses AsyncCompletedEventArgs with no result, so the handler sees only Error,
                // Cancelled and UserState.
                this.UpdateLocalSwapDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostScsiDisk[] QueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Sends the target and the datastore reference, and expects an array of HostScsiDisk
            // back as returnval.
            object[] results = this.Invoke("QueryAvailableDisksForVmfs", new object[] {
                        _this,
                        datastore});
            // Slot 0 is cast to HostScsiDisk[]. The caller receives the deserialized array just as
            // it came back.
            return ((HostScsiDisk[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of QueryAvailableDisksForVmfs, taking the same two references in
            // the same order.
            return this.BeginInvoke("QueryAvailableDisksForVmfs", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostScsiDisk[] EndQueryAvailableDisksForVmfs(System.IAsyncResult asyncResult) {
            // Completes the call, rethrowing any fault, and then reads the disk array from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostScsiDisk[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryAvailableDisksForVmfsAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Passes a null userState to the full overload below.
            this.QueryAvailableDisksForVmfsAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void QueryAvailableDisksForVmfsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Keeps one delegate for every QueryAvailableDisksForVmfsAsync call on this instance.
            if ((this.QueryAvailableDisksForVmfsOperationCompleted == null)) {
                this.QueryAvailableDisksForVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableDisksForVmfsOperationCompleted);
            }
            // Sends the request and routes the reply through the delegate above.
            this.InvokeAsync("QueryAvailableDisksForVmfs", new object[] {
                        _this,
                        datastore}, this.QueryAvailableDisksForVmfsOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber means the disk list, or any error, is discarded.
        /// </summary>
        private void OnQueryAvailableDisksForVmfsOperationCompleted(object arg) {
            if ((this.QueryAvailableDisksForVmfsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw Results array to the typed event arguments, from which handlers
                // read the disks.
                this.QueryAvailableDisksForVmfsCompleted(this, new QueryAvailableDisksForVmfsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsDatastoreOption[] QueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath) {
            // Takes a device path string rather than a reference, and expects an array of
            // VmfsDatastoreOption as returnval.
            object[] results = this.Invoke("QueryVmfsDatastoreCreateOptions", new object[] {
                        _this,
                        devicePath});
            // The cast to VmfsDatastoreOption[] ties this method to the shape of the reply.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath, System.AsyncCallback callback, object asyncState) {
            // Starts the create-options query. Only devicePath follows the target reference in the
            // request.
            return this.BeginInvoke("QueryVmfsDatastoreCreateOptions", new object[] {
                        _this,
                        devicePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsDatastoreOption[] EndQueryVmfsDatastoreCreateOptions(System.IAsyncResult asyncResult) {
            // Blocks until the reply is in, rethrows any fault, then returns the options from slot
            // 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreCreateOptionsAsync(ManagedObjectReference _this, string devicePath) {
            // Passes a null userState to the overload below.
            this.QueryVmfsDatastoreCreateOptionsAsync(_this, devicePath, null);
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreCreateOptionsAsync(ManagedObjectReference _this, string devicePath, object userState) {
            // Creates this query's completion delegate on first use.
            if ((this.QueryVmfsDatastoreCreateOptionsOperationCompleted == null)) {
                this.QueryVmfsDatastoreCreateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreCreateOptionsOperationCompleted);
            }
            // The array order, target then devicePath, must match the blocking method's
            // parameters.
            this.InvokeAsync("QueryVmfsDatastoreCreateOptions", new object[] {
                        _this,
                        devicePath}, this.QueryVmfsDatastoreCreateOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion only if QueryVmfsDatastoreCreateOptionsCompleted has a handler.
        /// </summary>
        private void OnQueryVmfsDatastoreCreateOptionsOperationCompleted(object arg) {
            if ((this.QueryVmfsDatastoreCreateOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes on the Results array together with the error and cancellation state.
                this.QueryVmfsDatastoreCreateOptionsCompleted(this, new QueryVmfsDatastoreCreateOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) {
            // Sends a single VmfsDatastoreCreateSpec after the target, and returns the reference
            // found in the reply's returnval.
            object[] results = this.Invoke("CreateVmfsDatastore", new object[] {
                        _this,
                        spec});
            // The reply's slot 0 is cast to ManagedObjectReference. This is the value a caller
            // keeps from this call.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts CreateVmfsDatastore. Errors surface only when EndCreateVmfsDatastore is
            // called.
            return this.BeginInvoke("CreateVmfsDatastore", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateVmfsDatastore(System.IAsyncResult asyncResult) {
            // Rethrows any fault and then casts the returned reference from slot 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateVmfsDatastoreAsync(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) {
            // Passes a null userState to the overload below.
            this.CreateVmfsDatastoreAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateVmfsDatastoreAsync(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec, object userState) {
            // Creates this operation's completion delegate on first use.
            if ((this.CreateVmfsDatastoreOperationCompleted == null)) {
                this.CreateVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVmfsDatastoreOperationCompleted);
            }
            // Sends the target and spec, and routes the reply to
            // OnCreateVmfsDatastoreOperationCompleted.
            this.InvokeAsync("CreateVmfsDatastore", new object[] {
                        _this,
                        spec}, this.CreateVmfsDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the event only when CreateVmfsDatastoreCompleted has a subscriber. Otherwise the
        /// returned reference is lost.
        /// </summary>
        private void OnCreateVmfsDatastoreOperationCompleted(object arg) {
            if ((this.CreateVmfsDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array carries the returned reference to the handler through
                // CreateVmfsDatastoreCompletedEventArgs.
                this.CreateVmfsDatastoreCompleted(this, new CreateVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsDatastoreOption[] QueryVmfsDatastoreExtendOptions(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressExpandCandidatesSpecified) {
            // suppressExpandCandidatesSpecified is a flag, not data. The XmlIgnore attribute keeps
            // it out of the message, and the serializer sends the suppressExpandCandidates element
            // only when the flag is true. For example, passing (true, false) omits the element
            // entirely.
            object[] results = this.Invoke("QueryVmfsDatastoreExtendOptions", new object[] {
                        _this,
                        datastore,
                        devicePath,
                        suppressExpandCandidates,
                        suppressExpandCandidatesSpecified});
            // Returns the options array found in slot 0 of the reply.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsDatastoreExtendOptions(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified, System.AsyncCallback callback, object asyncState) {
            // This signature lacks the XmlIgnore marker. The message layout still comes from the
            // attributed method registered under this name, so the flag keeps its meaning here.
            return this.BeginInvoke("QueryVmfsDatastoreExtendOptions", new object[] {
                        _this,
                        datastore,
                        devicePath,
                        suppressExpandCandidates,
                        suppressExpandCandidatesSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsDatastoreOption[] EndQueryVmfsDatastoreExtendOptions(System.IAsyncResult asyncResult) {
            // Blocks until the reply is in, rethrows any fault, then reads the options from slot
            // 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExtendOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified) {
            // Passes both boolean arguments through unchanged, with a null userState.
            this.QueryVmfsDatastoreExtendOptionsAsync(_this, datastore, devicePath, suppressExpandCandidates, suppressExpandCandidatesSpecified, null);
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExtendOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified, object userState) {
            // Creates the extend-options delegate once per instance.
            if ((this.QueryVmfsDatastoreExtendOptionsOperationCompleted == null)) {
                this.QueryVmfsDatastoreExtendOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreExtendOptionsOperationCompleted);
            }
            // All five values must keep the blocking method's order, including the Specified flag
            // right after the value it controls.
            this.InvokeAsync("QueryVmfsDatastoreExtendOptions", new object[] {
                        _this,
                        datastore,
                        devicePath,
                        suppressExpandCandidates,
                        suppressExpandCandidatesSpecified}, this.QueryVmfsDatastoreExtendOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing unless QueryVmfsDatastoreExtendOptionsCompleted has a handler.
        /// </summary>
        private void OnQueryVmfsDatastoreExtendOptionsOperationCompleted(object arg) {
            if ((this.QueryVmfsDatastoreExtendOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes on the Results array along with the error and cancellation state.
                this.QueryVmfsDatastoreExtendOptionsCompleted(this, new QueryVmfsDatastoreExtendOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsDatastoreOption[] QueryVmfsDatastoreExpandOptions(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Needs only the target and a datastore reference. Unlike the extend query, it has no
            // device path or suppression flag.
            object[] results = this.Invoke("QueryVmfsDatastoreExpandOptions", new object[] {
                        _this,
                        datastore});
            // The cast to VmfsDatastoreOption[] matches the array returned by the other option
            // queries in this file.
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsDatastoreExpandOptions(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of QueryVmfsDatastoreExpandOptions, with the same two references
            // in the same order.
            return this.BeginInvoke("QueryVmfsDatastoreExpandOptions", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsDatastoreOption[] EndQueryVmfsDatastoreExpandOptions(System.IAsyncResult asyncResult) {
            // Blocks if needed, rethrows any fault, then casts slot 0 to the options array.
            object[] results = this.EndInvoke(asyncResult);
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExpandOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Passes a null userState to the overload below.
            this.QueryVmfsDatastoreExpandOptionsAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExpandOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Creates the expand-options delegate on first use and reuses it afterwards.
            if ((this.QueryVmfsDatastoreExpandOptionsOperationCompleted == null)) {
                this.QueryVmfsDatastoreExpandOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreExpandOptionsOperationCompleted);
            }
            // Queues the request. The reply returns through
            // OnQueryVmfsDatastoreExpandOptionsOperationCompleted on the captured context.
            this.InvokeAsync("QueryVmfsDatastoreExpandOptions", new object[] {
                        _this,
                        datastore}, this.QueryVmfsDatastoreExpandOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no handler attached to QueryVmfsDatastoreExpandOptionsCompleted, the reply is
        /// dropped.
        /// </summary>
        private void OnQueryVmfsDatastoreExpandOptionsOperationCompleted(object arg) {
            if ((this.QueryVmfsDatastoreExpandOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the Results array, Error, Cancelled and UserState in the typed event
                // arguments for the handler.
                this.QueryVmfsDatastoreExpandOptionsCompleted(this, new QueryVmfsDatastoreExpandOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
