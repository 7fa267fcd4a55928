/*
 * Client-side proxy calls for the session, task, task-collector, user-search and virtual-disk
 * operations of a SOAP service, all built on the request machinery inherited from
 * SoapHttpClientProtocol. Each operation comes in up to three shapes: a blocking method over
 * Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and an event-based ...Async pair whose
 * completion passes through a private On...OperationCompleted handler that raises the matching
 * ...Completed event. In every shape the arguments travel as an object array in parameter order,
 * and the operation is named by a string that must match a SOAP-attributed method of this class.
 * The only state the calls share is one lazily created SendOrPostCallback field per event-based
 * operation. Warning 1591 is turned off here so the public members need no XML documentation.
 */
#pragma warning disable 1591

namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public void SessionIsActiveAsync(ManagedObjectReference _this, string sessionID, string userName) {
            // Forwards with a null userState, so the completion event carries no token that tells
            // overlapping SessionIsActive calls apart.
            this.SessionIsActiveAsync(_this, sessionID, userName, null);
        }
        
        /// <remarks/>
        public void SessionIsActiveAsync(ManagedObjectReference _this, string sessionID, string userName, object userState) {
            // The delegate is built on the first asynchronous call and kept in the field, so every
            // later call reuses it instead of allocating a new one; it always targets
            // OnSessionIsActiveOperationCompleted.
            if ((this.SessionIsActiveOperationCompleted == null)) {
                this.SessionIsActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionIsActiveOperationCompleted);
            }
            // InvokeAsync looks up the SOAP metadata of the method with this exact name, so the
            // string has to stay equal to that method's name if either is renamed.
            string typedef = "SessionIsActive";
            // The array has one slot per parameter, in declaration order (the target reference,
            // then the session ID, then the user name), because the serializer maps elements to
            // the request by position, not by name.
            object[] wherein = new object[3];
            wherein[0] = _this;
            wherein[1] = sessionID;
            wherein[2] = userName;
            // Returns at once. When the reply or an error arrives, the base class posts the stored
            // callback through the synchronization context captured here, so a UI caller gets the
            // handler on its own thread. userState comes back untouched as UserState and can be
            // passed to CancelAsync.
            this.InvokeAsync(typedef, wherein, this.SessionIsActiveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs built by the base class and repackages its
        /// Results, Error, Cancelled flag and UserState into SessionIsActiveCompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnSessionIsActiveOperationCompleted(object arg) {
            // With no subscriber the outcome, including any Error, is discarded and nothing is
            // rethrown.
            if ((this.SessionIsActiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed through unread; reading the typed result out of it is left to
                // SessionIsActiveCompletedEventArgs.
                this.SessionIsActiveCompleted(this, new SessionIsActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AcquireCloneTicket(ManagedObjectReference _this) {
            // Blocks until the server replies. Invoke takes this method's SOAP attributes by the
            // name string, and a SOAP fault reply surfaces as a SoapException rather than as a
            // return value.
            object[] results = this.Invoke("AcquireCloneTicket", new object[] {
                        _this});
            // The wrapped response carries one value, read from the returnval element declared on
            // the return attribute. A null entry stays null after the cast; an object of another
            // type throws InvalidCastException.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireCloneTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking. The callback runs when it finishes,
            // asyncState rides along on the IAsyncResult, and that IAsyncResult must be handed to
            // EndAcquireCloneTicket.
            return this.BeginInvoke("AcquireCloneTicket", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAcquireCloneTicket(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any transport or SOAP
            // error, so a failed Begin call only becomes visible here.
            object[] results = this.EndInvoke(asyncResult);
            // Same single-slot unpacking as the blocking form, so both paths yield the returnval
            // string in the same way.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireCloneTicketAsync(ManagedObjectReference _this) {
            // Forwards with a null userState; results still arrive through
            // AcquireCloneTicketCompleted.
            this.AcquireCloneTicketAsync(_this, null);
        }
        
        /// <remarks/>
        public void AcquireCloneTicketAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates and caches the completion delegate, as for every event-based
            // operation here, so repeated calls share one SendOrPostCallback.
            if ((this.AcquireCloneTicketOperationCompleted == null)) {
                this.AcquireCloneTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCloneTicketOperationCompleted);
            }
            string typedef = "AcquireCloneTicket";
            // One slot only, because the operation takes nothing but the target reference.
            object[] wherein = new object[1];
            wherein[0] = _this;
            this.InvokeAsync(typedef, wherein, this.AcquireCloneTicketOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base-class completion data into AcquireCloneTicketCompletedEventArgs, which
        /// carries Results so handlers can read the returned string.
        /// </summary>
        private void OnAcquireCloneTicketOperationCompleted(object arg) {
            if ((this.AcquireCloneTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcquireCloneTicketCompleted(this, new AcquireCloneTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSession CloneSession(ManagedObjectReference _this, string cloneTicket) {
            // Sends the target reference and the ticket string in that order. The reply is
            // deserialized as a UserSession before the cast below.
            object[] results = this.Invoke("CloneSession", new object[] {
                        _this,
                        cloneTicket});
            // The response element is returnval, and the cast yields the UserSession or null if
            // the entry is null.
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCloneSession(ManagedObjectReference _this, string cloneTicket, System.AsyncCallback callback, object asyncState) {
            // Argument order must match the blocking CloneSession, because BeginInvoke reuses the
            // SOAP metadata found under the same method name.
            return this.BeginInvoke("CloneSession", new object[] {
                        _this,
                        cloneTicket}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSession EndCloneSession(System.IAsyncResult asyncResult) {
            // Any fault from the clone request is rethrown here rather than in BeginCloneSession.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSession)(results[0]));
        }
        
        /// <remarks/>
        public void CloneSessionAsync(ManagedObjectReference _this, string cloneTicket) {
            // Forwards with a null userState so callers without a correlation token can use the
            // shorter form.
            this.CloneSessionAsync(_this, cloneTicket, null);
        }
        
        /// <remarks/>
        public void CloneSessionAsync(ManagedObjectReference _this, string cloneTicket, object userState) {
            // Guards the one-time creation of the cached callback for CloneSession completions.
            if ((this.CloneSessionOperationCompleted == null)) {
                this.CloneSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneSessionOperationCompleted);
            }
            string typedef = "CloneSession";
            // Two slots, target first and ticket second, mirroring the parameter list of
            // CloneSession.
            object[] wherein = new object[2];
            wherein[0] = _this;
            wherein[1] = cloneTicket;
            this.InvokeAsync(typedef, wherein, this.CloneSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps completion data to CloneSessionCompletedEventArgs. A handler should check Error and
        /// Cancelled before it reads the result.
        /// </summary>
        private void OnCloneSessionOperationCompleted(object arg) {
            if ((this.CloneSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloneSessionCompleted(this, new CloneSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelTask(ManagedObjectReference _this) {
            // There is no return attribute and no return value. Invoke's result array is ignored,
            // so the call only reports failure by throwing.
            this.Invoke("CancelTask", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCancelTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the cancel request in the background and returns the handle that
            // EndCancelTask needs.
            return this.BeginInvoke("CancelTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCancelTask(System.IAsyncResult asyncResult) {
            // Must still be called even though nothing is returned, because EndInvoke is where an
            // error from the cancel request is rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CancelTaskAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.CancelTaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void CancelTaskAsync(ManagedObjectReference _this, object userState) {
            // Caches the callback once, so each later CancelTaskAsync call shares the same
            // delegate.
            if ((this.CancelTaskOperationCompleted == null)) {
                this.CancelTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelTaskOperationCompleted);
            }
            // The literal names the SOAP-attributed CancelTask method that InvokeAsync resolves.
            string typedef = "CancelTask";
            object[] wherein = new object[1];
            wherein[0] = _this;
            this.InvokeAsync(typedef, wherein, this.CancelTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no payload to pass on, the plain AsyncCompletedEventArgs is used, carrying only
        /// Error, Cancelled and UserState.
        /// </summary>
        private void OnCancelTaskOperationCompleted(object arg) {
            if ((this.CancelTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // invokeArgs.Results is dropped because the operation has no return value.
                this.CancelTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateProgress(ManagedObjectReference _this, int percentDone) {
            // percentDone is boxed into the array and sent as given. No range check happens in
            // this method, so any int value reaches the server.
            this.Invoke("UpdateProgress", new object[] {
                        _this,
                        percentDone});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateProgress(ManagedObjectReference _this, int percentDone, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same two-slot argument layout, target then percentDone.
            return this.BeginInvoke("UpdateProgress", new object[] {
                        _this,
                        percentDone}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateProgress(System.IAsyncResult asyncResult) {
            // Completes the call, rethrowing any fault; there is nothing else to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateProgressAsync(ManagedObjectReference _this, int percentDone) {
            // Forwards with a null userState.
            this.UpdateProgressAsync(_this, percentDone, null);
        }
        
        /// <remarks/>
        public void UpdateProgressAsync(ManagedObjectReference _this, int percentDone, object userState) {
            // The completion delegate is created on first use and shared by all later
            // UpdateProgressAsync calls.
            if ((this.UpdateProgressOperationCompleted == null)) {
                this.UpdateProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProgressOperationCompleted);
            }
            string typedef = "UpdateProgress";
            object[] wherein = new object[2];
            wherein[0] = _this;
            // The int is boxed at this point, and the serializer writes it by position as the
            // second request element.
            wherein[1] = percentDone;
            this.InvokeAsync(typedef, wherein, this.UpdateProgressOperationCompleted, userState);
        }
        
        private void OnUpdateProgressOperationCompleted(object arg) {
            if ((this.UpdateProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args carry no result: only the error, the cancellation flag and the
                // caller's state.
                this.UpdateProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskState(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault) {
            // Four slots in parameter order. result is typed object and fault
            // LocalizedMethodFault, and either can be null, which travels as a null entry in the
            // array.
            this.Invoke("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetTaskState(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
            // Same four arguments plus the APM callback and state; pair it with EndSetTaskState.
            return this.BeginInvoke("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetTaskState(System.IAsyncResult asyncResult) {
            // Surfaces any failure of the state change; it returns nothing on success.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetTaskStateAsync(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault) {
            // Forwards with a null userState.
            this.SetTaskStateAsync(_this, state, result, fault, null);
        }
        
        /// <remarks/>
        public void SetTaskStateAsync(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault, object userState) {
            // Creates the shared completion callback for SetTaskState on the first asynchronous
            // call only.
            if ((this.SetTaskStateOperationCompleted == null)) {
                this.SetTaskStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskStateOperationCompleted);
            }
            string typedef = "SetTaskState";
            // The four slots must line up with state, result and fault after the target, or the
            // request elements would be paired with the wrong values.
            object[] wherein = new object[4];
            wherein[0] = _this;
            wherein[1] = state;
            wherein[2] = result;
            wherein[3] = fault;
            this.InvokeAsync(typedef, wherein, this.SetTaskStateOperationCompleted, userState);
        }
        
        private void OnSetTaskStateOperationCompleted(object arg) {
            if ((this.SetTaskStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises SetTaskStateCompleted with AsyncCompletedEventArgs; errors reach the
                // caller only through its Error property.
                this.SetTaskStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskDescription(ManagedObjectReference _this, LocalizableMessage description) {
            // Sends the target and the LocalizableMessage; there is no return value, so success is
            // just the absence of an exception.
            this.Invoke("SetTaskDescription", new object[] {
                        _this,
                        description});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetTaskDescription(ManagedObjectReference _this, LocalizableMessage description, System.AsyncCallback callback, object asyncState) {
            // Begin form of the description update, with the same two arguments.
            return this.BeginInvoke("SetTaskDescription", new object[] {
                        _this,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetTaskDescription(System.IAsyncResult asyncResult) {
            // Call it even though it is void, so that a failed update is not lost.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetTaskDescriptionAsync(ManagedObjectReference _this, LocalizableMessage description) {
            // Forwards with a null userState.
            this.SetTaskDescriptionAsync(_this, description, null);
        }
        
        /// <remarks/>
        public void SetTaskDescriptionAsync(ManagedObjectReference _this, LocalizableMessage description, object userState) {
            // Lazily caches the callback shared by every SetTaskDescriptionAsync call.
            if ((this.SetTaskDescriptionOperationCompleted == null)) {
                this.SetTaskDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskDescriptionOperationCompleted);
            }
            string typedef = "SetTaskDescription";
            object[] wherein = new object[2];
            wherein[0] = _this;
            wherein[1] = description;
            this.InvokeAsync(typedef, wherein, this.SetTaskDescriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber means the completion is discarded. Otherwise the error, cancellation and
        /// state are forwarded without results.
        /// </summary>
        private void OnSetTaskDescriptionOperationCompleted(object arg) {
            if ((this.SetTaskDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetTaskDescriptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo[] ReadNextTasks(ManagedObjectReference _this, int maxCount) {
            // maxCount is passed through unchanged, so any limit or validation happens on the
            // server. The reply is an array read from returnval.
            object[] results = this.Invoke("ReadNextTasks", new object[] {
                        _this,
                        maxCount});
            // The cast keeps a null entry as a null array rather than making an empty one, so
            // callers should expect either.
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadNextTasks(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Non-blocking read of the next batch; the array is obtained through EndReadNextTasks.
            return this.BeginInvoke("ReadNextTasks", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public TaskInfo[] EndReadNextTasks(System.IAsyncResult asyncResult) {
            // Waits for the reply if needed, then unpacks the same single TaskInfo[] slot as the
            // blocking call.
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadNextTasksAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with a null userState.
            this.ReadNextTasksAsync(_this, maxCount, null);
        }
        
        /// <remarks/>
        public void ReadNextTasksAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // Creates the callback once and caches it for later ReadNextTasksAsync calls.
            if ((this.ReadNextTasksOperationCompleted == null)) {
                this.ReadNextTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadNextTasksOperationCompleted);
            }
            string typedef = "ReadNextTasks";
            object[] wherein = new object[2];
            wherein[0] = _this;
            wherein[1] = maxCount;
            // Target reference first, then the boxed maxCount, in the order the request expects.
            this.InvokeAsync(typedef, wherein, this.ReadNextTasksOperationCompleted, userState);
        }
        
        private void OnReadNextTasksOperationCompleted(object arg) {
            if ((this.ReadNextTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ReadNextTasksCompletedEventArgs receives the raw Results so handlers can get the
                // TaskInfo array.
                this.ReadNextTasksCompleted(this, new ReadNextTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo[] ReadPreviousTasks(ManagedObjectReference _this, int maxCount) {
            // Same request shape as ReadNextTasks but a different operation name, so the server
            // runs a distinct call on the same maxCount argument.
            object[] results = this.Invoke("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount});
            // A null entry comes back as a null array here as well.
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadPreviousTasks(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Begin form of ReadPreviousTasks; its handle must go to EndReadPreviousTasks, not to
            // EndReadNextTasks.
            return this.BeginInvoke("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public TaskInfo[] EndReadPreviousTasks(System.IAsyncResult asyncResult) {
            // Any fault from the read is rethrown here before the cast runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadPreviousTasksAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with a null userState.
            this.ReadPreviousTasksAsync(_this, maxCount, null);
        }
        
        /// <remarks/>
        public void ReadPreviousTasksAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // Caches the completion delegate for the previous-page read on first use.
            if ((this.ReadPreviousTasksOperationCompleted == null)) {
                this.ReadPreviousTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPreviousTasksOperationCompleted);
            }
            string typedef = "ReadPreviousTasks";
            object[] wherein = new object[2];
            wherein[0] = _this;
            wherein[1] = maxCount;
            // Uses the cached callback so the result arrives through ReadPreviousTasksCompleted.
            this.InvokeAsync(typedef, wherein, this.ReadPreviousTasksOperationCompleted, userState);
        }
        
        private void OnReadPreviousTasksOperationCompleted(object arg) {
            if ((this.ReadPreviousTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results in ReadPreviousTasksCompletedEventArgs, which gives access to
                // the returned array.
                this.ReadPreviousTasksCompleted(this, new ReadPreviousTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCollectorForTasks(ManagedObjectReference _this, TaskFilterSpec filter) {
            // Sends the target and a TaskFilterSpec, and gets back a ManagedObjectReference for
            // the new collector, which becomes the _this argument of later calls made on that
            // collector.
            object[] results = this.Invoke("CreateCollectorForTasks", new object[] {
                        _this,
                        filter});
            // Only the reference is returned, not a collector object; calls on it go through this
            // proxy again.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateCollectorForTasks(ManagedObjectReference _this, TaskFilterSpec filter, System.AsyncCallback callback, object asyncState) {
            // Begin form of the collector creation; the reference comes out of
            // EndCreateCollectorForTasks.
            return this.BeginInvoke("CreateCollectorForTasks", new object[] {
                        _this,
                        filter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateCollectorForTasks(System.IAsyncResult asyncResult) {
            // Rethrows a creation fault, otherwise casts the single returnval entry to
            // ManagedObjectReference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter) {
            // Forwards with a null userState.
            this.CreateCollectorForTasksAsync(_this, filter, null);
        }
        
        /// <remarks/>
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter, object userState) {
            // One-time creation of the cached callback for collector creation.
            if ((this.CreateCollectorForTasksOperationCompleted == null)) {
                this.CreateCollectorForTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCollectorForTasksOperationCompleted);
            }
            string typedef = "CreateCollectorForTasks";
            object[] wherein = new object[2];
            wherein[0] = _this;
            wherein[1] = filter;
            // The filter goes in the second slot, after the target, matching the blocking method's
            // order.
            this.InvokeAsync(typedef, wherein, this.CreateCollectorForTasksOperationCompleted, userState);
        }
        
        private void OnCreateCollectorForTasksOperationCompleted(object arg) {
            if ((this.CreateCollectorForTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // CreateCollectorForTasksCompletedEventArgs receives the Results so a handler can
                // get the new reference.
                this.CreateCollectorForTasksCompleted(this, new CreateCollectorForTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo CreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable) {
            // Five slots in fixed order: target, the object the task is about, taskTypeId,
            // initiatedBy and the boxed cancelable flag.
            object[] results = this.Invoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable});
            // Returns the TaskInfo read from returnval, or null if that entry is null.
            return ((TaskInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, System.AsyncCallback callback, object asyncState) {
            // Same five arguments as CreateTask, followed by the APM callback and state.
            return this.BeginInvoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable}, callback, asyncState);
        }
        
        /// <remarks/>
        public TaskInfo EndCreateTask(System.IAsyncResult asyncResult) {
            // Waits for and unpacks the TaskInfo, rethrowing any fault from the server.
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo)(results[0]));
        }
        
        /// <remarks/>
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable) {
            // Forwards with a null userState.
            this.CreateTaskAsync(_this, obj, taskTypeId, initiatedBy, cancelable, null);
        }
        
        /// <remarks/>
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, object userState) {
            // Lazily creates the shared CreateTask completion callback.
            if ((this.CreateTaskOperationCompleted == null)) {
                this.CreateTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTaskOperationCompleted);
            }
            string typedef = "CreateTask";
            // The array has exactly five slots; adding a parameter to CreateTask means growing it
            // and keeping the order in step.
            object[] wherein = new object[5];
            wherein[0] = _this;
            wherein[1] = obj;
            wherein[2] = taskTypeId;
            wherein[3] = initiatedBy;
            wherein[4] = cancelable;
            // Starts the call; the TaskInfo arrives later through CreateTaskCompleted.
            this.InvokeAsync(typedef, wherein, this.CreateTaskOperationCompleted, userState);
        }
        
        private void OnCreateTaskOperationCompleted(object arg) {
            if ((this.CreateTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw results into CreateTaskCompletedEventArgs for typed access.
                this.CreateTaskCompleted(this, new CreateTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSearchResult[] RetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            // Eight arguments in declaration order: target, four strings, then the three bools
            // exactMatch, findUsers and findGroups, each boxed. Null strings are sent as null
            // entries.
            object[] results = this.Invoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups});
            // The search reply is one UserSearchResult array; a null entry stays null after the
            // cast.
            return ((UserSearchResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, System.AsyncCallback callback, object asyncState) {
            // Begin form of the search with the same eight-argument layout.
            return this.BeginInvoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSearchResult[] EndRetrieveUserGroups(System.IAsyncResult asyncResult) {
            // Rethrows any search fault, otherwise returns the UserSearchResult array.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSearchResult[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            // Forwards with a null userState.
            this.RetrieveUserGroupsAsync(_this, domain, searchStr, belongsToGroup, belongsToUser, exactMatch, findUsers, findGroups, null);
        }
        
        /// <remarks/>
        public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, object userState) {
            // Caches the search completion callback on first use.
            if ((this.RetrieveUserGroupsOperationCompleted == null)) {
                this.RetrieveUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveUserGroupsOperationCompleted);
            }
            string typedef = "RetrieveUserGroups";
            // Eight slots filled below. Swapping two same-typed arguments, such as findUsers and
            // findGroups, would still compile but send the wrong values.
            object[] wherein = new object[8];
            wherein[0] = _this;
            wherein[1] = domain;
            wherein[2] = searchStr;
            wherein[3] = belongsToGroup;
            wherein[4] = belongsToUser;
            wherein[5] = exactMatch;
            wherein[6] = findUsers;
            wherein[7] = findGroups;
            // Results arrive through RetrieveUserGroupsCompleted on the captured synchronization
            // context.
            this.InvokeAsync(typedef, wherein, this.RetrieveUserGroupsOperationCompleted, userState);
        }
        
        private void OnRetrieveUserGroupsOperationCompleted(object arg) {
            if ((this.RetrieveUserGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RetrieveUserGroupsCompletedEventArgs receives the raw Results array for typed
                // access.
                this.RetrieveUserGroupsCompleted(this, new RetrieveUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CreateVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
            // Sends target, name, datacenter and spec in that order; this variant returns a string
            // taken from returnval.
            object[] results = this.Invoke("CreateVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        spec});
            // A null entry comes back as null after the string cast.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateVirtualDisk(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begin form of CreateVirtualDisk with the same four arguments.
            return this.BeginInvoke("CreateVirtualDisk", new object[] {
                        _this,
                        name,
                        datacenter,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateVirtualDisk(System.IAsyncResult asyncResult) {
            // Rethrows any fault, then returns the string result.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
            // Forwards with a null userState.
            this.CreateVirtualDiskAsync(_this, name, datacenter, spec, null);
        }
        
        /// <remarks/>
        public void CreateVirtualDiskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, object userState) {
            // Creates the cached completion callback on the first asynchronous call.
            if ((this.CreateVirtualDiskOperationCompleted == null)) {
                this.CreateVirtualDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVirtualDiskOperationCompleted);
            }
            string typedef = "CreateVirtualDisk";
            object[] wherein = new object[4];
            wherein[0] = _this;
            wherein[1] = name;
            wherein[2] = datacenter;
            wherein[3] = spec;
            // Completion is reported through CreateVirtualDiskCompleted with the caller's
            // userState.
            this.InvokeAsync(typedef, wherein, this.CreateVirtualDiskOperationCompleted, userState);
        }
        
        private void OnCreateVirtualDiskOperationCompleted(object arg) {
            if ((this.CreateVirtualDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // CreateVirtualDiskCompletedEventArgs receives Results for typed access to the
                // returned string.
                this.CreateVirtualDiskCompleted(this, new CreateVirtualDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
            // A separate SOAP operation from CreateVirtualDisk with the same four arguments, but
            // its reply is cast to ManagedObjectReference instead of string.
            object[] results = this.Invoke("CreateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        spec});
            // The returned reference can be used as _this in later calls on this proxy.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the reference is read back through EndCreateVirtualDisk_Task.
            return this.BeginInvoke("CreateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateVirtualDisk_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault, otherwise casts the returnval entry to ManagedObjectReference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
            // Forwards to the userState overload with null, so this call carries no correlation
            // token.
            this.CreateVirtualDisk_TaskAsync(_this, name, datacenter, spec, null);
        }
    }
}

#pragma warning restore 1591
