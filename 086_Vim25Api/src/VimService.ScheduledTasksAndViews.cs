/*
 * Client-side SOAP stubs that send scheduled-task, view and snapshot-revert operations to a remote
 * service as document/literal wrapped messages in the urn:vim25 namespace. Each operation comes in
 * four shapes that share one operation-name string: a blocking call through Invoke, a Begin/End
 * pair over the IAsyncResult pattern, and two Async overloads that end by raising a completion
 * event. Only the blocking method carries the SOAP attributes, and the other shapes reach that
 * metadata solely by passing the same name string, so renaming a method means changing the string
 * in every one of its variants. The Async overloads create one SendOrPostCallback per operation on
 * first use, keep it in a field for reuse, and send completion through a private handler that
 * wraps the base class's InvokeCompletedEventArgs into the operation's own event arguments.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec) {
            // Invoke serializes these values in array order as child elements of a
            // CreateScheduledTask wrapper, so the order must match this method's parameter list;
            // it blocks until the response arrives and throws a SoapException when the server
            // answers with a fault.
            object[] results = this.Invoke("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec});
            // The returnval element is deserialized into slot 0 of the result array; the cast
            // passes a null through unchanged and throws InvalidCastException only if that slot
            // holds some other type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking; callback runs once the response is in, and
            // asyncState comes back as the AsyncState of the returned IAsyncResult, letting one
            // callback serve several pending calls.
            return this.BeginInvoke("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateScheduledTask(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure of the request
            // here rather than in Begin, so an error surfaces only once this is called with the
            // IAsyncResult from BeginCreateScheduledTask.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the result the same way as the blocking path: the single return value sits
            // at index 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec) {
            // Passing null as userState leaves the call with no token that CancelAsync could
            // target or that the completion event could use to tell it apart from other calls.
            this.CreateScheduledTaskAsync(_this, entity, spec, null);
        }
        
        /// <remarks/>
        public void CreateScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec, object userState) {
            // The delegate is built on first use and kept in the field, so later calls reuse one
            // callback instead of allocating a new one each time.
            if ((this.CreateScheduledTaskOperationCompleted == null)) {
                this.CreateScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScheduledTaskOperationCompleted);
            }
            // InvokeAsync returns at once; when the call ends, the base class posts the stored
            // callback through the synchronization context that was current here, which is the
            // thread a UI subscriber will be called on.
            this.InvokeAsync("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec}, this.CreateScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reached only through the SendOrPostCallback; arg is the InvokeCompletedEventArgs the
        /// base class builds when the request finished, failed or was cancelled.
        /// </summary>
        private void OnCreateScheduledTaskOperationCompleted(object arg) {
            // When this.CreateScheduledTaskCompleted is null the outcome is dropped here, Error included, so a failed async
            // call reports nothing unless sv is set before completion.
            if ((this.CreateScheduledTaskCompleted != null)) {
                // arg arrives typed as object because SendOrPostCallback takes object; the cast
                // restores the type so Results, Error, Cancelled and UserState can be read.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed over whole to the operation's own event arguments instead of
                // being unpacked here, and Error travels inside the arguments, so a subscriber
                // learns of a failure through that property rather than from an exception thrown
                // in this handler.
                this.CreateScheduledTaskCompleted(this, new CreateScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveEntityScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity) {
            // The single entity reference goes in after _this; unlike the create call, the
            // response is read as an array of references.
            object[] results = this.Invoke("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity});
            // With the returnval element attribute on an array return, XmlSerializer builds this
            // array from repeated returnval elements; the cast keeps a null slot as null.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveEntityScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // The name string resolves to RetrieveEntityScheduledTask's metadata, so the array
            // must stay in the order _this, entity that its parameters declare.
            return this.BeginInvoke("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveEntityScheduledTask(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginRetrieveEntityScheduledTask; a server
            // fault is rethrown at this point.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveEntityScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Forwards with a null userState to the overload that does the work.
            this.RetrieveEntityScheduledTaskAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void RetrieveEntityScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Each operation keeps its own callback field, because each handler builds a different
            // event arguments type for its own completed event.
            if ((this.RetrieveEntityScheduledTaskOperationCompleted == null)) {
                this.RetrieveEntityScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveEntityScheduledTaskOperationCompleted);
            }
            // The callback stored just above is what InvokeAsync posts on completion, together
            // with userState.
            this.InvokeAsync("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity}, this.RetrieveEntityScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same completion path as the other operations, producing
        /// RetrieveEntityScheduledTaskCompletedEventArgs.
        /// </summary>
        private void OnRetrieveEntityScheduledTaskOperationCompleted(object arg) {
            // With no subscriber attached, both the result and any Error of this call are dropped
            // without notice.
            if ((this.RetrieveEntityScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveEntityScheduledTaskCompleted(this, new RetrieveEntityScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] OpenInventoryViewFolder(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The XmlElement attribute on entity makes each array item its own entity element
            // directly inside the request wrapper, with no enclosing array element, so a null or
            // empty array sends no entity elements at all.
            object[] results = this.Invoke("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity});
            // The response is read back as repeated returnval elements gathered into one array.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginOpenInventoryViewFolder(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // No XmlElement attribute appears on entity here, yet the request is serialized the
            // same way, because the metadata comes from OpenInventoryViewFolder's parameter
            // through the name string.
            return this.BeginInvoke("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference[] EndOpenInventoryViewFolder(System.IAsyncResult asyncResult) {
            // Any fault from the request is raised here, not when Begin was called.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public void OpenInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Short overload; the call runs with a null userState.
            this.OpenInventoryViewFolderAsync(_this, entity, null);
        }

        /// <remarks/>
        public void OpenInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Creates the completion delegate only once per client instance.
            if ((this.OpenInventoryViewFolderOperationCompleted == null)) {
                this.OpenInventoryViewFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenInventoryViewFolderOperationCompleted);
            }
            // The entity array is passed by reference into the request payload, so changing it
            // before serialization happens would change what is sent.
            this.InvokeAsync("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity}, this.OpenInventoryViewFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class's completion data into OpenInventoryViewFolderCompletedEventArgs
        /// for subscribers.
        /// </summary>
        private void OnOpenInventoryViewFolderOperationCompleted(object arg) {
            // Skips the notification when OpenInventoryViewFolderCompleted has no handler.
            if ((this.OpenInventoryViewFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenInventoryViewFolderCompleted(this, new OpenInventoryViewFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] CloseInventoryViewFolder(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Takes the same shape as OpenInventoryViewFolder: each entity item becomes a repeated
            // entity element and the response comes back as an array of references.
            object[] results = this.Invoke("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity});
            // A null slot stays null through this cast; any other type than
            // ManagedObjectReference[] throws.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCloseInventoryViewFolder(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Metadata for serialization, including the entity element name, is taken from
            // CloseInventoryViewFolder through this string.
            return this.BeginInvoke("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndCloseInventoryViewFolder(System.IAsyncResult asyncResult) {
            // Pair this only with the IAsyncResult from BeginCloseInventoryViewFolder; failures of
            // the request are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void CloseInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Forwards with no userState.
            this.CloseInventoryViewFolderAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void CloseInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // The callback is built on first use and then reused by every later call of this
            // operation.
            if ((this.CloseInventoryViewFolderOperationCompleted == null)) {
                this.CloseInventoryViewFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseInventoryViewFolderOperationCompleted);
            }
            // InvokeAsync returns before the server replies; the result reaches subscribers
            // through the handler below.
            this.InvokeAsync("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity}, this.CloseInventoryViewFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the posted callback and builds CloseInventoryViewFolderCompletedEventArgs from
        /// the raw completion data.
        /// </summary>
        private void OnCloseInventoryViewFolderOperationCompleted(object arg) {
            // Nothing is reported when CloseInventoryViewFolderCompleted has no handler.
            if ((this.CloseInventoryViewFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseInventoryViewFolderCompleted(this, new CloseInventoryViewFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ModifyListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("add")] ManagedObjectReference[] add, [System.Xml.Serialization.XmlElementAttribute("remove")] ManagedObjectReference[] remove) {
            // add and remove each become repeated elements of their own name inside the wrapper,
            // in that order; passing null for one of them sends only the elements of the other.
            object[] results = this.Invoke("ModifyListView", new object[] {
                        _this,
                        add,
                        remove});
            // The returned array is taken from slot 0 like every other array-returning call here.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginModifyListView(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove, System.AsyncCallback callback, object asyncState) {
            // Argument order _this, add, remove must match ModifyListView's parameter order,
            // because that method's metadata drives serialization.
            return this.BeginInvoke("ModifyListView", new object[] {
                        _this,
                        add,
                        remove}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndModifyListView(System.IAsyncResult asyncResult) {
            // Rethrows the failure of the ModifyListView request, if there was one.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void ModifyListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove) {
            // Forwards with a null userState, so this call cannot be singled out by CancelAsync.
            this.ModifyListViewAsync(_this, add, remove, null);
        }
        
        /// <remarks/>
        public void ModifyListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove, object userState) {
            // Lazily creates and caches the completion delegate for ModifyListView.
            if ((this.ModifyListViewOperationCompleted == null)) {
                this.ModifyListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyListViewOperationCompleted);
            }
            // Both lists travel in the same request; the callback fires once for the whole
            // operation.
            this.InvokeAsync("ModifyListView", new object[] {
                        _this,
                        add,
                        remove}, this.ModifyListViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion data into ModifyListViewCompletedEventArgs.
        /// </summary>
        private void OnModifyListViewOperationCompleted(object arg) {
            // With no handler attached, the result and any error are discarded.
            if ((this.ModifyListViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyListViewCompleted(this, new ModifyListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ResetListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("obj")] ManagedObjectReference[] obj) {
            // Each obj item becomes a separate obj element in the request; the response is again
            // read as an array of references.
            object[] results = this.Invoke("ResetListView", new object[] {
                        _this,
                        obj});
            // Returns whatever array the server sent back, or null if slot 0 is null.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetListView(ManagedObjectReference _this, ManagedObjectReference[] obj, System.AsyncCallback callback, object asyncState) {
            // The obj element name used on the wire comes from ResetListView's parameter
            // attribute, reached through this name.
            return this.BeginInvoke("ResetListView", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndResetListView(System.IAsyncResult asyncResult) {
            // Completes the asynchronous ResetListView call and surfaces its error, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void ResetListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj) {
            // Short overload; no userState is attached.
            this.ResetListViewAsync(_this, obj, null);
        }
        
        /// <remarks/>
        public void ResetListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj, object userState) {
            // Created once, then reused for each ResetListView call on this client.
            if ((this.ResetListViewOperationCompleted == null)) {
                this.ResetListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListViewOperationCompleted);
            }
            // Returns before the request finishes; completion is reported through
            // ResetListViewCompleted.
            this.InvokeAsync("ResetListView", new object[] {
                        _this,
                        obj}, this.ResetListViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts raw completion data into ResetListViewCompletedEventArgs.
        /// </summary>
        private void OnResetListViewOperationCompleted(object arg) {
            // Nothing is raised when no handler is attached.
            if ((this.ResetListViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetListViewCompleted(this, new ResetListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetListViewFromView(ManagedObjectReference _this, ManagedObjectReference view) {
            // The operation returns nothing, so the result array from Invoke is ignored; the call
            // still blocks until the response arrives and throws on a fault.
            this.Invoke("ResetListViewFromView", new object[] {
                        _this,
                        view});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetListViewFromView(ManagedObjectReference _this, ManagedObjectReference view, System.AsyncCallback callback, object asyncState) {
            // The view reference is sent after _this, matching the parameter order of
            // ResetListViewFromView.
            return this.BeginInvoke("ResetListViewFromView", new object[] {
                        _this,
                        view}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetListViewFromView(System.IAsyncResult asyncResult) {
            // EndInvoke is still required even with no result, since it is where a failed
            // request's exception is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ResetListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view) {
            // Forwards with a null userState.
            this.ResetListViewFromViewAsync(_this, view, null);
        }
        
        /// <remarks/>
        public void ResetListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view, object userState) {
            // The delegate field is filled on first use only.
            if ((this.ResetListViewFromViewOperationCompleted == null)) {
                this.ResetListViewFromViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListViewFromViewOperationCompleted);
            }
            // The callback will report only completion, error and cancellation, as there is no
            // result to carry.
            this.InvokeAsync("ResetListViewFromView", new object[] {
                        _this,
                        view}, this.ResetListViewFromViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for an operation without a return value.
        /// </summary>
        private void OnResetListViewFromViewOperationCompleted(object arg) {
            if ((this.ResetListViewFromViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs because there is no result to pass on;
                // subscribers read only Error, Cancelled and UserState.
                this.ResetListViewFromViewCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyView(ManagedObjectReference _this) {
            // Sends only the target reference; nothing is returned, and a fault is thrown as a
            // SoapException.
            this.Invoke("DestroyView", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyView(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The one-element array must still match DestroyView's single parameter.
            return this.BeginInvoke("DestroyView", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyView(System.IAsyncResult asyncResult) {
            // Called only to finish the request and rethrow its failure; there is no value to
            // return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyViewAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.DestroyViewAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyViewAsync(ManagedObjectReference _this, object userState) {
            // Creates the DestroyView callback once and keeps it in the field.
            if ((this.DestroyViewOperationCompleted == null)) {
                this.DestroyViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyViewOperationCompleted);
            }
            // Returns immediately; the outcome arrives through DestroyViewCompleted.
            this.InvokeAsync("DestroyView", new object[] {
                        _this}, this.DestroyViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion with AsyncCompletedEventArgs, since DestroyView yields no value.
        /// </summary>
        private void OnDestroyViewOperationCompleted(object arg) {
            // With no subscriber, a failure of this call goes unnoticed.
            if ((this.DestroyViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyViewCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateInventoryView(ManagedObjectReference _this) {
            // The only argument is _this; the response is a single reference, not an array.
            object[] results = this.Invoke("CreateInventoryView", new object[] {
                        _this});
            // Slot 0 holds the reference deserialized from returnval; null passes through
            // unchanged.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateInventoryView(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking variant of CreateInventoryView; the name string links it to that
            // method's SOAP metadata.
            return this.BeginInvoke("CreateInventoryView", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateInventoryView(System.IAsyncResult asyncResult) {
            // Finishes the call started by BeginCreateInventoryView and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateInventoryViewAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.CreateInventoryViewAsync(_this, null);
        }
        
        /// <remarks/>
        public void CreateInventoryViewAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates and caches the completion callback.
            if ((this.CreateInventoryViewOperationCompleted == null)) {
                this.CreateInventoryViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryViewOperationCompleted);
            }
            // The single-element payload is serialized when the request is sent, not at this call.
            this.InvokeAsync("CreateInventoryView", new object[] {
                        _this}, this.CreateInventoryViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds CreateInventoryViewCompletedEventArgs from the raw completion data.
        /// </summary>
        private void OnCreateInventoryViewOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.CreateInventoryViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateInventoryViewCompleted(this, new CreateInventoryViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, [System.Xml.Serialization.XmlElementAttribute("type")] string[] type, bool recursive) {
            // type goes out as repeated type elements, and recursive as an xs:boolean; recursive
            // has no Specified partner, so it is always sent, false included.
            object[] results = this.Invoke("CreateContainerView", new object[] {
                        _this,
                        container,
                        type,
                        recursive});
            // Cast back to the single reference returned by the server.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive, System.AsyncCallback callback, object asyncState) {
            // Four arguments in the order _this, container, type, recursive, matching
            // CreateContainerView's signature, whose metadata is used here.
            return this.BeginInvoke("CreateContainerView", new object[] {
                        _this,
                        container,
                        type,
                        recursive}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateContainerView(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the container-view request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateContainerViewAsync(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive) {
            // Forwards all four arguments with a null userState.
            this.CreateContainerViewAsync(_this, container, type, recursive, null);
        }
        
        /// <remarks/>
        public void CreateContainerViewAsync(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive, object userState) {
            // One callback per client instance, created the first time this overload runs.
            if ((this.CreateContainerViewOperationCompleted == null)) {
                this.CreateContainerViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateContainerViewOperationCompleted);
            }
            // Same payload as the blocking call; completion is reported through
            // CreateContainerViewCompleted.
            this.InvokeAsync("CreateContainerView", new object[] {
                        _this,
                        container,
                        type,
                        recursive}, this.CreateContainerViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the raw completion data into CreateContainerViewCompletedEventArgs.
        /// </summary>
        private void OnCreateContainerViewOperationCompleted(object arg) {
            // With no subscriber, the new reference and any error are dropped.
            if ((this.CreateContainerViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateContainerViewCompleted(this, new CreateContainerViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("obj")] ManagedObjectReference[] obj) {
            // Each obj item becomes an obj element; unlike ResetListView, a single reference comes
            // back instead of an array.
            object[] results = this.Invoke("CreateListView", new object[] {
                        _this,
                        obj});
            // Slot 0 holds that single reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateListView(ManagedObjectReference _this, ManagedObjectReference[] obj, System.AsyncCallback callback, object asyncState) {
            // Serialization details for obj come from CreateListView's parameter attribute through
            // this name string.
            return this.BeginInvoke("CreateListView", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateListView(System.IAsyncResult asyncResult) {
            // Finishes CreateListView and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj) {
            // Forwards with a null userState.
            this.CreateListViewAsync(_this, obj, null);
        }
        
        /// <remarks/>
        public void CreateListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj, object userState) {
            // The CreateListView callback is built once and reused.
            if ((this.CreateListViewOperationCompleted == null)) {
                this.CreateListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListViewOperationCompleted);
            }
            // Returns before the request completes.
            this.InvokeAsync("CreateListView", new object[] {
                        _this,
                        obj}, this.CreateListViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps completion data into CreateListViewCompletedEventArgs.
        /// </summary>
        private void OnCreateListViewOperationCompleted(object arg) {
            // No notification is raised without a handler.
            if ((this.CreateListViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListViewCompleted(this, new CreateListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateListViewFromView(ManagedObjectReference _this, ManagedObjectReference view) {
            // Takes a single view reference rather than a list of objects and returns one
            // reference.
            object[] results = this.Invoke("CreateListViewFromView", new object[] {
                        _this,
                        view});
            // Unpacks the single returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateListViewFromView(ManagedObjectReference _this, ManagedObjectReference view, System.AsyncCallback callback, object asyncState) {
            // Argument order _this, view matches CreateListViewFromView's parameters.
            return this.BeginInvoke("CreateListViewFromView", new object[] {
                        _this,
                        view}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateListViewFromView(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the request.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view) {
            // Forwards with no userState.
            this.CreateListViewFromViewAsync(_this, view, null);
        }
        
        /// <remarks/>
        public void CreateListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view, object userState) {
            // Lazily creates the completion delegate for this operation.
            if ((this.CreateListViewFromViewOperationCompleted == null)) {
                this.CreateListViewFromViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListViewFromViewOperationCompleted);
            }
            // The callback fires once the server answers or the call fails.
            this.InvokeAsync("CreateListViewFromView", new object[] {
                        _this,
                        view}, this.CreateListViewFromViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds CreateListViewFromViewCompletedEventArgs from the completion data.
        /// </summary>
        private void OnCreateListViewFromViewOperationCompleted(object arg) {
            // Results and errors are dropped when nobody subscribes.
            if ((this.CreateListViewFromViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateListViewFromViewCompleted(this, new CreateListViewFromViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RevertToSnapshot(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressPowerOnSpecified) {
            // suppressPowerOnSpecified carries XmlIgnore, so it is never sent itself; the
            // serializer pairs it with suppressPowerOn, and when it is false suppressPowerOn is
            // left out of the request, so a caller must set it to true for the flag to reach the
            // server.
            this.Invoke("RevertToSnapshot", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevertToSnapshot(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
            // The Specified flag must travel in the same position as in RevertToSnapshot, since
            // that method's metadata decides how each slot is serialized.
            return this.BeginInvoke("RevertToSnapshot", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRevertToSnapshot(System.IAsyncResult asyncResult) {
            // No return value; called to finish the request and rethrow its failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RevertToSnapshotAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
            // Forwards all arguments, the Specified flag included, with a null userState.
            this.RevertToSnapshotAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
        }
        
        /// <remarks/>
        public void RevertToSnapshotAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
            // The delegate is created on first use and reused afterwards.
            if ((this.RevertToSnapshotOperationCompleted == null)) {
                this.RevertToSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToSnapshotOperationCompleted);
            }
            // Same four-slot payload as the blocking call; the omission rule for suppressPowerOn
            // applies here as well.
            this.InvokeAsync("RevertToSnapshot", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, this.RevertToSnapshotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for an operation without a result.
        /// </summary>
        private void OnRevertToSnapshotOperationCompleted(object arg) {
            if ((this.RevertToSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs carries only Error, Cancelled and UserState, as
                // there is no value to return.
                this.RevertToSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
