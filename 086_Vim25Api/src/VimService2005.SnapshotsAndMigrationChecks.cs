/*
 * Wraps the vim25 snapshot calls (revert, remove, rename) and the compatibility and migration
 * checks as SOAP requests on the VimService proxy. Each operation comes in three forms that send
 * the same message: a blocking method carrying the SoapDocumentMethodAttribute, a Begin/End pair
 * built on IAsyncResult, and an XxxAsync overload pair that reports through an XxxCompleted event.
 * Every form passes the attributed method's name and an object array, in parameter order, to the
 * inherited Invoke, BeginInvoke or InvokeAsync. Each asynchronous form creates a
 * SendOrPostCallback on first use and caches it in a per-operation field; that callback turns
 * InvokeCompletedEventArgs into the operation's typed event args. Names ending in _Task return a
 * ManagedObjectReference where the plain name returns CheckResult[] or nothing.
 */
namespace Vim25Api {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// RevertToSnapshot_Task sends _this, host and suppressPowerOn in one request and blocks
        /// until the reply arrives. The attribute sets the SOAPAction value and the urn:vim25
        /// request and response namespaces. In Wrapped style the request element takes this
        /// method's name, so renaming the method changes what goes on the wire. The returnval
        /// attribute names the response element that is read into the returned
        /// ManagedObjectReference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressPowerOnSpecified) {
            // The string must match the name of this attributed method, because Invoke looks up
            // the method's SOAP metadata by that name. The array must list the arguments in
            // declaration order, including suppressPowerOnSpecified. Under the XmlSerializer
            // Specified convention, a false suppressPowerOnSpecified keeps suppressPowerOn out of
            // the request whatever its value: passing true and false sends no suppressPowerOn
            // element at all.
            object[] results = this.Invoke("RevertToSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified});
            // results[0] is the deserialized return value. A SOAP fault is raised as an exception
            // inside Invoke, so this cast only runs on a reply that succeeded.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking. The method has no attribute of its own and
        /// reuses the RevertToSnapshot_Task metadata through the name string. callback runs once
        /// the reply is in, and asyncState comes back on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevertToSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, callback, asyncState);
        }

