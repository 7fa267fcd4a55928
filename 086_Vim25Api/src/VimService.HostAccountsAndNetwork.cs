/*
 * Wraps SOAP operations on a remote service that manage host user and group accounts, memory
 * reservations and host network settings (virtual switches, DNS, IP routes), as methods of a
 * SoapHttpClientProtocol client. Each operation has three calling styles, and all of them go
 * through the base class: a blocking call via Invoke, a Begin/End pair via BeginInvoke and
 * EndInvoke, and an event-based call via InvokeAsync. For the event-based style, the method builds
 * one SendOrPostCallback per operation on first use and keeps it in an instance field. The base
 * class later calls that delegate with an InvokeCompletedEventArgs, and a private
 * On...OperationCompleted method turns this into the matching Completed event. Every request sends
 * the operation name as a string plus an object array in parameter order, with the
 * ManagedObjectReference first.
 */
namespace Vim25Api {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when the base class reports that an UpdateUser call started through InvokeAsync has
        /// finished. The argument is typed object because SendOrPostCallback takes object. If no
        /// handler is attached to UpdateUserCompleted, nothing is raised, and the outcome of the
        /// call, including any Error, is not reported anywhere.
        /// </summary>
        private void OnUpdateUserOperationCompleted(object arg) {
            if ((this.UpdateUserCompleted != null)) {
                // InvokeAsync hands its completion callback an InvokeCompletedEventArgs, so this
                // cast matches what the base class delivers. Any other argument type would throw
                // InvalidCastException here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UpdateUser returns no value, so only Error, Cancelled and UserState are copied
                // into a plain AsyncCompletedEventArgs and Results is dropped. Handlers must check
                // Error before treating the call as a success, because a failed call still raises
                // this event.
                this.UpdateUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateGroup(ManagedObjectReference _this, HostAccountSpec group) {
            // Invoke finds the calling method by this name, reads its SoapDocumentMethodAttribute,
            // serializes the array in parameter order and blocks until the reply arrives. With the
            // wrapped, literal style the body is a CreateGroup element in urn:vim25 holding _this
            // then group, and the SOAPAction is urn:vim25/4.0. The string must match the method
            // name exactly, so renaming one without the other breaks the lookup. A SOAP fault is
            // thrown here as an exception.
            this.Invoke("CreateGroup", new object[] {
                        _this,
                        group});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateGroup(ManagedObjectReference _this, HostAccountSpec group, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as CreateGroup but returns at once with an IAsyncResult. The
            // callback runs when the reply arrives, and asyncState comes back as the
            // IAsyncResult's AsyncState. EndCreateGroup must be called with this result to finish
            // the call and see any failure.
            return this.BeginInvoke("CreateGroup", new object[] {
                        _this,
                        group}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateGroup(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request is still running and rethrows any error raised
            // during it. Without this call a failed CreateGroup begun with BeginCreateGroup goes
            // unnoticed. The result array is ignored because the operation returns nothing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateGroupAsync(ManagedObjectReference _this, HostAccountSpec group) {
            // Passes a null userState, so CreateGroupCompleted handlers receive UserState null and
            // cannot tell overlapping calls apart. Use the three-argument overload when several
            // calls may be in flight.
            this.CreateGroupAsync(_this, group, null);
        }
        
        /// <remarks/>
        public void CreateGroupAsync(ManagedObjectReference _this, HostAccountSpec group, object userState) {
            // The completion delegate is built on the first async call and kept in the field for
            // reuse by later calls. The check and the assignment are not locked, so two racing
            // threads may each build one, but both point at the same method and either works.
            if ((this.CreateGroupOperationCompleted == null)) {
                this.CreateGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateGroupOperationCompleted);
            }
            // InvokeAsync returns immediately. The base class captures the caller's
            // synchronization context at this point and posts the stored delegate there when the
            // reply arrives, so a call made on a UI thread has its completion event raised on that
            // thread.
            this.InvokeAsync("CreateGroup", new object[] {
                        _this,
                        group}, this.CreateGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's completion notice for CreateGroup into the CreateGroupCompleted
        /// event. It does nothing when no handler is attached.
        /// </summary>
        private void OnCreateGroupOperationCompleted(object arg) {
            if ((this.CreateGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation flag and user token are forwarded, because CreateGroup
                // has no return value to report.
                this.CreateGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveUser(ManagedObjectReference _this, string userName) {
            // Sends userName exactly as given, with no trimming or checking on the client side,
            // after the target object reference. Server-side rejection, such as for an unknown
            // user, comes back as a thrown SOAP exception.
            this.Invoke("RemoveUser", new object[] {
                        _this,
                        userName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveUser(ManagedObjectReference _this, string userName, System.AsyncCallback callback, object asyncState) {
            // Asynchronous counterpart of RemoveUser. The arguments go in the same order, _this
            // then userName, and the caller must later pass the returned IAsyncResult to
            // EndRemoveUser.
            return this.BeginInvoke("RemoveUser", new object[] {
                        _this,
                        userName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveUser(System.IAsyncResult asyncResult) {
            // Completes a RemoveUser call and rethrows its error, if any. It must receive the
            // IAsyncResult from BeginRemoveUser and not one from another Begin method on this
            // client.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveUserAsync(ManagedObjectReference _this, string userName) {
            // Convenience overload that forwards with a null user token.
            this.RemoveUserAsync(_this, userName, null);
        }
        
        /// <remarks/>
        public void RemoveUserAsync(ManagedObjectReference _this, string userName, object userState) {
            // Lazily creates and caches the RemoveUser completion delegate, so repeated calls do
            // not allocate a new delegate each time.
            if ((this.RemoveUserOperationCompleted == null)) {
                this.RemoveUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveUserOperationCompleted);
            }
            // Starts the request and returns at once. The userState given here reappears as
            // UserState in the RemoveUserCompleted event, which is how a handler matches a
            // completion to its call.
            this.InvokeAsync("RemoveUser", new object[] {
                        _this,
                        userName}, this.RemoveUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveUserCompleted after an event-based RemoveUser call. It is skipped when
        /// nothing subscribes.
        /// </summary>
        private void OnRemoveUserOperationCompleted(object arg) {
            if ((this.RemoveUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies error, cancellation and user token into a fresh AsyncCompletedEventArgs,
                // with this client as sender.
                this.RemoveUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveGroup(ManagedObjectReference _this, string groupName) {
            // Removes the named group on the target object. groupName is sent as given, and the
            // reply carries no value, so the Invoke result is discarded.
            this.Invoke("RemoveGroup", new object[] {
                        _this,
                        groupName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveGroup(ManagedObjectReference _this, string groupName, System.AsyncCallback callback, object asyncState) {
            // Begins RemoveGroup without blocking. Failures surface only when EndRemoveGroup is
            // called.
            return this.BeginInvoke("RemoveGroup", new object[] {
                        _this,
                        groupName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveGroup(System.IAsyncResult asyncResult) {
            // Waits for and finishes a RemoveGroup call begun with BeginRemoveGroup, rethrowing
            // any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveGroupAsync(ManagedObjectReference _this, string groupName) {
            // Forwards with null userState, so the completion cannot be traced back to this
            // particular call.
            this.RemoveGroupAsync(_this, groupName, null);
        }
        
        /// <remarks/>
        public void RemoveGroupAsync(ManagedObjectReference _this, string groupName, object userState) {
            // First use stores the RemoveGroup completion delegate, and later calls reuse it.
            if ((this.RemoveGroupOperationCompleted == null)) {
                this.RemoveGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGroupOperationCompleted);
            }
            // The completion will arrive through the stored delegate on the synchronization
            // context captured here.
            this.InvokeAsync("RemoveGroup", new object[] {
                        _this,
                        groupName}, this.RemoveGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class callback to the RemoveGroupCompleted event, which does not fire
        /// if no handler is attached.
        /// </summary>
        private void OnRemoveGroupOperationCompleted(object arg) {
            if ((this.RemoveGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event carries no result, only the error, cancellation state and caller
                // token.
                this.RemoveGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AssignUserToGroup(ManagedObjectReference _this, string user, string group) {
            // Both user and group are strings, so the compiler cannot catch them being swapped.
            // The array order must stay user then group to match the method's parameter list,
            // which the serializer follows. For user "a" and group "b", the request holds _this,
            // then a user element "a", then a group element "b".
            this.Invoke("AssignUserToGroup", new object[] {
                        _this,
                        user,
                        group});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssignUserToGroup(ManagedObjectReference _this, string user, string group, System.AsyncCallback callback, object asyncState) {
            // Same three arguments in the same order as AssignUserToGroup, plus the callback and
            // state that the base class carries through to completion.
            return this.BeginInvoke("AssignUserToGroup", new object[] {
                        _this,
                        user,
                        group}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAssignUserToGroup(System.IAsyncResult asyncResult) {
            // Ends an AssignUserToGroup call and rethrows its error. The empty result array is
            // discarded.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AssignUserToGroupAsync(ManagedObjectReference _this, string user, string group) {
            // Forwards to the four-argument overload with null userState.
            this.AssignUserToGroupAsync(_this, user, group, null);
        }
        
        /// <remarks/>
        public void AssignUserToGroupAsync(ManagedObjectReference _this, string user, string group, object userState) {
            // Builds the AssignUserToGroup completion delegate on first use and keeps it for later
            // calls.
            if ((this.AssignUserToGroupOperationCompleted == null)) {
                this.AssignUserToGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssignUserToGroupOperationCompleted);
            }
            // Starts the request. The delegate stored above is what the base class invokes once
            // the reply or error arrives.
            this.InvokeAsync("AssignUserToGroup", new object[] {
                        _this,
                        user,
                        group}, this.AssignUserToGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AssignUserToGroupCompleted from the base class callback, and only when a handler
        /// is attached.
        /// </summary>
        private void OnAssignUserToGroupOperationCompleted(object arg) {
            if ((this.AssignUserToGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed assignment shows up only in Error on these event args, not as a thrown
                // exception.
                this.AssignUserToGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnassignUserFromGroup(ManagedObjectReference _this, string user, string group) {
            // Takes the same argument order as AssignUserToGroup, user then group. Only the
            // operation name string decides which server operation runs, so copying this block
            // under another name without changing the string would send the wrong operation.
            this.Invoke("UnassignUserFromGroup", new object[] {
                        _this,
                        user,
                        group});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnassignUserFromGroup(ManagedObjectReference _this, string user, string group, System.AsyncCallback callback, object asyncState) {
            // Begins UnassignUserFromGroup and returns an IAsyncResult to pass to
            // EndUnassignUserFromGroup.
            return this.BeginInvoke("UnassignUserFromGroup", new object[] {
                        _this,
                        user,
                        group}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnassignUserFromGroup(System.IAsyncResult asyncResult) {
            // Finishes the call started by BeginUnassignUserFromGroup and rethrows its error, if
            // any.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnassignUserFromGroupAsync(ManagedObjectReference _this, string user, string group) {
            // Null userState here means handlers receive UserState null.
            this.UnassignUserFromGroupAsync(_this, user, group, null);
        }
        
        /// <remarks/>
        public void UnassignUserFromGroupAsync(ManagedObjectReference _this, string user, string group, object userState) {
            // Caches the UnassignUserFromGroup completion delegate in its field after the first
            // call.
            if ((this.UnassignUserFromGroupOperationCompleted == null)) {
                this.UnassignUserFromGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnassignUserFromGroupOperationCompleted);
            }
            // Returns at once, and the outcome is reported later through
            // UnassignUserFromGroupCompleted.
            this.InvokeAsync("UnassignUserFromGroup", new object[] {
                        _this,
                        user,
                        group}, this.UnassignUserFromGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion of an event-based UnassignUserFromGroup call to subscribers, if
        /// there are any.
        /// </summary>
        private void OnUnassignUserFromGroupOperationCompleted(object arg) {
            if ((this.UnassignUserFromGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No return value exists, so Results is not forwarded.
                this.UnassignUserFromGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureServiceConsoleReservation(ManagedObjectReference _this, long cfgBytes) {
            // cfgBytes goes out as a 64-bit integer with no range check on this side. A value such
            // as 0 or a negative number is sent unchanged, and any rejection comes from the server
            // as a thrown fault.
            this.Invoke("ReconfigureServiceConsoleReservation", new object[] {
                        _this,
                        cfgBytes});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureServiceConsoleReservation(ManagedObjectReference _this, long cfgBytes, System.AsyncCallback callback, object asyncState) {
            // Begins ReconfigureServiceConsoleReservation. The long is boxed into the object array
            // like the other arguments.
            return this.BeginInvoke("ReconfigureServiceConsoleReservation", new object[] {
                        _this,
                        cfgBytes}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureServiceConsoleReservation(System.IAsyncResult asyncResult) {
            // Ends the reservation call and rethrows any fault it produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureServiceConsoleReservationAsync(ManagedObjectReference _this, long cfgBytes) {
            // Forwards with a null user token.
            this.ReconfigureServiceConsoleReservationAsync(_this, cfgBytes, null);
        }
        
        /// <remarks/>
        public void ReconfigureServiceConsoleReservationAsync(ManagedObjectReference _this, long cfgBytes, object userState) {
            // One delegate per client instance serves every
            // ReconfigureServiceConsoleReservationAsync call.
            if ((this.ReconfigureServiceConsoleReservationOperationCompleted == null)) {
                this.ReconfigureServiceConsoleReservationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureServiceConsoleReservationOperationCompleted);
            }
            // Starts the request. Completion is posted to the synchronization context current at
            // this call.
            this.InvokeAsync("ReconfigureServiceConsoleReservation", new object[] {
                        _this,
                        cfgBytes}, this.ReconfigureServiceConsoleReservationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class callback into ReconfigureServiceConsoleReservationCompleted. It is
        /// a no-op with no subscribers.
        /// </summary>
        private void OnReconfigureServiceConsoleReservationOperationCompleted(object arg) {
            if ((this.ReconfigureServiceConsoleReservationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, cancellation flag and user token reach the handler.
                this.ReconfigureServiceConsoleReservationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureVirtualMachineReservation(ManagedObjectReference _this, VirtualMachineMemoryReservationSpec spec) {
            // Sends spec as the second element after the target reference. The method returns
            // nothing, so only a thrown exception signals failure.
            this.Invoke("ReconfigureVirtualMachineReservation", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureVirtualMachineReservation(ManagedObjectReference _this, VirtualMachineMemoryReservationSpec spec, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of ReconfigureVirtualMachineReservation. Pair it with
            // EndReconfigureVirtualMachineReservation.
            return this.BeginInvoke("ReconfigureVirtualMachineReservation", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureVirtualMachineReservation(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any error raised during the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureVirtualMachineReservationAsync(ManagedObjectReference _this, VirtualMachineMemoryReservationSpec spec) {
            // Forwards with null userState.
            this.ReconfigureVirtualMachineReservationAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigureVirtualMachineReservationAsync(ManagedObjectReference _this, VirtualMachineMemoryReservationSpec spec, object userState) {
            // The completion delegate is created once and stored for reuse.
            if ((this.ReconfigureVirtualMachineReservationOperationCompleted == null)) {
                this.ReconfigureVirtualMachineReservationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureVirtualMachineReservationOperationCompleted);
            }
            // The userState passed here is echoed back in the completion event so the caller can
            // identify this request.
            this.InvokeAsync("ReconfigureVirtualMachineReservation", new object[] {
                        _this,
                        spec}, this.ReconfigureVirtualMachineReservationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ReconfigureVirtualMachineReservationCompleted when a handler is attached, and
        /// does nothing otherwise.
        /// </summary>
        private void OnReconfigureVirtualMachineReservationOperationCompleted(object arg) {
            if ((this.ReconfigureVirtualMachineReservationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in a plain AsyncCompletedEventArgs because the operation
                // yields no data.
                this.ReconfigureVirtualMachineReservationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostNetworkConfigResult UpdateNetworkConfig(ManagedObjectReference _this, HostNetworkConfig config, string changeMode) {
            // Unlike the operations above, this one returns data. The reply's returnval element,
            // named by the XmlElementAttribute on the return value, is deserialized into the first
            // slot of the results array. changeMode is passed through as a plain string without
            // validation.
            object[] results = this.Invoke("UpdateNetworkConfig", new object[] {
                        _this,
                        config,
                        changeMode});
            // Casting null to a class type yields null without throwing, so an empty returnval
            // comes back as null. A reply of a different type would throw InvalidCastException
            // here.
            return ((HostNetworkConfigResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateNetworkConfig(ManagedObjectReference _this, HostNetworkConfig config, string changeMode, System.AsyncCallback callback, object asyncState) {
            // Begins UpdateNetworkConfig. The result is read later through EndUpdateNetworkConfig,
            // not from this return value.
            return this.BeginInvoke("UpdateNetworkConfig", new object[] {
                        _this,
                        config,
                        changeMode}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostNetworkConfigResult EndUpdateNetworkConfig(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any fault, and otherwise returns the same results array that the
            // blocking Invoke call would return.
            object[] results = this.EndInvoke(asyncResult);
            // Takes the first slot, as UpdateNetworkConfig does, so both calling styles return the
            // same object for the same reply.
            return ((HostNetworkConfigResult)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateNetworkConfigAsync(ManagedObjectReference _this, HostNetworkConfig config, string changeMode) {
            // Forwards with a null user token.
            this.UpdateNetworkConfigAsync(_this, config, changeMode, null);
        }
        
        /// <remarks/>
        public void UpdateNetworkConfigAsync(ManagedObjectReference _this, HostNetworkConfig config, string changeMode, object userState) {
            // Lazily creates and caches the UpdateNetworkConfig completion delegate.
            if ((this.UpdateNetworkConfigOperationCompleted == null)) {
                this.UpdateNetworkConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateNetworkConfigOperationCompleted);
            }
            // Starts the request. The returned HostNetworkConfigResult reaches handlers through
            // the completion event, not through this method.
            this.InvokeAsync("UpdateNetworkConfig", new object[] {
                        _this,
                        config,
                        changeMode}, this.UpdateNetworkConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateNetworkConfigCompleted with the reply data when a subscriber exists.
        /// </summary>
        private void OnUpdateNetworkConfigOperationCompleted(object arg) {
            if ((this.UpdateNetworkConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This is the only completion path here that forwards invokeArgs.Results, so
                // UpdateNetworkConfigCompletedEventArgs can expose the returned value alongside
                // the error, cancellation flag and user token.
                this.UpdateNetworkConfigCompleted(this, new UpdateNetworkConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDnsConfig(ManagedObjectReference _this, HostDnsConfig config) {
            // Sends the DNS configuration object after the target reference. Nothing is returned,
            // so success is signalled only by the absence of an exception.
            this.Invoke("UpdateDnsConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDnsConfig(ManagedObjectReference _this, HostDnsConfig config, System.AsyncCallback callback, object asyncState) {
            // Begins UpdateDnsConfig. EndUpdateDnsConfig must be called to finish it.
            return this.BeginInvoke("UpdateDnsConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateDnsConfig(System.IAsyncResult asyncResult) {
            // Completes UpdateDnsConfig and rethrows its error, if any.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateDnsConfigAsync(ManagedObjectReference _this, HostDnsConfig config) {
            // Forwards with null userState.
            this.UpdateDnsConfigAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateDnsConfigAsync(ManagedObjectReference _this, HostDnsConfig config, object userState) {
            // Builds the UpdateDnsConfig completion delegate once per client instance.
            if ((this.UpdateDnsConfigOperationCompleted == null)) {
                this.UpdateDnsConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDnsConfigOperationCompleted);
            }
            // Returns immediately, and the result is delivered through UpdateDnsConfigCompleted.
            this.InvokeAsync("UpdateDnsConfig", new object[] {
                        _this,
                        config}, this.UpdateDnsConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class callback into the UpdateDnsConfigCompleted event, and only when
        /// a handler is attached.
        /// </summary>
        private void OnUpdateDnsConfigOperationCompleted(object arg) {
            if ((this.UpdateDnsConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No data is returned, so only the error, cancellation flag and caller token are
                // passed on.
                this.UpdateDnsConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config) {
            // Takes the same HostIpRouteConfig type as UpdateConsoleIpRouteConfig. The operation
            // name string is the only thing that tells the two requests apart on the wire.
            this.Invoke("UpdateIpRouteConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config, System.AsyncCallback callback, object asyncState) {
            // Begins UpdateIpRouteConfig. Failures appear when EndUpdateIpRouteConfig is called.
            return this.BeginInvoke("UpdateIpRouteConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateIpRouteConfig(System.IAsyncResult asyncResult) {
            // Waits for and completes UpdateIpRouteConfig, rethrowing any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config) {
            // Forwards with a null user token.
            this.UpdateIpRouteConfigAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config, object userState) {
            // Stores the UpdateIpRouteConfig completion delegate on first use.
            if ((this.UpdateIpRouteConfigOperationCompleted == null)) {
                this.UpdateIpRouteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpRouteConfigOperationCompleted);
            }
            // The completion is posted back through the delegate stored above.
            this.InvokeAsync("UpdateIpRouteConfig", new object[] {
                        _this,
                        config}, this.UpdateIpRouteConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateIpRouteConfigCompleted when subscribed, and otherwise drops the
        /// notification.
        /// </summary>
        private void OnUpdateIpRouteConfigOperationCompleted(object arg) {
            if ((this.UpdateIpRouteConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers get a plain AsyncCompletedEventArgs because no result is returned.
                this.UpdateIpRouteConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateConsoleIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config) {
            // Same payload type and shape as UpdateIpRouteConfig, but the request is named
            // UpdateConsoleIpRouteConfig, so the server runs a different operation.
            this.Invoke("UpdateConsoleIpRouteConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateConsoleIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config, System.AsyncCallback callback, object asyncState) {
            // Begins UpdateConsoleIpRouteConfig. Pair it with EndUpdateConsoleIpRouteConfig.
            return this.BeginInvoke("UpdateConsoleIpRouteConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateConsoleIpRouteConfig(System.IAsyncResult asyncResult) {
            // Finishes UpdateConsoleIpRouteConfig and rethrows any error from the call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateConsoleIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config) {
            // Forwards with null userState.
            this.UpdateConsoleIpRouteConfigAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateConsoleIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config, object userState) {
            // Creates and keeps the completion delegate for UpdateConsoleIpRouteConfig.
            if ((this.UpdateConsoleIpRouteConfigOperationCompleted == null)) {
                this.UpdateConsoleIpRouteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateConsoleIpRouteConfigOperationCompleted);
            }
            // Starts the request. The outcome arrives through UpdateConsoleIpRouteConfigCompleted.
            this.InvokeAsync("UpdateConsoleIpRouteConfig", new object[] {
                        _this,
                        config}, this.UpdateConsoleIpRouteConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the completion of UpdateConsoleIpRouteConfig to its event, which is skipped when
        /// no one listens.
        /// </summary>
        private void OnUpdateConsoleIpRouteConfigOperationCompleted(object arg) {
            if ((this.UpdateConsoleIpRouteConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only the error, cancellation flag and user token.
                this.UpdateConsoleIpRouteConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Sends three elements in the order _this, vswitchName, spec. The switch name travels
            // separately from the spec object, so the spec alone does not identify the switch.
            this.Invoke("AddVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begins AddVirtualSwitch with the same argument order as the blocking call.
            return this.BeginInvoke("AddVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddVirtualSwitch(System.IAsyncResult asyncResult) {
            // Completes AddVirtualSwitch. A server fault, for example over a name clash, is
            // rethrown here rather than from BeginAddVirtualSwitch.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Forwards with a null user token.
            this.AddVirtualSwitchAsync(_this, vswitchName, spec, null);
        }
        
        /// <remarks/>
        public void AddVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, object userState) {
            // The AddVirtualSwitch completion delegate is built once and reused.
            if ((this.AddVirtualSwitchOperationCompleted == null)) {
                this.AddVirtualSwitchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddVirtualSwitchOperationCompleted);
            }
            // Returns at once. The userState given here identifies this call in
            // AddVirtualSwitchCompleted.
            this.InvokeAsync("AddVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, this.AddVirtualSwitchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddVirtualSwitchCompleted when a handler is attached.
        /// </summary>
        private void OnAddVirtualSwitchOperationCompleted(object arg) {
            if ((this.AddVirtualSwitchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only status information is forwarded, because the operation returns nothing.
                this.AddVirtualSwitchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveVirtualSwitch(ManagedObjectReference _this, string vswitchName) {
            // Identifies the switch to remove by name alone, sent after the target reference.
            this.Invoke("RemoveVirtualSwitch", new object[] {
                        _this,
                        vswitchName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveVirtualSwitch(ManagedObjectReference _this, string vswitchName, System.AsyncCallback callback, object asyncState) {
            // Begins RemoveVirtualSwitch. Pair it with EndRemoveVirtualSwitch.
            return this.BeginInvoke("RemoveVirtualSwitch", new object[] {
                        _this,
                        vswitchName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveVirtualSwitch(System.IAsyncResult asyncResult) {
            // Completes RemoveVirtualSwitch and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName) {
            // Forwards with null userState.
            this.RemoveVirtualSwitchAsync(_this, vswitchName, null);
        }
        
        /// <remarks/>
        public void RemoveVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, object userState) {
            // Caches the RemoveVirtualSwitch completion delegate after the first call.
            if ((this.RemoveVirtualSwitchOperationCompleted == null)) {
                this.RemoveVirtualSwitchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveVirtualSwitchOperationCompleted);
            }
            // Starts the removal. The result comes later through RemoveVirtualSwitchCompleted.
            this.InvokeAsync("RemoveVirtualSwitch", new object[] {
                        _this,
                        vswitchName}, this.RemoveVirtualSwitchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class callback into RemoveVirtualSwitchCompleted, which does not fire if
        /// there are no subscribers.
        /// </summary>
        private void OnRemoveVirtualSwitchOperationCompleted(object arg) {
            if ((this.RemoveVirtualSwitchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Carries the error, cancellation flag and caller token to handlers.
                this.RemoveVirtualSwitchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Same argument shape and order as AddVirtualSwitch. The operation name string alone
            // selects update rather than add on the server.
            this.Invoke("UpdateVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begins UpdateVirtualSwitch. EndUpdateVirtualSwitch must be called to finish it and
            // observe failures.
            return this.BeginInvoke("UpdateVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateVirtualSwitch(System.IAsyncResult asyncResult) {
            // Waits for UpdateVirtualSwitch and rethrows any error it produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Forwards with a null user token.
            this.UpdateVirtualSwitchAsync(_this, vswitchName, spec, null);
        }
        
        /// <remarks/>
        public void UpdateVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, object userState) {
            // Assigns the cached completion delegate on first use, pointing it at
            // OnUpdateVirtualSwitchOperationCompleted.
            if ((this.UpdateVirtualSwitchOperationCompleted == null)) {
                this.UpdateVirtualSwitchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualSwitchOperationCompleted);
            }
            // Starts the request. The base class later invokes the stored delegate with the
            // outcome on the synchronization context captured here.
            this.InvokeAsync("UpdateVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, this.UpdateVirtualSwitchOperationCompleted, userState);
        }
    }
}
