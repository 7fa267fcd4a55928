/*
 * Client-side SOAP operations for host and cluster profiles and for scheduled tasks, added to
 * VimService through a partial class. Each operation comes in four forms: a blocking call that
 * runs Invoke and casts the first result, a Begin/End pair for the IAsyncResult pattern, and Async
 * overloads that report through a completion event. Every form passes the same operation name
 * string and an argument array in parameter order, so the SoapDocumentMethod metadata on the
 * blocking method governs all of them. The Async forms share one lazily created SendOrPostCallback
 * field per operation; it unpacks InvokeCompletedEventArgs and raises the event only when a
 * handler is attached.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Xml;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfilePolicyMetadata[] ProfileQueryPolicyMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("policyName")] string[] policyName) {
            // Invoke finds the attributed method by the name string, serializes the array against
            // that method's parameter list by position, and blocks until the reply or a fault
            // arrives. A SOAP fault surfaces as an exception here. The order _this, policyName
            // must therefore match the parameter order, and renaming the method without changing
            // the string breaks the lookup.
            object[] results = this.Invoke("ProfileQueryPolicyMetadata", new object[] {
                        _this,
                        policyName});
            // Because of the XmlElement("returnval") return attribute, each returnval element in
            // the reply becomes one item of the array in slot 0. If the reply has no such element,
            // the slot is null and the cast yields null, not an empty array.
            return ((ProfilePolicyMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginProfileQueryPolicyMetadata(ManagedObjectReference _this, string[] policyName, System.AsyncCallback callback, object asyncState) {
            // The name and argument order must match the blocking method so that the same SOAP
            // metadata is reused. The returned IAsyncResult must later be passed to
            // EndProfileQueryPolicyMetadata to collect the result.
            return this.BeginInvoke("ProfileQueryPolicyMetadata", new object[] {
                        _this,
                        policyName}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfilePolicyMetadata[] EndProfileQueryPolicyMetadata(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any fault raised during
            // the call. The result is therefore only read here, never on the thread that called
            // Begin.
            object[] results = this.EndInvoke(asyncResult);
            // Slot 0 is cast exactly as in the blocking form, so a missing returnval again gives
            // null.
            return ((ProfilePolicyMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void ProfileQueryPolicyMetadataAsync(ManagedObjectReference _this, string[] policyName) {
            // A null userState leaves nothing in the completion event to tell this call apart from
            // other pending calls to the same operation.
            this.ProfileQueryPolicyMetadataAsync(_this, policyName, null);
        }
        
        /// <remarks/>
        public void ProfileQueryPolicyMetadataAsync(ManagedObjectReference _this, string[] policyName, object userState) {
            // The callback delegate is built on first use and cached in the field, so later calls
            // reuse one instance instead of allocating a new one.
            if ((this.ProfileQueryPolicyMetadataOperationCompleted == null)) {
                this.ProfileQueryPolicyMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileQueryPolicyMetadataOperationCompleted);
            }
            // InvokeAsync returns at once. When the call finishes, it posts the cached callback
            // through the synchronization context captured at this point, so a handler in a UI app
            // runs on the calling thread.
            this.InvokeAsync("ProfileQueryPolicyMetadata", new object[] {
                        _this,
                        policyName}, this.ProfileQueryPolicyMetadataOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg is always the InvokeCompletedEventArgs that InvokeAsync builds, which is why the
        /// cast below does not check its type.
        /// </summary>
        private void OnProfileQueryPolicyMetadataOperationCompleted(object arg) {
            // With no subscriber the result is dropped, and so is any error: a failed call goes
            // unnoticed unless a handler is attached.
            if ((this.ProfileQueryPolicyMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed args. The
                // handler should check Error and Cancelled before it reads the result from
                // Results.
                this.ProfileQueryPolicyMetadataCompleted(this, new ProfileQueryPolicyMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ProfileFindAssociatedProfile(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Two arguments are sent in parameter order: the object the operation runs against,
            // then the entity whose associated profiles are requested.
            object[] results = this.Invoke("ProfileFindAssociatedProfile", new object[] {
                        _this,
                        entity});
            // Each returnval element becomes one ManagedObjectReference in the array. A reply with
            // none gives null, so callers iterating the result need a null check.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginProfileFindAssociatedProfile(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Same operation name and argument order as the blocking call, so the same binding and
            // namespaces apply.
            return this.BeginInvoke("ProfileFindAssociatedProfile", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndProfileFindAssociatedProfile(System.IAsyncResult asyncResult) {
            // Faults raised during the call are thrown here, not from
            // BeginProfileFindAssociatedProfile.
            object[] results = this.EndInvoke(asyncResult);
            // The same cast as the blocking form, with null on an empty reply.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void ProfileFindAssociatedProfileAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Delegates with a null userState.
            this.ProfileFindAssociatedProfileAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void ProfileFindAssociatedProfileAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // The cached delegate is shared by every async call to this operation on this proxy
            // instance.
            if ((this.ProfileFindAssociatedProfileOperationCompleted == null)) {
                this.ProfileFindAssociatedProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileFindAssociatedProfileOperationCompleted);
            }
            // The caller's userState travels with the call and comes back unchanged in the
            // completion args.
            this.InvokeAsync("ProfileFindAssociatedProfile", new object[] {
                        _this,
                        entity}, this.ProfileFindAssociatedProfileOperationCompleted, userState);
        }
        
        private void OnProfileFindAssociatedProfileOperationCompleted(object arg) {
            // Skips the event when nobody subscribed, silently dropping both the result and any
            // error.
            if ((this.ProfileFindAssociatedProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap invokeArgs.Results, from which the associated references are
                // read on success.
                this.ProfileFindAssociatedProfileCompleted(this, new ProfileFindAssociatedProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClusterProfileUpdate(ManagedObjectReference _this, ProfileClusterClusterProfileConfigSpec config) {
            // The operation has no return attribute and the method returns void, so the reply body
            // is discarded. Success is signalled only by the absence of an exception, and a fault
            // from the service still throws here.
            this.Invoke("ClusterProfileUpdate", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClusterProfileUpdate(ManagedObjectReference _this, ProfileClusterClusterProfileConfigSpec config, System.AsyncCallback callback, object asyncState) {
            // config is sent second, after the target reference, matching the parameter order of
            // ClusterProfileUpdate.
            return this.BeginInvoke("ClusterProfileUpdate", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClusterProfileUpdate(System.IAsyncResult asyncResult) {
            // EndInvoke is still required even though there is no value: it is where a fault from
            // the call is rethrown, and it completes the pending operation.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClusterProfileUpdateAsync(ManagedObjectReference _this, ProfileClusterClusterProfileConfigSpec config) {
            // Uses a null userState.
            this.ClusterProfileUpdateAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void ClusterProfileUpdateAsync(ManagedObjectReference _this, ProfileClusterClusterProfileConfigSpec config, object userState) {
            // The callback is cached after first use, like every other operation in this proxy.
            if ((this.ClusterProfileUpdateOperationCompleted == null)) {
                this.ClusterProfileUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClusterProfileUpdateOperationCompleted);
            }
            // No result slot is expected; only the error, cancellation and state come back through
            // the callback.
            this.InvokeAsync("ClusterProfileUpdate", new object[] {
                        _this,
                        config}, this.ClusterProfileUpdateOperationCompleted, userState);
        }
        
        private void OnClusterProfileUpdateOperationCompleted(object arg) {
            // The event fires only if a handler is attached, so a failed update with no subscriber
            // leaves no trace.
            if ((this.ClusterProfileUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs is used because a void operation has no
                // Results to expose; handlers learn the outcome from Error and Cancelled.
                this.ClusterProfileUpdateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostProfileUpdateReferenceHost(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends the profile reference and the host reference in that order. The operation is
            // void, so only a thrown exception signals failure.
            this.Invoke("HostProfileUpdateReferenceHost", new object[] {
                        _this,
                        host});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileUpdateReferenceHost(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // The order _this then host must match the blocking method's parameters for
            // serialization to line up.
            return this.BeginInvoke("HostProfileUpdateReferenceHost", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostProfileUpdateReferenceHost(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the call; there is nothing to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostProfileUpdateReferenceHostAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // Delegates with a null userState.
            this.HostProfileUpdateReferenceHostAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void HostProfileUpdateReferenceHostAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate is created once and cached in the field.
            if ((this.HostProfileUpdateReferenceHostOperationCompleted == null)) {
                this.HostProfileUpdateReferenceHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileUpdateReferenceHostOperationCompleted);
            }
            // Returns immediately, and completion is posted back through the captured
            // synchronization context.
            this.InvokeAsync("HostProfileUpdateReferenceHost", new object[] {
                        _this,
                        host}, this.HostProfileUpdateReferenceHostOperationCompleted, userState);
        }
        
        private void OnHostProfileUpdateReferenceHostOperationCompleted(object arg) {
            // With no subscriber the completion, including any error, is discarded.
            if ((this.HostProfileUpdateReferenceHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Carries only error, cancellation and state, because the operation returns
                // nothing.
                this.HostProfileUpdateReferenceHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostProfileUpdate(ManagedObjectReference _this, ProfileHostHostProfileConfigSpec config) {
            // A void call: it sends the target and the host profile config spec and discards the
            // reply body.
            this.Invoke("HostProfileUpdate", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileUpdate(ManagedObjectReference _this, ProfileHostHostProfileConfigSpec config, System.AsyncCallback callback, object asyncState) {
            // config follows _this, as in the blocking method.
            return this.BeginInvoke("HostProfileUpdate", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostProfileUpdate(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows a fault if one occurred.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostProfileUpdateAsync(ManagedObjectReference _this, ProfileHostHostProfileConfigSpec config) {
            // Delegates with a null userState.
            this.HostProfileUpdateAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void HostProfileUpdateAsync(ManagedObjectReference _this, ProfileHostHostProfileConfigSpec config, object userState) {
            // The cached callback is created on first use only.
            if ((this.HostProfileUpdateOperationCompleted == null)) {
                this.HostProfileUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileUpdateOperationCompleted);
            }
            // Same operation name as the blocking method, so the same SOAP action and namespaces
            // apply.
            this.InvokeAsync("HostProfileUpdate", new object[] {
                        _this,
                        config}, this.HostProfileUpdateOperationCompleted, userState);
        }
        
        private void OnHostProfileUpdateOperationCompleted(object arg) {
            // No handler means no notification, even on error.
            if ((this.HostProfileUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no result to surface, so the base AsyncCompletedEventArgs is enough.
                this.HostProfileUpdateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileHostExecuteResult HostProfileExecute(ManagedObjectReference _this, ManagedObjectReference host, [System.Xml.Serialization.XmlElementAttribute("deferredParam")] ProfileDeferredPolicyOptionParameter[] deferredParam) {
            // Three arguments are sent in parameter order: target, host and deferredParam.
            // XmlElement("deferredParam") writes each array item as its own repeated element with
            // no wrapper, so an empty or null array sends no deferredParam elements at all.
            object[] results = this.Invoke("HostProfileExecute", new object[] {
                        _this,
                        host,
                        deferredParam});
            // Unlike the array-returning operations, the single returnval element is cast to one
            // ProfileHostExecuteResult. An absent element gives null.
            return ((ProfileHostExecuteResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileExecute(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam, System.AsyncCallback callback, object asyncState) {
            // The three-argument array must keep the same order as the blocking call, or the
            // values land on the wrong parameters.
            return this.BeginInvoke("HostProfileExecute", new object[] {
                        _this,
                        host,
                        deferredParam}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileHostExecuteResult EndHostProfileExecute(System.IAsyncResult asyncResult) {
            // Faults surface here, and the typed result is read from slot 0 afterwards.
            object[] results = this.EndInvoke(asyncResult);
            // The cast matches the blocking form's single-object result.
            return ((ProfileHostExecuteResult)(results[0]));
        }
        
        /// <remarks/>
        public void HostProfileExecuteAsync(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam) {
            // Forwards all three arguments with a null userState.
            this.HostProfileExecuteAsync(_this, host, deferredParam, null);
        }
        
        /// <remarks/>
        public void HostProfileExecuteAsync(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam, object userState) {
            // The callback is lazily created and reused for later calls.
            if ((this.HostProfileExecuteOperationCompleted == null)) {
                this.HostProfileExecuteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileExecuteOperationCompleted);
            }
            // deferredParam is serialized the same way as in the synchronous form, since the same
            // method metadata is used.
            this.InvokeAsync("HostProfileExecute", new object[] {
                        _this,
                        host,
                        deferredParam}, this.HostProfileExecuteOperationCompleted, userState);
        }
        
        private void OnHostProfileExecuteOperationCompleted(object arg) {
            // Skipped when nobody subscribed.
            if ((this.HostProfileExecuteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // HostProfileExecuteCompletedEventArgs wraps Results, so a handler reads the
                // execute result from it after checking Error.
                this.HostProfileExecuteCompleted(this, new HostProfileExecuteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostProfileApply(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec) {
            // Sends target, host and configSpec. This form returns void, so the reply is discarded
            // and only a thrown fault reports failure.
            this.Invoke("HostProfileApply", new object[] {
                        _this,
                        host,
                        configSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileApply(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, System.AsyncCallback callback, object asyncState) {
            // The argument order must match HostProfileApply's parameters.
            return this.BeginInvoke("HostProfileApply", new object[] {
                        _this,
                        host,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostProfileApply(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any fault; no value is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostProfileApplyAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec) {
            // Delegates with a null userState.
            this.HostProfileApplyAsync(_this, host, configSpec, null);
        }
        
        /// <remarks/>
        public void HostProfileApplyAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, object userState) {
            // The callback is created once and cached in the field.
            if ((this.HostProfileApplyOperationCompleted == null)) {
                this.HostProfileApplyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileApplyOperationCompleted);
            }
            // The operation name here is HostProfileApply, not the _Task variant below; the two
            // are separate SOAP operations with separate metadata.
            this.InvokeAsync("HostProfileApply", new object[] {
                        _this,
                        host,
                        configSpec}, this.HostProfileApplyOperationCompleted, userState);
        }
        
        private void OnHostProfileApplyOperationCompleted(object arg) {
            // With no handler, both the completion and any error are dropped.
            if ((this.HostProfileApplyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so the base event args are used without Results.
                this.HostProfileApplyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostProfileApply_Task(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec) {
            // Takes the same three arguments as HostProfileApply but calls the separate
            // HostProfileApply_Task operation, which returns a value instead of void.
            object[] results = this.Invoke("HostProfileApply_Task", new object[] {
                        _this,
                        host,
                        configSpec});
            // The returnval element is cast to a single ManagedObjectReference, which gives null
            // when the reply has none.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileApply_Task(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, System.AsyncCallback callback, object asyncState) {
            // Uses the _Task operation name, so its own return metadata applies when
            // EndHostProfileApply_Task reads the result.
            return this.BeginInvoke("HostProfileApply_Task", new object[] {
                        _this,
                        host,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostProfileApply_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault before the reference is read.
            object[] results = this.EndInvoke(asyncResult);
            // The same single-reference cast as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostProfileApply_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec) {
            // Delegates with a null userState.
            this.HostProfileApply_TaskAsync(_this, host, configSpec, null);
        }
        
        /// <remarks/>
        public void HostProfileApply_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, object userState) {
            // This operation has its own cached callback field, separate from the one used by
            // HostProfileApply.
            if ((this.HostProfileApply_TaskOperationCompleted == null)) {
                this.HostProfileApply_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileApply_TaskOperationCompleted);
            }
            // The completion is routed to OnHostProfileApply_TaskOperationCompleted, which exposes
            // the returned reference.
            this.InvokeAsync("HostProfileApply_Task", new object[] {
                        _this,
                        host,
                        configSpec}, this.HostProfileApply_TaskOperationCompleted, userState);
        }
        
        private void OnHostProfileApply_TaskOperationCompleted(object arg) {
            // Nothing is raised if no handler is attached.
            if ((this.HostProfileApply_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results so the handler can read the returned reference.
                this.HostProfileApply_TaskCompleted(this, new HostProfileApply_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileProfileMetadata[] HostProfileQueryProfileMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profileName")] string[] profileName) {
            // XmlElement("profileName") sends each name as a separate repeated element. A null or
            // empty array sends none, and what the service does with that case is not decided
            // here.
            object[] results = this.Invoke("HostProfileQueryProfileMetadata", new object[] {
                        _this,
                        profileName});
            // Each returnval element becomes one ProfileProfileMetadata item, and the result is
            // null when there are none.
            return ((ProfileProfileMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileQueryProfileMetadata(ManagedObjectReference _this, string[] profileName, System.AsyncCallback callback, object asyncState) {
            // Same name and argument order as the blocking query.
            return this.BeginInvoke("HostProfileQueryProfileMetadata", new object[] {
                        _this,
                        profileName}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileProfileMetadata[] EndHostProfileQueryProfileMetadata(System.IAsyncResult asyncResult) {
            // Faults raised during the query are thrown here.
            object[] results = this.EndInvoke(asyncResult);
            // The same array cast as the blocking form.
            return ((ProfileProfileMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void HostProfileQueryProfileMetadataAsync(ManagedObjectReference _this, string[] profileName) {
            // Delegates with a null userState.
            this.HostProfileQueryProfileMetadataAsync(_this, profileName, null);
        }
        
        /// <remarks/>
        public void HostProfileQueryProfileMetadataAsync(ManagedObjectReference _this, string[] profileName, object userState) {
            // The callback is lazily created and reused.
            if ((this.HostProfileQueryProfileMetadataOperationCompleted == null)) {
                this.HostProfileQueryProfileMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileQueryProfileMetadataOperationCompleted);
            }
            // The string array goes out exactly as in the synchronous form.
            this.InvokeAsync("HostProfileQueryProfileMetadata", new object[] {
                        _this,
                        profileName}, this.HostProfileQueryProfileMetadataOperationCompleted, userState);
        }
        
        private void OnHostProfileQueryProfileMetadataOperationCompleted(object arg) {
            // With no subscriber the metadata and any error are discarded.
            if ((this.HostProfileQueryProfileMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results, which holds the metadata array on success.
                this.HostProfileQueryProfileMetadataCompleted(this, new HostProfileQueryProfileMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileApplyProfile HostProfileCreateDefaultProfile(ManagedObjectReference _this, string profileType) {
            // profileType is sent as a single string element after the target reference.
            object[] results = this.Invoke("HostProfileCreateDefaultProfile", new object[] {
                        _this,
                        profileType});
            // The single returnval is cast to one ProfileApplyProfile, or null if the reply has
            // none.
            return ((ProfileApplyProfile)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostProfileCreateDefaultProfile(ManagedObjectReference _this, string profileType, System.AsyncCallback callback, object asyncState) {
            // The argument order _this then profileType matches the blocking method.
            return this.BeginInvoke("HostProfileCreateDefaultProfile", new object[] {
                        _this,
                        profileType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileApplyProfile EndHostProfileCreateDefaultProfile(System.IAsyncResult asyncResult) {
            // Rethrows any fault, then reads slot 0.
            object[] results = this.EndInvoke(asyncResult);
            // The same cast as the blocking form.
            return ((ProfileApplyProfile)(results[0]));
        }
        
        /// <remarks/>
        public void HostProfileCreateDefaultProfileAsync(ManagedObjectReference _this, string profileType) {
            // Delegates with a null userState.
            this.HostProfileCreateDefaultProfileAsync(_this, profileType, null);
        }
        
        /// <remarks/>
        public void HostProfileCreateDefaultProfileAsync(ManagedObjectReference _this, string profileType, object userState) {
            // The callback is built on first use and cached.
            if ((this.HostProfileCreateDefaultProfileOperationCompleted == null)) {
                this.HostProfileCreateDefaultProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostProfileCreateDefaultProfileOperationCompleted);
            }
            // Uses the same operation name, so it shares the blocking method's SOAP action and
            // namespaces.
            this.InvokeAsync("HostProfileCreateDefaultProfile", new object[] {
                        _this,
                        profileType}, this.HostProfileCreateDefaultProfileOperationCompleted, userState);
        }
        
        private void OnHostProfileCreateDefaultProfileOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.HostProfileCreateDefaultProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results, which holds the created profile.
                this.HostProfileCreateDefaultProfileCompleted(this, new HostProfileCreateDefaultProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveScheduledTask(ManagedObjectReference _this) {
            // The only argument is the target reference itself. The call is void, so success means
            // only that no exception was thrown.
            this.Invoke("RemoveScheduledTask", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveScheduledTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The one-element array must still be passed as an array, because BeginInvoke maps its
            // items by position.
            return this.BeginInvoke("RemoveScheduledTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveScheduledTask(System.IAsyncResult asyncResult) {
            // Completes the removal and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveScheduledTaskAsync(ManagedObjectReference _this) {
            // Delegates with a null userState.
            this.RemoveScheduledTaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RemoveScheduledTaskAsync(ManagedObjectReference _this, object userState) {
            // The callback is created once per proxy instance.
            if ((this.RemoveScheduledTaskOperationCompleted == null)) {
                this.RemoveScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveScheduledTaskOperationCompleted);
            }
            // The one-element argument array is sent exactly as in the blocking form.
            this.InvokeAsync("RemoveScheduledTask", new object[] {
                        _this}, this.RemoveScheduledTaskOperationCompleted, userState);
        }
        
        private void OnRemoveScheduledTaskOperationCompleted(object arg) {
            // With no handler, a failed removal goes unnoticed.
            if ((this.RemoveScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so there are no Results to expose.
                this.RemoveScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureScheduledTask(ManagedObjectReference _this, ScheduledTaskSpec spec) {
            // Sends the target reference and the new spec in parameter order, and discards the
            // reply body.
            this.Invoke("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureScheduledTask(ManagedObjectReference _this, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // spec follows _this, as in ReconfigureScheduledTask.
            return this.BeginInvoke("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureScheduledTask(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows a fault if one occurred.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureScheduledTaskAsync(ManagedObjectReference _this, ScheduledTaskSpec spec) {
            // Delegates with a null userState.
            this.ReconfigureScheduledTaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigureScheduledTaskAsync(ManagedObjectReference _this, ScheduledTaskSpec spec, object userState) {
            // Lazily caches the callback delegate.
            if ((this.ReconfigureScheduledTaskOperationCompleted == null)) {
                this.ReconfigureScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureScheduledTaskOperationCompleted);
            }
            // Returns at once, and completion is posted through the captured synchronization
            // context.
            this.InvokeAsync("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec}, this.ReconfigureScheduledTaskOperationCompleted, userState);
        }
        
        private void OnReconfigureScheduledTaskOperationCompleted(object arg) {
            // No handler means no notification, including on error.
            if ((this.ReconfigureScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The base args carry the error, cancellation and user state only.
                this.ReconfigureScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RunScheduledTask(ManagedObjectReference _this) {
            // Sends only the target reference. The call is void, so the reply carries nothing the
            // proxy reads.
            this.Invoke("RunScheduledTask", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRunScheduledTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The single argument is wrapped in an array for positional mapping, as in the
            // blocking form.
            return this.BeginInvoke("RunScheduledTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRunScheduledTask(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RunScheduledTaskAsync(ManagedObjectReference _this) {
            // Delegates with a null userState.
            this.RunScheduledTaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RunScheduledTaskAsync(ManagedObjectReference _this, object userState) {
            // The callback delegate is cached after first use.
            if ((this.RunScheduledTaskOperationCompleted == null)) {
                this.RunScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunScheduledTaskOperationCompleted);
            }
            // Starts the call without blocking and routes completion to
            // OnRunScheduledTaskOperationCompleted.
            this.InvokeAsync("RunScheduledTask", new object[] {
                        _this}, this.RunScheduledTaskOperationCompleted, userState);
        }
        
        private void OnRunScheduledTaskOperationCompleted(object arg) {
            // Skipped when nobody subscribed, so the outcome, including any error, is lost.
            if ((this.RunScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the base AsyncCompletedEventArgs, because the operation returns nothing.
                this.RunScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