        /// <summary>
        /// Must be given the IAsyncResult that BeginRevertToSnapshot_Task returned. EndInvoke waits
        /// if the call is still running and rethrows any failure, so an error from the Begin call
        /// only shows up here.
        /// </summary>
        public ManagedObjectReference EndRevertToSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so the completed event cannot tell apart several calls made
        /// through this overload.
        /// </summary>
        public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
            this.RevertToSnapshot_TaskAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
        }

        /// <summary>
        /// Returns at once; the result, an error or a cancellation is reported through the
        /// RevertToSnapshot_TaskCompleted event.
        /// </summary>
        public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
            // The delegate is built on the first call and kept in the field, so later calls reuse
            // it rather than allocating a new one each time.
            if ((this.RevertToSnapshot_TaskOperationCompleted == null)) {
                this.RevertToSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToSnapshot_TaskOperationCompleted);
            }
            // InvokeAsync records the caller's synchronization context, and the completion method
            // below is posted back to it. When the call starts on a UI thread, the event is raised
            // on that thread. userState is handed back unchanged in the event args.
            this.InvokeAsync("RevertToSnapshot_Task", new object[] {
                        _this,
                        host,
                        suppressPowerOn,
                        suppressPowerOnSpecified}, this.RevertToSnapshot_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync posts, and raises them again as
        /// this operation's typed completed event.
        /// </summary>
        private void OnRevertToSnapshot_TaskOperationCompleted(object arg) {
            // When this.RevertToSnapshot_TaskCompleted is null, the completion is dropped. No exception is thrown on any
            // thread, and an error from the call goes unreported.
            if ((this.RevertToSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on as received; as in the
                // blocking form, Results holds the return value at index 0. When Error is set or
                // Cancelled is true, a handler has no valid reference to read.
                this.RevertToSnapshot_TaskCompleted(this, new RevertToSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RemoveSnapshot returns nothing, so the blocking call only waits for the server's reply.
        /// removeChildren is a plain bool with no Specified partner, so it is written into every
        /// request, false included.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSnapshot(ManagedObjectReference _this, bool removeChildren) {
            // The results array from Invoke is discarded because there is no return value, but a
            // fault still comes out of this call as an exception.
            this.Invoke("RemoveSnapshot", new object[] {
                        _this,
                        removeChildren});
        }

        /// <summary>
        /// Non-blocking start of RemoveSnapshot; the name string ties it to the attributed method
        /// above for namespaces and SOAPAction.
        /// </summary>
        public System.IAsyncResult BeginRemoveSnapshot(ManagedObjectReference _this, bool removeChildren, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSnapshot", new object[] {
                        _this,
                        removeChildren}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke is still needed for a void operation: it finishes the call and rethrows any
        /// failure that BeginRemoveSnapshot met.
        /// </summary>
        public void EndRemoveSnapshot(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Null userState overload; it forwards to the four-argument form below.
        /// </summary>
        public void RemoveSnapshotAsync(ManagedObjectReference _this, bool removeChildren) {
            this.RemoveSnapshotAsync(_this, removeChildren, null);
        }

        /// <summary>
        /// Returns at once; the outcome is raised through RemoveSnapshotCompleted.
        /// </summary>
        public void RemoveSnapshotAsync(ManagedObjectReference _this, bool removeChildren, object userState) {
            // The callback is created once and cached in the field; later calls reuse the same
            // delegate.
            if ((this.RemoveSnapshotOperationCompleted == null)) {
                this.RemoveSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSnapshotOperationCompleted);
            }
            // The completion is posted to the synchronization context that was current when this
            // call was made.
            this.InvokeAsync("RemoveSnapshot", new object[] {
                        _this,
                        removeChildren}, this.RemoveSnapshotOperationCompleted, userState);
        }

        private void OnRemoveSnapshotOperationCompleted(object arg) {
            // A null this.RemoveSnapshotCompleted drops the completion, including any error from RemoveSnapshot.
            if ((this.RemoveSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is used because the operation has no return value,
                // so invokeArgs.Results is not passed on to handlers.
                this.RemoveSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RemoveSnapshot_Task takes the same parameters as RemoveSnapshot, but it is sent under
        /// its own request element name. It blocks until the reply and returns the
        /// ManagedObjectReference read from returnval, where RemoveSnapshot returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren) {
            // The array order _this, removeChildren must match the declaration above, because
            // Invoke maps the entries to parameters by position.
            object[] results = this.Invoke("RemoveSnapshot_Task", new object[] {
                        _this,
                        removeChildren});
            // The reply carries only this reference at index 0.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking start; pair it with EndRemoveSnapshot_Task to get the reference.
        /// </summary>
        public System.IAsyncResult BeginRemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSnapshot_Task", new object[] {
                        _this,
                        removeChildren}, callback, asyncState);
        }

        /// <summary>
        /// Any fault from the call is rethrown here rather than from the Begin method.
        /// </summary>
        public ManagedObjectReference EndRemoveSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form; it only runs when EndInvoke did not throw.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RemoveSnapshot_TaskAsync(ManagedObjectReference _this, bool removeChildren) {
            this.RemoveSnapshot_TaskAsync(_this, removeChildren, null);
        }

        /// <summary>
        /// Returns at once; the reference arrives later in RemoveSnapshot_TaskCompletedEventArgs.
        /// </summary>
        public void RemoveSnapshot_TaskAsync(ManagedObjectReference _this, bool removeChildren, object userState) {
            // The callback is built lazily on the first asynchronous call and kept in the field
            // for reuse.
            if ((this.RemoveSnapshot_TaskOperationCompleted == null)) {
                this.RemoveSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSnapshot_TaskOperationCompleted);
            }
            // The name string selects the RemoveSnapshot_Task metadata, not RemoveSnapshot, so the
            // two asynchronous forms send different request elements.
            this.InvokeAsync("RemoveSnapshot_Task", new object[] {
                        _this,
                        removeChildren}, this.RemoveSnapshot_TaskOperationCompleted, userState);
        }

        private void OnRemoveSnapshot_TaskOperationCompleted(object arg) {
            // A null this.RemoveSnapshot_TaskCompleted drops the completion, including any error.
            if ((this.RemoveSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike RemoveSnapshot, this passes Results on, because the operation returns a
                // reference.
                this.RemoveSnapshot_TaskCompleted(this, new RemoveSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RenameSnapshot sends a new name and description. Under default XmlSerializer rules a
        /// null string is left out of the request instead of being sent empty, so null and an empty
        /// string produce different messages.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameSnapshot(ManagedObjectReference _this, string name, string description) {
            // name comes before description in the array, as in the declaration; swapping them
            // would put each value in the other's element.
            this.Invoke("RenameSnapshot", new object[] {
                        _this,
                        name,
                        description});
        }

        /// <summary>
        /// Non-blocking start of RenameSnapshot; the array mirrors the blocking call's order.
        /// </summary>
        public System.IAsyncResult BeginRenameSnapshot(ManagedObjectReference _this, string name, string description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameSnapshot", new object[] {
                        _this,
                        name,
                        description}, callback, asyncState);
        }

        /// <summary>
        /// Finishes the call and rethrows any failure; there is no value to return.
        /// </summary>
        public void EndRenameSnapshot(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RenameSnapshotAsync(ManagedObjectReference _this, string name, string description) {
            this.RenameSnapshotAsync(_this, name, description, null);
        }

        /// <summary>
        /// Returns at once; the outcome is raised through RenameSnapshotCompleted.
        /// </summary>
        public void RenameSnapshotAsync(ManagedObjectReference _this, string name, string description, object userState) {
            // The callback is created once and cached in the field.
            if ((this.RenameSnapshotOperationCompleted == null)) {
                this.RenameSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameSnapshotOperationCompleted);
            }
            // Completion is posted to the caller's synchronization context, with userState passed
            // back unchanged.
            this.InvokeAsync("RenameSnapshot", new object[] {
                        _this,
                        name,
                        description}, this.RenameSnapshotOperationCompleted, userState);
        }

        private void OnRenameSnapshotOperationCompleted(object arg) {
            // A null this.RenameSnapshotCompleted drops the completion, including any error.
            if ((this.RenameSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs carries no result because the rename returns nothing.
                this.RenameSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// CheckCompatibility returns the CheckResult array itself, read from repeated returnval
        /// elements. vm, host and pool are single references. The XmlElement attribute on testType
        /// flattens the array into one testType element per entry with no wrapping element, so two
        /// strings produce two testType siblings, and a null array sends none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CheckResult[] CheckCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Order matters: _this, vm, host, pool, testType must follow the declared parameters,
            // because Invoke binds them by position.
            object[] results = this.Invoke("CheckCompatibility", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType});
            // results[0] holds the deserialized CheckResult array.
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Non-blocking start of CheckCompatibility; the result comes from EndCheckCompatibility.
        /// </summary>
        public System.IAsyncResult BeginCheckCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCompatibility", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, callback, asyncState);
        }

        /// <summary>
        /// Must be given the IAsyncResult from BeginCheckCompatibility; it blocks if the reply has
        /// not arrived yet.
        /// </summary>
        public CheckResult[] EndCheckCompatibility(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form.
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CheckCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
            this.CheckCompatibilityAsync(_this, vm, host, pool, testType, null);
        }

        /// <summary>
        /// Returns at once; the CheckResult array arrives in CheckCompatibilityCompletedEventArgs.
        /// </summary>
        public void CheckCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
            // The callback is built on the first call and reused afterwards.
            if ((this.CheckCompatibilityOperationCompleted == null)) {
                this.CheckCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompatibilityOperationCompleted);
            }
            // Completion is posted to the synchronization context captured when this call was
            // made.
            this.InvokeAsync("CheckCompatibility", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, this.CheckCompatibilityOperationCompleted, userState);
        }

        private void OnCheckCompatibilityOperationCompleted(object arg) {
            // As in the other completion methods, a null this.CheckCompatibilityCompleted means the outcome and any error
            // are dropped.
            if ((this.CheckCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed whole, so the array sits at index 0 as in the blocking form.
                this.CheckCompatibilityCompleted(this, new CheckCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// CheckCompatibility_Task takes the same inputs as CheckCompatibility but returns a
        /// ManagedObjectReference, so no CheckResult array comes back in this reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // The name string selects the _Task metadata; the argument order matches
            // CheckCompatibility.
            object[] results = this.Invoke("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType});
            // The reference is read from returnval at index 0.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking start of CheckCompatibility_Task.
        /// </summary>
        public System.IAsyncResult BeginCheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure from the call before the cast runs.
        /// </summary>
        public ManagedObjectReference EndCheckCompatibility_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
            this.CheckCompatibility_TaskAsync(_this, vm, host, pool, testType, null);
        }

        /// <summary>
        /// Returns at once; the reference arrives through CheckCompatibility_TaskCompleted.
        /// </summary>
        public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
            // The callback is created lazily and cached in the field.
            if ((this.CheckCompatibility_TaskOperationCompleted == null)) {
                this.CheckCompatibility_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompatibility_TaskOperationCompleted);
            }
            // Completion is posted back to the caller's synchronization context.
            this.InvokeAsync("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, this.CheckCompatibility_TaskOperationCompleted, userState);
        }

        private void OnCheckCompatibility_TaskOperationCompleted(object arg) {
            // A null this.CheckCompatibility_TaskCompleted drops the completion without reporting it.
            if ((this.CheckCompatibility_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged.
                this.CheckCompatibility_TaskCompleted(this, new CheckCompatibility_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// QueryVMotionCompatibilityEx takes arrays for both vm and host, and each is flattened
        /// into repeated vm or host elements. The two lists are sent as separate runs, so the
        /// message does not pair the nth vm with the nth host. Two vms and three hosts give two vm
        /// elements followed by three host elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CheckResult[] QueryVMotionCompatibilityEx(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // vm comes before host in the array, matching the declaration and the element order in
            // the request.
            object[] results = this.Invoke("QueryVMotionCompatibilityEx", new object[] {
                        _this,
                        vm,
                        host});
            // The CheckResult array returned comes from the repeated returnval elements.
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Non-blocking start; the arrays are passed just as in the blocking call.
        /// </summary>
        public System.IAsyncResult BeginQueryVMotionCompatibilityEx(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVMotionCompatibilityEx", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure, then returns the CheckResult array.
        /// </summary>
        public CheckResult[] EndQueryVMotionCompatibilityEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryVMotionCompatibilityExAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host) {
            this.QueryVMotionCompatibilityExAsync(_this, vm, host, null);
        }

        /// <summary>
        /// Returns at once; results arrive through QueryVMotionCompatibilityExCompleted.
        /// </summary>
        public void QueryVMotionCompatibilityExAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, object userState) {
            // The callback is built on the first call and reused afterwards.
            if ((this.QueryVMotionCompatibilityExOperationCompleted == null)) {
                this.QueryVMotionCompatibilityExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityExOperationCompleted);
            }
            // Completion is posted to the synchronization context that was current at this call.
            this.InvokeAsync("QueryVMotionCompatibilityEx", new object[] {
                        _this,
                        vm,
                        host}, this.QueryVMotionCompatibilityExOperationCompleted, userState);
        }

        private void OnQueryVMotionCompatibilityExOperationCompleted(object arg) {
            // A null this.QueryVMotionCompatibilityExCompleted drops the completion without reporting it.
            if ((this.QueryVMotionCompatibilityExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results, so the CheckResult array is at index 0.
                this.QueryVMotionCompatibilityExCompleted(this, new QueryVMotionCompatibilityExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The _Task form of QueryVMotionCompatibilityEx: same vm and host arrays, flattened the
        /// same way, but it returns a ManagedObjectReference instead of check results.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference QueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // The name string must match this method for Invoke to find the _Task metadata.
            object[] results = this.Invoke("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host});
            // Only the reference comes back in this reply.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking start of the _Task form.
        /// </summary>
        public System.IAsyncResult BeginQueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure, then returns the reference.
        /// </summary>
        public ManagedObjectReference EndQueryVMotionCompatibilityEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host) {
            this.QueryVMotionCompatibilityEx_TaskAsync(_this, vm, host, null);
        }

        /// <summary>
        /// Returns at once; the reference arrives through
        /// QueryVMotionCompatibilityEx_TaskCompleted.
        /// </summary>
        public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, object userState) {
            // The callback is created once and cached in the field.
            if ((this.QueryVMotionCompatibilityEx_TaskOperationCompleted == null)) {
                this.QueryVMotionCompatibilityEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityEx_TaskOperationCompleted);
            }
            // Completion is posted back to the captured synchronization context.
            this.InvokeAsync("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host}, this.QueryVMotionCompatibilityEx_TaskOperationCompleted, userState);
        }

        private void OnQueryVMotionCompatibilityEx_TaskOperationCompleted(object arg) {
            // A null this.QueryVMotionCompatibilityEx_TaskCompleted drops the completion without reporting it.
            if ((this.QueryVMotionCompatibilityEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four values are passed on unchanged into the typed args.
                this.QueryVMotionCompatibilityEx_TaskCompleted(this, new QueryVMotionCompatibilityEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// CheckMigrate adds a VirtualMachinePowerState. As an enum value type it always holds some
        /// value, so stateSpecified alone decides whether state is sent: false leaves it out of the
        /// request entirely. testType is flattened into repeated elements as in CheckCompatibility.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CheckResult[] CheckMigrate(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // stateSpecified sits directly after state, matching the declared order; moving either
            // entry would shift every later argument onto the wrong parameter.
            object[] results = this.Invoke("CheckMigrate", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType});
            // The CheckResult array is read from returnval.
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Non-blocking start; the stateSpecified rule applies here too.
        /// </summary>
        public System.IAsyncResult BeginCheckMigrate(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckMigrate", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure, then returns the CheckResult array.
        /// </summary>
        public CheckResult[] EndCheckMigrate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CheckMigrateAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType) {
            this.CheckMigrateAsync(_this, vm, host, pool, state, stateSpecified, testType, null);
        }

        /// <summary>
        /// Returns at once; results arrive through CheckMigrateCompleted.
        /// </summary>
        public void CheckMigrateAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, object userState) {
            // The callback is built on the first call and kept for reuse.
            if ((this.CheckMigrateOperationCompleted == null)) {
                this.CheckMigrateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMigrateOperationCompleted);
            }
            // The seven arguments keep the blocking method's order; completion goes to the
            // caller's synchronization context.
            this.InvokeAsync("CheckMigrate", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, this.CheckMigrateOperationCompleted, userState);
        }

        private void OnCheckMigrateOperationCompleted(object arg) {
            // A null this.CheckMigrateCompleted drops the completion without reporting it.
            if ((this.CheckMigrateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is wrapped so the CheckResult array stays at index 0.
                this.CheckMigrateCompleted(this, new CheckMigrateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The _Task form of CheckMigrate takes the same seven arguments, with the same
        /// stateSpecified rule, but returns a ManagedObjectReference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // The name string selects the CheckMigrate_Task metadata.
            object[] results = this.Invoke("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType});
            // Only the reference is returned.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking start of CheckMigrate_Task.
        /// </summary>
        public System.IAsyncResult BeginCheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure, then returns the reference.
        /// </summary>
        public ManagedObjectReference EndCheckMigrate_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType) {
            this.CheckMigrate_TaskAsync(_this, vm, host, pool, state, stateSpecified, testType, null);
        }

        /// <summary>
        /// Returns at once; the reference arrives through CheckMigrate_TaskCompleted.
        /// </summary>
        public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, object userState) {
            // The callback is created lazily and cached in the field.
            if ((this.CheckMigrate_TaskOperationCompleted == null)) {
                this.CheckMigrate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMigrate_TaskOperationCompleted);
            }
            // Completion is posted back to the captured synchronization context.
            this.InvokeAsync("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, this.CheckMigrate_TaskOperationCompleted, userState);
        }

        private void OnCheckMigrate_TaskOperationCompleted(object arg) {
            // A null this.CheckMigrate_TaskCompleted drops the completion without reporting it.
            if ((this.CheckMigrate_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed on unchanged.
                this.CheckMigrate_TaskCompleted(this, new CheckMigrate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// CheckRelocate takes a VirtualMachineRelocateSpec in place of separate host and pool
        /// references. XmlSerializer writes the spec from its public members, and a null spec is
        /// left out of the request. testType is flattened as in the other checks.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CheckResult[] CheckRelocate(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // The order _this, vm, spec, testType must match the declaration.
            object[] results = this.Invoke("CheckRelocate", new object[] {
                        _this,
                        vm,
                        spec,
                        testType});
            // The CheckResult array is read from returnval.
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Non-blocking start of CheckRelocate.
        /// </summary>
        public System.IAsyncResult BeginCheckRelocate(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckRelocate", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure, then returns the CheckResult array.
        /// </summary>
        public CheckResult[] EndCheckRelocate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CheckResult[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CheckRelocateAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType) {
            this.CheckRelocateAsync(_this, vm, spec, testType, null);
        }

        /// <summary>
        /// Returns at once; results arrive through CheckRelocateCompleted.
        /// </summary>
        public void CheckRelocateAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, object userState) {
            // The callback is built on the first call and reused afterwards.
            if ((this.CheckRelocateOperationCompleted == null)) {
                this.CheckRelocateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckRelocateOperationCompleted);
            }
            // Completion is posted to the synchronization context that was current at this call.
            this.InvokeAsync("CheckRelocate", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, this.CheckRelocateOperationCompleted, userState);
        }

        private void OnCheckRelocateOperationCompleted(object arg) {
            // A null this.CheckRelocateCompleted drops the completion without reporting it.
            if ((this.CheckRelocateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results, with the CheckResult array at index 0.
                this.CheckRelocateCompleted(this, new CheckRelocateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
