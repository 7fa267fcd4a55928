/*
 * Exposes remote SOAP operations on roles, permissions, cluster configuration, placement
 * recommendations and host addition as ordinary methods. Each operation comes in three calling
 * styles, and all of them go through the base SoapHttpClientProtocol. The blocking method uses
 * Invoke, the Begin/End pair uses BeginInvoke and EndInvoke, and the event-based Async overloads
 * use InvokeAsync. Only the blocking method carries the SOAP attributes, so the other two styles
 * reach the same wire format by passing its name as a string. For the event style, a lazily
 * created SendOrPostCallback field per operation routes completion to a private handler, which
 * raises the matching Completed event.
 */
namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAuthorizationRole(ManagedObjectReference _this, int roleId, string newName, [System.Xml.Serialization.XmlElementAttribute("privIds")] string[] privIds) {
            // Invoke blocks the calling thread until the response arrives. It finds this method's
            // SOAP metadata by the name string, so the string must match the method name exactly.
            // The array must follow the parameter order. With the Wrapped style the request is one
            // UpdateAuthorizationRole element holding _this, roleId, newName and then one privIds
            // element per array entry, so {"a","b"} gives two sibling privIds elements. A SOAP
            // fault surfaces here as a thrown SoapException. results is not read because the
            // operation returns nothing.
            object[] results = this.Invoke("UpdateAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        newName,
                        privIds});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAuthorizationRole(ManagedObjectReference _this, int roleId, string newName, string[] privIds, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking and returns at once. callback, if given,
            // runs when the response arrives, and asyncState is exposed again as the AsyncState of
            // the returned IAsyncResult. The call only completes from the caller's view once
            // EndUpdateAuthorizationRole is called with that result.
            return this.BeginInvoke("UpdateAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        newName,
                        privIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAuthorizationRole(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult returned by BeginUpdateAuthorizationRole. EndInvoke waits if
            // the call is still running and rethrows any failure, so skipping this call leaves
            // server faults unobserved.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, string newName, string[] privIds) {
            // Forwards with a null userState, so the Completed event reports a null UserState and
            // concurrent calls made through this overload cannot be told apart in the handler.
            this.UpdateAuthorizationRoleAsync(_this, roleId, newName, privIds, null);
        }
        
        /// <remarks/>
        public void UpdateAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, string newName, string[] privIds, object userState) {
            // The completion delegate is built on first use and kept in the field, so later calls
            // on this instance reuse it instead of allocating one per call.
            if ((this.UpdateAuthorizationRoleOperationCompleted == null)) {
                this.UpdateAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAuthorizationRoleOperationCompleted);
            }
            // InvokeAsync returns immediately. When the call finishes, the delegate is posted
            // through the synchronization context captured at this point, so
            // OnUpdateAuthorizationRoleOperationCompleted runs on that context, for example the UI
            // thread, rather than on a worker thread. userState travels with the call and comes
            // back in the event args.
            this.InvokeAsync("UpdateAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        newName,
                        privIds}, this.UpdateAuthorizationRoleOperationCompleted, userState);
        }
        
        private void OnUpdateAuthorizationRoleOperationCompleted(object arg) {
            // When this.UpdateAuthorizationRoleCompleted is null nothing is raised, so any Error from the finished call is not
            // reported anywhere.
            if ((this.UpdateAuthorizationRoleCompleted != null)) {
                // The base class posts an InvokeCompletedEventArgs as the callback state, so this
                // cast holds for completions started by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because the operation has no return
                // value, so invokeArgs.Results is dropped.
                this.UpdateAuthorizationRoleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MergePermissions(ManagedObjectReference _this, int srcRoleId, int dstRoleId) {
            // srcRoleId goes before dstRoleId in the request. Both are int, so swapping the
            // arguments compiles but sends the roles in reversed positions.
            object[] results = this.Invoke("MergePermissions", new object[] {
                        _this,
                        srcRoleId,
                        dstRoleId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMergePermissions(ManagedObjectReference _this, int srcRoleId, int dstRoleId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of MergePermissions. The request shape comes from the
            // MergePermissions metadata found by name.
            return this.BeginInvoke("MergePermissions", new object[] {
                        _this,
                        srcRoleId,
                        dstRoleId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMergePermissions(System.IAsyncResult asyncResult) {
            // Rethrows any exception raised by the request. The results array is ignored since
            // nothing is returned.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MergePermissionsAsync(ManagedObjectReference _this, int srcRoleId, int dstRoleId) {
            // Uses a null userState, so the event's UserState will be null.
            this.MergePermissionsAsync(_this, srcRoleId, dstRoleId, null);
        }
        
        /// <remarks/>
        public void MergePermissionsAsync(ManagedObjectReference _this, int srcRoleId, int dstRoleId, object userState) {
            // Created on the first MergePermissionsAsync call and reused by later ones on this
            // instance.
            if ((this.MergePermissionsOperationCompleted == null)) {
                this.MergePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergePermissionsOperationCompleted);
            }
            // Completion is posted to OnMergePermissionsOperationCompleted through the context
            // captured by InvokeAsync.
            this.InvokeAsync("MergePermissions", new object[] {
                        _this,
                        srcRoleId,
                        dstRoleId}, this.MergePermissionsOperationCompleted, userState);
        }
        
        private void OnMergePermissionsOperationCompleted(object arg) {
            // Nothing is raised while this.MergePermissionsCompleted is null.
            if ((this.MergePermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, the cancellation flag and the userState are reported, because
                // the operation yields no data.
                this.MergePermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Permission[] RetrieveRolePermissions(ManagedObjectReference _this, int roleId) {
            // The response's returnval elements are deserialized into the first slot of results. A
            // reply with three returnval elements yields a Permission[] of length 3 at index 0.
            object[] results = this.Invoke("RetrieveRolePermissions", new object[] {
                        _this,
                        roleId});
            // Later slots would carry out parameters, and this method has none, so only index 0
            // matters. A null in that slot passes through the cast as null instead of throwing.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveRolePermissions(ManagedObjectReference _this, int roleId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. The permission array is obtained only through
            // EndRetrieveRolePermissions.
            return this.BeginInvoke("RetrieveRolePermissions", new object[] {
                        _this,
                        roleId}, callback, asyncState);
        }
        
        /// <remarks/>
        public Permission[] EndRetrieveRolePermissions(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows any failure before the cast below runs.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacked the same way as the blocking call, with the array at index 0.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveRolePermissionsAsync(ManagedObjectReference _this, int roleId) {
            // Null userState overload. Handlers see UserState as null.
            this.RetrieveRolePermissionsAsync(_this, roleId, null);
        }
        
        /// <remarks/>
        public void RetrieveRolePermissionsAsync(ManagedObjectReference _this, int roleId, object userState) {
            // Built once and reused, like the other operations' completion delegates.
            if ((this.RetrieveRolePermissionsOperationCompleted == null)) {
                this.RetrieveRolePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveRolePermissionsOperationCompleted);
            }
            // Sends only _this and roleId. The handler receives the raw results array, which the
            // typed event args wrap.
            this.InvokeAsync("RetrieveRolePermissions", new object[] {
                        _this,
                        roleId}, this.RetrieveRolePermissionsOperationCompleted, userState);
        }
        
        private void OnRetrieveRolePermissionsOperationCompleted(object arg) {
            // When this.RetrieveRolePermissionsCompleted is null the result and any error are discarded.
            if ((this.RetrieveRolePermissionsCompleted != null)) {
                // Valid because InvokeAsync posts an InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, invokeArgs.Results is handed to
                // RetrieveRolePermissionsCompletedEventArgs so the handler can reach the returned
                // permissions.
                this.RetrieveRolePermissionsCompleted(this, new RetrieveRolePermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Permission[] RetrieveEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited) {
            // inherited is a non-nullable bool, so XmlSerializer writes it even when false. The
            // elements go in the order _this, entity, inherited.
            object[] results = this.Invoke("RetrieveEntityPermissions", new object[] {
                        _this,
                        entity,
                        inherited});
            // Index 0 holds the array built from the returnval elements.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited, System.AsyncCallback callback, object asyncState) {
            // Non-blocking. Finish it with EndRetrieveEntityPermissions to get the array or the
            // fault.
            return this.BeginInvoke("RetrieveEntityPermissions", new object[] {
                        _this,
                        entity,
                        inherited}, callback, asyncState);
        }
        
        /// <remarks/>
        public Permission[] EndRetrieveEntityPermissions(System.IAsyncResult asyncResult) {
            // Rethrows any failure. On success the permissions sit at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited) {
            // Delegates with a null userState.
            this.RetrieveEntityPermissionsAsync(_this, entity, inherited, null);
        }
        
        /// <remarks/>
        public void RetrieveEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited, object userState) {
            // Created on first use and reused afterwards.
            if ((this.RetrieveEntityPermissionsOperationCompleted == null)) {
                this.RetrieveEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveEntityPermissionsOperationCompleted);
            }
            // Completion arrives in OnRetrieveEntityPermissionsOperationCompleted on the captured
            // context.
            this.InvokeAsync("RetrieveEntityPermissions", new object[] {
                        _this,
                        entity,
                        inherited}, this.RetrieveEntityPermissionsOperationCompleted, userState);
        }
        
        private void OnRetrieveEntityPermissionsOperationCompleted(object arg) {
            // Nothing is raised while this.RetrieveEntityPermissionsCompleted is null.
            if ((this.RetrieveEntityPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the handler can read the permission array from the typed
                // args.
                this.RetrieveEntityPermissionsCompleted(this, new RetrieveEntityPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Permission[] RetrieveAllPermissions(ManagedObjectReference _this) {
            // Only _this is sent, with no filter argument.
            object[] results = this.Invoke("RetrieveAllPermissions", new object[] {
                        _this});
            // results[0] holds the returnval array. A reply with no returnval elements gives an
            // empty or null slot, not an exception from this line.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveAllPermissions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. The request metadata comes from RetrieveAllPermissions by name.
            return this.BeginInvoke("RetrieveAllPermissions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public Permission[] EndRetrieveAllPermissions(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the finished call before the array is unpacked from index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveAllPermissionsAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.RetrieveAllPermissionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveAllPermissionsAsync(ManagedObjectReference _this, object userState) {
            // Lazily created completion delegate, kept for reuse.
            if ((this.RetrieveAllPermissionsOperationCompleted == null)) {
                this.RetrieveAllPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAllPermissionsOperationCompleted);
            }
            // Only _this is sent, along with the shared callback and userState.
            this.InvokeAsync("RetrieveAllPermissions", new object[] {
                        _this}, this.RetrieveAllPermissionsOperationCompleted, userState);
        }
        
        private void OnRetrieveAllPermissionsOperationCompleted(object arg) {
            // Nothing is raised while this.RetrieveAllPermissionsCompleted is null.
            if ((this.RetrieveAllPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded to the typed args so the handler can reach the permissions.
                this.RetrieveAllPermissionsCompleted(this, new RetrieveAllPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, [System.Xml.Serialization.XmlElementAttribute("permission")] Permission[] permission) {
            // XmlElement("permission") on the array means each entry becomes its own permission
            // element directly inside the request, with no wrapper element. Two entries give two
            // sibling permission elements after entity.
            object[] results = this.Invoke("SetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, System.AsyncCallback callback, object asyncState) {
            // The Begin parameter has no XmlElement attribute, but serialization follows
            // SetEntityPermissions because BeginInvoke looks up that method's metadata by name.
            return this.BeginInvoke("SetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetEntityPermissions(System.IAsyncResult asyncResult) {
            // Rethrows any failure. There is no result to return.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission) {
            // Null userState overload.
            this.SetEntityPermissionsAsync(_this, entity, permission, null);
        }
        
        /// <remarks/>
        public void SetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, object userState) {
            // Created on first use and reused.
            if ((this.SetEntityPermissionsOperationCompleted == null)) {
                this.SetEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEntityPermissionsOperationCompleted);
            }
            // Completion is posted to OnSetEntityPermissionsOperationCompleted.
            this.InvokeAsync("SetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, this.SetEntityPermissionsOperationCompleted, userState);
        }
        
        private void OnSetEntityPermissionsOperationCompleted(object arg) {
            // Nothing is raised while this.SetEntityPermissionsCompleted is null.
            if ((this.SetEntityPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation is void, so only the error, the cancellation flag and the
                // userState reach the handler.
                this.SetEntityPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, [System.Xml.Serialization.XmlElementAttribute("permission")] Permission[] permission) {
            // Same wire shape as SetEntityPermissions (_this, entity, then one permission element
            // per entry) but a different operation name. Copying code between the two must keep
            // the name strings distinct.
            object[] results = this.Invoke("ResetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, System.AsyncCallback callback, object asyncState) {
            // Serialized according to ResetEntityPermissions' metadata, found by the name string.
            return this.BeginInvoke("ResetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetEntityPermissions(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the request.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ResetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission) {
            // Null userState overload.
            this.ResetEntityPermissionsAsync(_this, entity, permission, null);
        }
        
        /// <remarks/>
        public void ResetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, object userState) {
            // Lazily created and reused.
            if ((this.ResetEntityPermissionsOperationCompleted == null)) {
                this.ResetEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetEntityPermissionsOperationCompleted);
            }
            // Completion is routed to OnResetEntityPermissionsOperationCompleted on the captured
            // context.
            this.InvokeAsync("ResetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, this.ResetEntityPermissionsOperationCompleted, userState);
        }
        
        private void OnResetEntityPermissionsOperationCompleted(object arg) {
            // Nothing is raised while this.ResetEntityPermissionsCompleted is null.
            if ((this.ResetEntityPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result data, so AsyncCompletedEventArgs is used.
                this.ResetEntityPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveEntityPermission(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup) {
            // user is sent as a string element, and isGroup is a non-nullable bool that is written
            // even when false. The order is _this, entity, user, isGroup.
            object[] results = this.Invoke("RemoveEntityPermission", new object[] {
                        _this,
                        entity,
                        user,
                        isGroup});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveEntityPermission(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. Pair it with EndRemoveEntityPermission.
            return this.BeginInvoke("RemoveEntityPermission", new object[] {
                        _this,
                        entity,
                        user,
                        isGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveEntityPermission(System.IAsyncResult asyncResult) {
            // Rethrows any fault. Nothing is returned.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveEntityPermissionAsync(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup) {
            // Null userState overload.
            this.RemoveEntityPermissionAsync(_this, entity, user, isGroup, null);
        }
        
        /// <remarks/>
        public void RemoveEntityPermissionAsync(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup, object userState) {
            // Created once per instance and reused.
            if ((this.RemoveEntityPermissionOperationCompleted == null)) {
                this.RemoveEntityPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveEntityPermissionOperationCompleted);
            }
            // Completion goes to OnRemoveEntityPermissionOperationCompleted.
            this.InvokeAsync("RemoveEntityPermission", new object[] {
                        _this,
                        entity,
                        user,
                        isGroup}, this.RemoveEntityPermissionOperationCompleted, userState);
        }
        
        private void OnRemoveEntityPermissionOperationCompleted(object arg) {
            // Nothing is raised while this.RemoveEntityPermissionCompleted is null.
            if ((this.RemoveEntityPermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only status fields are reported.
                this.RemoveEntityPermissionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureCluster(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) {
            // spec is serialized as a ClusterConfigSpec element, followed by the modify bool,
            // which is always written. No return value is read.
            object[] results = this.Invoke("ReconfigureCluster", new object[] {
                        _this,
                        spec,
                        modify});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureCluster(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            // Non-blocking. Serialization of spec follows ReconfigureCluster's metadata.
            return this.BeginInvoke("ReconfigureCluster", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureCluster(System.IAsyncResult asyncResult) {
            // Rethrows any failure. No result.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureClusterAsync(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) {
            // Null userState overload.
            this.ReconfigureClusterAsync(_this, spec, modify, null);
        }
        
        /// <remarks/>
        public void ReconfigureClusterAsync(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify, object userState) {
            // Built lazily and reused.
            if ((this.ReconfigureClusterOperationCompleted == null)) {
                this.ReconfigureClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureClusterOperationCompleted);
            }
            // Completion is posted to OnReconfigureClusterOperationCompleted.
            this.InvokeAsync("ReconfigureCluster", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureClusterOperationCompleted, userState);
        }
        
        private void OnReconfigureClusterOperationCompleted(object arg) {
            // Nothing is raised while this.ReconfigureClusterCompleted is null.
            if ((this.ReconfigureClusterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result, so plain AsyncCompletedEventArgs.
                this.ReconfigureClusterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureCluster_Task(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) {
            // Same arguments as ReconfigureCluster but a distinct operation name. Unlike that
            // method, this one reads a returnval element.
            object[] results = this.Invoke("ReconfigureCluster_Task", new object[] {
                        _this,
                        spec,
                        modify});
            // The return is a single object, not an array, so results[0] is cast straight to
            // ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureCluster_Task(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            // Non-blocking. The returned reference is available only through
            // EndReconfigureCluster_Task.
            return this.BeginInvoke("ReconfigureCluster_Task", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconfigureCluster_Task(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure. On success index 0 holds the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ReconfigureCluster_TaskAsync(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) {
            // Null userState overload.
            this.ReconfigureCluster_TaskAsync(_this, spec, modify, null);
        }
        
        /// <remarks/>
        public void ReconfigureCluster_TaskAsync(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify, object userState) {
            // Created on first use and reused.
            if ((this.ReconfigureCluster_TaskOperationCompleted == null)) {
                this.ReconfigureCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureCluster_TaskOperationCompleted);
            }
            // Completion is routed to OnReconfigureCluster_TaskOperationCompleted.
            this.InvokeAsync("ReconfigureCluster_Task", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureCluster_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigureCluster_TaskOperationCompleted(object arg) {
            // Nothing is raised while this.ReconfigureCluster_TaskCompleted is null.
            if ((this.ReconfigureCluster_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the handler can read the returned reference through the
                // typed args.
                this.ReconfigureCluster_TaskCompleted(this, new ReconfigureCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplyRecommendation(ManagedObjectReference _this, string key) {
            // Sends _this and key as a string element. Nothing is returned.
            object[] results = this.Invoke("ApplyRecommendation", new object[] {
                        _this,
                        key});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplyRecommendation(ManagedObjectReference _this, string key, System.AsyncCallback callback, object asyncState) {
            // Non-blocking. Finish with EndApplyRecommendation.
            return this.BeginInvoke("ApplyRecommendation", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndApplyRecommendation(System.IAsyncResult asyncResult) {
            // Rethrows any fault. The results array is ignored.
            object[] results = this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ApplyRecommendationAsync(ManagedObjectReference _this, string key) {
            // Null userState overload.
            this.ApplyRecommendationAsync(_this, key, null);
        }
        
        /// <remarks/>
        public void ApplyRecommendationAsync(ManagedObjectReference _this, string key, object userState) {
            // Lazily created completion delegate.
            if ((this.ApplyRecommendationOperationCompleted == null)) {
                this.ApplyRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyRecommendationOperationCompleted);
            }
            // Completion goes to OnApplyRecommendationOperationCompleted on the captured context.
            this.InvokeAsync("ApplyRecommendation", new object[] {
                        _this,
                        key}, this.ApplyRecommendationOperationCompleted, userState);
        }
        
        private void OnApplyRecommendationOperationCompleted(object arg) {
            // Nothing is raised while this.ApplyRecommendationCompleted is null.
            if ((this.ApplyRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so no Results are passed on.
                this.ApplyRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterHostRecommendation[] RecommendHostsForVm(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool) {
            // vm precedes pool in the request. Both are ManagedObjectReference, so swapping them
            // compiles but sends each reference under the other element.
            object[] results = this.Invoke("RecommendHostsForVm", new object[] {
                        _this,
                        vm,
                        pool});
            // results[0] holds the ClusterHostRecommendation array built from the returnval
            // elements, for example length 2 for two returnval elements.
            return ((ClusterHostRecommendation[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecommendHostsForVm(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. The recommendations come back through EndRecommendHostsForVm.
            return this.BeginInvoke("RecommendHostsForVm", new object[] {
                        _this,
                        vm,
                        pool}, callback, asyncState);
        }
        
        /// <remarks/>
        public ClusterHostRecommendation[] EndRecommendHostsForVm(System.IAsyncResult asyncResult) {
            // Rethrows any failure before the array is taken from index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterHostRecommendation[])(results[0]));
        }
        
        /// <remarks/>
        public void RecommendHostsForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool) {
            // Null userState overload.
            this.RecommendHostsForVmAsync(_this, vm, pool, null);
        }
        
        /// <remarks/>
        public void RecommendHostsForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool, object userState) {
            // Built once and reused.
            if ((this.RecommendHostsForVmOperationCompleted == null)) {
                this.RecommendHostsForVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommendHostsForVmOperationCompleted);
            }
            // Completion is posted to OnRecommendHostsForVmOperationCompleted.
            this.InvokeAsync("RecommendHostsForVm", new object[] {
                        _this,
                        vm,
                        pool}, this.RecommendHostsForVmOperationCompleted, userState);
        }
        
        private void OnRecommendHostsForVmOperationCompleted(object arg) {
            // Nothing is raised while this.RecommendHostsForVmCompleted is null.
            if ((this.RecommendHostsForVmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the handler can read the recommendation array.
                this.RecommendHostsForVmCompleted(this, new RecommendHostsForVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddHost(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license) {
            // Five elements in fixed order: _this, spec, asConnected, resourcePool, license. _this
            // and resourcePool share a type, so an order mistake compiles silently. asConnected is
            // always written, even when false.
            object[] results = this.Invoke("AddHost", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license});
            // The single returnval element is cast directly to ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddHost(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license, System.AsyncCallback callback, object asyncState) {
            // Non-blocking. The same five-element request is built from AddHost's metadata.
            return this.BeginInvoke("AddHost", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAddHost(System.IAsyncResult asyncResult) {
            // Rethrows any fault. On success index 0 holds the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AddHostAsync(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license) {
            // Null userState overload.
            this.AddHostAsync(_this, spec, asConnected, resourcePool, license, null);
        }
        
        /// <remarks/>
        public void AddHostAsync(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license, object userState) {
            // Created on first use and reused for later AddHostAsync calls.
            if ((this.AddHostOperationCompleted == null)) {
                this.AddHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddHostOperationCompleted);
            }
            // Completion is routed to OnAddHostOperationCompleted on the captured context.
            this.InvokeAsync("AddHost", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license}, this.AddHostOperationCompleted, userState);
        }
        
        private void OnAddHostOperationCompleted(object arg) {
            // Nothing is raised while this.AddHostCompleted is null, so the added host's reference is not
            // delivered anywhere.
            if ((this.AddHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the handler can read the returned reference through
                // AddHostCompletedEventArgs.
                this.AddHostCompleted(this, new AddHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
