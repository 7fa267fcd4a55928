/*
 * Exposes the compliance and profile operations of the vim25 SOAP service as methods on the
 * VimService client proxy, each a thin wrapper over the SoapHttpClientProtocol base class. An
 * operation comes in up to three call styles that share one wire format: a blocking method that
 * calls Invoke and casts the first reply slot, a Begin/End pair over BeginInvoke and EndInvoke,
 * and an event-based pair of Async overloads that go through InvokeAsync. The event path keeps
 * per-operation state on the instance: a SendOrPostCallback field created on first use and a
 * completion event that subscribers attach to. The operation name string handed to the base class
 * must match the name of a SOAP-attributed method on this class, because the protocol looks up the
 * serialization metadata for a call by that name.
 */
namespace Vim25Api {
    using Vim25Api;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// The attribute pair fixes the wire shape: a literal, wrapped body in the urn:vim25
        /// namespace, with the attribute's first argument sent as the SOAPAction. Each array
        /// parameter with an element name is written as repeated profile or entity elements with no
        /// wrapper, and _this uses its parameter name as its element name. Reply elements named
        /// returnval are read back into the result array.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProfileComplianceResult[] ComplianceManagerCheckCompliance(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Invoke maps this array to the method's parameters by position, so the order must
            // stay _this, profile, entity. It blocks until the reply arrives, and a SOAP fault is
            // thrown from here as a SoapException, so the cast below never runs in that case.
            object[] results = this.Invoke("ComplianceManagerCheckCompliance", new object[] {
                        _this,
                        profile,
                        entity});
            // Slot 0 holds the deserialized returnval content. The cast targets the exact declared
            // type, so it passes for a ProfileComplianceResult array or a null reference.
            return ((ProfileComplianceResult[])(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking the caller. The callback runs once the reply or
        /// an error is in, and asyncState comes back on the returned IAsyncResult so the caller can
        /// tell calls apart.
        /// </summary>
        public System.IAsyncResult BeginComplianceManagerCheckCompliance(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ComplianceManagerCheckCompliance", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult returned by BeginComplianceManagerCheckCompliance. EndInvoke
        /// waits if the call is still running and rethrows any fault or transport error, then slot
        /// 0 is cast the same way as on the blocking path.
        /// </summary>
        public ProfileComplianceResult[] EndComplianceManagerCheckCompliance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileComplianceResult[])(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so the UserState seen by completion handlers is null and
        /// cannot tell overlapping calls of this operation apart.
        /// </summary>
        public void ComplianceManagerCheckComplianceAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            this.ComplianceManagerCheckComplianceAsync(_this, profile, entity, null);
        }
        
        /// <summary>
        /// Event-based form. InvokeAsync records the caller's synchronization context, so the
        /// completion event is raised on that context, such as a UI thread, rather than on a
        /// network thread.
        /// </summary>
        public void ComplianceManagerCheckComplianceAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            // The delegate is built only on the first call and kept in the field, so later calls
            // reuse one callback bound to this instance.
            if ((this.ComplianceManagerCheckComplianceOperationCompleted == null)) {
                this.ComplianceManagerCheckComplianceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComplianceManagerCheckComplianceOperationCompleted);
            }
            // userState travels with the request and returns unchanged in the completion
            // arguments. The base class's CancelAsync takes the same object to cancel this
            // particular call.
            this.InvokeAsync("ComplianceManagerCheckCompliance", new object[] {
                        _this,
                        profile,
                        entity}, this.ComplianceManagerCheckComplianceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the base class when the request ends, whether by success, fault or
        /// cancellation. arg is the InvokeCompletedEventArgs that InvokeAsync builds.
        /// </summary>
        private void OnComplianceManagerCheckComplianceOperationCompleted(object arg) {
            // With no subscriber attached, the outcome is dropped, including any error, and
            // nothing is thrown.
            if ((this.ComplianceManagerCheckComplianceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on together with Error, Cancelled and
                // UserState. The typed arguments class decides how the reply is exposed to
                // handlers.
                this.ComplianceManagerCheckComplianceCompleted(this, new ComplianceManagerCheckComplianceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The _Task variant takes the same arguments and uses the same wire format, but its reply
        /// is a single ManagedObjectReference rather than the ProfileComplianceResult array
        /// returned by ComplianceManagerCheckCompliance.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference ComplianceManagerCheckCompliance_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Only the operation name separates this request from the non-suffixed one. Changing
            // the string without renaming the method breaks the base class's metadata lookup.
            object[] results = this.Invoke("ComplianceManagerCheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity});
            // A single reference sits in slot 0. A reply without returnval gives null here rather
            // than an exception.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same asynchronous contract as BeginComplianceManagerCheckCompliance, with the _Task
        /// operation name.
        /// </summary>
        public System.IAsyncResult BeginComplianceManagerCheckCompliance_Task(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ComplianceManagerCheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the call. It must receive the IAsyncResult from
        /// BeginComplianceManagerCheckCompliance_Task, not one from another operation.
        /// </summary>
        public ManagedObjectReference EndComplianceManagerCheckCompliance_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so handlers cannot tell concurrent calls apart by state.
        /// </summary>
        public void ComplianceManagerCheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            this.ComplianceManagerCheckCompliance_TaskAsync(_this, profile, entity, null);
        }
        
        /// <summary>
        /// Uses its own callback field and completion event, kept separate from the non-_Task
        /// operation, so handlers for one are never raised for the other.
        /// </summary>
        public void ComplianceManagerCheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            if ((this.ComplianceManagerCheckCompliance_TaskOperationCompleted == null)) {
                this.ComplianceManagerCheckCompliance_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComplianceManagerCheckCompliance_TaskOperationCompleted);
            }
            this.InvokeAsync("ComplianceManagerCheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity}, this.ComplianceManagerCheckCompliance_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the reply in the _Task-specific arguments type, whose result is the single
        /// reference rather than an array.
        /// </summary>
        private void OnComplianceManagerCheckCompliance_TaskOperationCompleted(object arg) {
            if ((this.ComplianceManagerCheckCompliance_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ComplianceManagerCheckCompliance_TaskCompleted(this, new ComplianceManagerCheckCompliance_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same parameters and return type as ComplianceManagerCheckCompliance. Only the
        /// operation name string decides which server operation runs, so the two must not be
        /// swapped.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProfileComplianceResult[] ComplianceManagerQueryComplianceStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Positional argument order _this, profile, entity must match the parameter list above
            // for serialization.
            object[] results = this.Invoke("ComplianceManagerQueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity});
            // Cast as on the other compliance paths. A fault would already have been thrown by
            // Invoke.
            return ((ProfileComplianceResult[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the status query, with callback and asyncState passed straight to
        /// BeginInvoke.
        /// </summary>
        public System.IAsyncResult BeginComplianceManagerQueryComplianceStatus(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ComplianceManagerQueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the status query, rethrowing any error from the call before reading slot 0.
        /// </summary>
        public ProfileComplianceResult[] EndComplianceManagerQueryComplianceStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileComplianceResult[])(results[0]));
        }
        
        /// <summary>
        /// Shorthand that calls the four-argument overload with a null userState.
        /// </summary>
        public void ComplianceManagerQueryComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            this.ComplianceManagerQueryComplianceStatusAsync(_this, profile, entity, null);
        }
        
        /// <summary>
        /// Event-based status query. The completion event is raised on the synchronization context
        /// captured when this is called.
        /// </summary>
        public void ComplianceManagerQueryComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            if ((this.ComplianceManagerQueryComplianceStatusOperationCompleted == null)) {
                this.ComplianceManagerQueryComplianceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComplianceManagerQueryComplianceStatusOperationCompleted);
            }
            this.InvokeAsync("ComplianceManagerQueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, this.ComplianceManagerQueryComplianceStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the query's result array and completion flags to
        /// ComplianceManagerQueryComplianceStatusCompleted, or does nothing when no handler is
        /// attached.
        /// </summary>
        private void OnComplianceManagerQueryComplianceStatusOperationCompleted(object arg) {
            if ((this.ComplianceManagerQueryComplianceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ComplianceManagerQueryComplianceStatusCompleted(this, new ComplianceManagerQueryComplianceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The method has no return attribute because it is void; the response body carries no
        /// value to read back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ComplianceManagerClearComplianceStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The results array from Invoke is ignored since the operation has no output. A fault
            // still throws a SoapException to the caller.
            this.Invoke("ComplianceManagerClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity});
        }
        
        /// <summary>
        /// Starts the clear operation asynchronously. The IAsyncResult must later go to
        /// EndComplianceManagerClearComplianceStatus.
        /// </summary>
        public System.IAsyncResult BeginComplianceManagerClearComplianceStatus(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ComplianceManagerClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// There is no value to return, but this call is still needed, because it is the only place
        /// where a fault from the asynchronous clear is rethrown.
        /// </summary>
        public void EndComplianceManagerClearComplianceStatus(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ComplianceManagerClearComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            this.ComplianceManagerClearComplianceStatusAsync(_this, profile, entity, null);
        }
        
        /// <summary>
        /// Event-based clear, using the same lazily built callback scheme as the other operations.
        /// </summary>
        public void ComplianceManagerClearComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            if ((this.ComplianceManagerClearComplianceStatusOperationCompleted == null)) {
                this.ComplianceManagerClearComplianceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComplianceManagerClearComplianceStatusOperationCompleted);
            }
            this.InvokeAsync("ComplianceManagerClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, this.ComplianceManagerClearComplianceStatusOperationCompleted, userState);
        }
        
        private void OnComplianceManagerClearComplianceStatusOperationCompleted(object arg) {
            if ((this.ComplianceManagerClearComplianceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because there is no result, so
                // subscribers receive only Error, Cancelled and UserState.
                this.ComplianceManagerClearComplianceStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the names as repeated expressionName elements. The reply is read from returnval
        /// elements into a ProfileExpressionMetadata array.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProfileExpressionMetadata[] ComplianceManagerQueryExpressionMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("expressionName")] string[] expressionName) {
            // Only two arguments are sent here, so the array holds exactly _this and
            // expressionName in that order.
            object[] results = this.Invoke("ComplianceManagerQueryExpressionMetadata", new object[] {
                        _this,
                        expressionName});
            // Cast of slot 0 to the metadata array type. A null reply element yields null rather
            // than an error.
            return ((ProfileExpressionMetadata[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the metadata query. callback and asyncState pass through to
        /// BeginInvoke unchanged.
        /// </summary>
        public System.IAsyncResult BeginComplianceManagerQueryExpressionMetadata(ManagedObjectReference _this, string[] expressionName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ComplianceManagerQueryExpressionMetadata", new object[] {
                        _this,
                        expressionName}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for or collects the metadata reply, rethrowing any call failure first.
        /// </summary>
        public ProfileExpressionMetadata[] EndComplianceManagerQueryExpressionMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileExpressionMetadata[])(results[0]));
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ComplianceManagerQueryExpressionMetadataAsync(ManagedObjectReference _this, string[] expressionName) {
            this.ComplianceManagerQueryExpressionMetadataAsync(_this, expressionName, null);
        }
        
        /// <summary>
        /// Event-based metadata query. The completion fires on the synchronization context in
        /// effect at this call.
        /// </summary>
        public void ComplianceManagerQueryExpressionMetadataAsync(ManagedObjectReference _this, string[] expressionName, object userState) {
            if ((this.ComplianceManagerQueryExpressionMetadataOperationCompleted == null)) {
                this.ComplianceManagerQueryExpressionMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComplianceManagerQueryExpressionMetadataOperationCompleted);
            }
            this.InvokeAsync("ComplianceManagerQueryExpressionMetadata", new object[] {
                        _this,
                        expressionName}, this.ComplianceManagerQueryExpressionMetadataOperationCompleted, userState);
        }
        
        private void OnComplianceManagerQueryExpressionMetadataOperationCompleted(object arg) {
            if ((this.ComplianceManagerQueryExpressionMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive the full Results array so handlers can reach the
                // metadata.
                this.ComplianceManagerQueryExpressionMetadataCompleted(this, new ComplianceManagerQueryExpressionMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Only _this is sent, so the object the operation acts on is identified entirely by that
        /// reference. The method is void, so nothing is read from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ProfileDestroy(ManagedObjectReference _this) {
            // Any SOAP fault from the destroy request surfaces here as an exception. Success
            // returns nothing.
            this.Invoke("ProfileDestroy", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Non-blocking destroy. Call EndProfileDestroy with the result to see whether it failed.
        /// </summary>
        public System.IAsyncResult BeginProfileDestroy(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProfileDestroy", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Surfaces errors from the asynchronous destroy. Skipping it means a failure goes
        /// unobserved.
        /// </summary>
        public void EndProfileDestroy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ProfileDestroyAsync(ManagedObjectReference _this) {
            this.ProfileDestroyAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based destroy. The one-element argument array must match the blocking method's
        /// single parameter.
        /// </summary>
        public void ProfileDestroyAsync(ManagedObjectReference _this, object userState) {
            if ((this.ProfileDestroyOperationCompleted == null)) {
                this.ProfileDestroyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileDestroyOperationCompleted);
            }
            this.InvokeAsync("ProfileDestroy", new object[] {
                        _this}, this.ProfileDestroyOperationCompleted, userState);
        }
        
        private void OnProfileDestroyOperationCompleted(object arg) {
            if ((this.ProfileDestroyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no result to carry, so only the completion status and userState are
                // forwarded.
                this.ProfileDestroyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends _this with the entity references as repeated entity elements, and expects no
        /// return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ProfileAssociate(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Argument order _this then entity must follow the parameter list for serialization.
            this.Invoke("ProfileAssociate", new object[] {
                        _this,
                        entity});
        }
        
        /// <summary>
        /// Asynchronous associate. Pair it with EndProfileAssociate to observe faults.
        /// </summary>
        public System.IAsyncResult BeginProfileAssociate(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProfileAssociate", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the asynchronous associate call.
        /// </summary>
        public void EndProfileAssociate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ProfileAssociateAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.ProfileAssociateAsync(_this, entity, null);
        }
        
        /// <summary>
        /// Event-based associate, with its own callback field and completion event.
        /// </summary>
        public void ProfileAssociateAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.ProfileAssociateOperationCompleted == null)) {
                this.ProfileAssociateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileAssociateOperationCompleted);
            }
            this.InvokeAsync("ProfileAssociate", new object[] {
                        _this,
                        entity}, this.ProfileAssociateOperationCompleted, userState);
        }
        
        private void OnProfileAssociateOperationCompleted(object arg) {
            if ((this.ProfileAssociateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards status only, since the associate operation returns nothing.
                this.ProfileAssociateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as ProfileAssociate, with a different operation name. The name string is the
        /// only thing selecting the server operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ProfileDissociate(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Sends _this then entity. A fault is thrown to the caller and there is no reply
            // value.
            this.Invoke("ProfileDissociate", new object[] {
                        _this,
                        entity});
        }
        
        /// <summary>
        /// Asynchronous dissociate. Faults appear only when EndProfileDissociate is called.
        /// </summary>
        public System.IAsyncResult BeginProfileDissociate(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProfileDissociate", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the asynchronous dissociate and rethrows any failure.
        /// </summary>
        public void EndProfileDissociate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ProfileDissociateAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.ProfileDissociateAsync(_this, entity, null);
        }
        
        /// <summary>
        /// Event-based dissociate, built the same way as the associate path.
        /// </summary>
        public void ProfileDissociateAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.ProfileDissociateOperationCompleted == null)) {
                this.ProfileDissociateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileDissociateOperationCompleted);
            }
            this.InvokeAsync("ProfileDissociate", new object[] {
                        _this,
                        entity}, this.ProfileDissociateOperationCompleted, userState);
        }
        
        private void OnProfileDissociateOperationCompleted(object arg) {
            if ((this.ProfileDissociateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards completion status only; dissociate has no result.
                this.ProfileDissociateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike ComplianceManagerCheckCompliance, no profile array is sent, only _this and the
        /// entity list. The result array has the same type.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ProfileComplianceResult[] ProfileCheckCompliance(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Two-element argument array in parameter order _this, entity.
            object[] results = this.Invoke("ProfileCheckCompliance", new object[] {
                        _this,
                        entity});
            // The same cast as on the manager-level compliance call.
            return ((ProfileComplianceResult[])(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of the profile-level compliance check.
        /// </summary>
        public System.IAsyncResult BeginProfileCheckCompliance(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProfileCheckCompliance", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Collects the compliance results, rethrowing any error from the call first.
        /// </summary>
        public ProfileComplianceResult[] EndProfileCheckCompliance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileComplianceResult[])(results[0]));
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ProfileCheckComplianceAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.ProfileCheckComplianceAsync(_this, entity, null);
        }
        
        /// <summary>
        /// Event-based check. The completion event is raised on the captured synchronization
        /// context.
        /// </summary>
        public void ProfileCheckComplianceAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.ProfileCheckComplianceOperationCompleted == null)) {
                this.ProfileCheckComplianceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileCheckComplianceOperationCompleted);
            }
            this.InvokeAsync("ProfileCheckCompliance", new object[] {
                        _this,
                        entity}, this.ProfileCheckComplianceOperationCompleted, userState);
        }
        
        private void OnProfileCheckComplianceOperationCompleted(object arg) {
            if ((this.ProfileCheckComplianceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the Results array to the typed arguments for
                // ProfileCheckComplianceCompleted handlers.
                this.ProfileCheckComplianceCompleted(this, new ProfileCheckComplianceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The _Task form of ProfileCheckCompliance takes the same inputs and returns a single
        /// ManagedObjectReference instead of the result array.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference ProfileCheckCompliance_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The suffixed operation name must match this method's own name for the metadata
            // lookup to succeed.
            object[] results = this.Invoke("ProfileCheckCompliance_Task", new object[] {
                        _this,
                        entity});
            // Reads the single reference from slot 0. An absent returnval gives null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the _Task profile check.
        /// </summary>
        public System.IAsyncResult BeginProfileCheckCompliance_Task(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProfileCheckCompliance_Task", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error, then returns the reference from slot 0.
        /// </summary>
        public ManagedObjectReference EndProfileCheckCompliance_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ProfileCheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.ProfileCheckCompliance_TaskAsync(_this, entity, null);
        }
        
        /// <summary>
        /// Event-based _Task check, with its own callback field separate from
        /// ProfileCheckCompliance.
        /// </summary>
        public void ProfileCheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.ProfileCheckCompliance_TaskOperationCompleted == null)) {
                this.ProfileCheckCompliance_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileCheckCompliance_TaskOperationCompleted);
            }
            this.InvokeAsync("ProfileCheckCompliance_Task", new object[] {
                        _this,
                        entity}, this.ProfileCheckCompliance_TaskOperationCompleted, userState);
        }
        
        private void OnProfileCheckCompliance_TaskOperationCompleted(object arg) {
            if ((this.ProfileCheckCompliance_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the single-reference reply through the _Task-specific arguments type.
                this.ProfileCheckCompliance_TaskCompleted(this, new ProfileCheckCompliance_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Only _this is sent. The returnval content is read back as one string.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ProfileExportProfile(ManagedObjectReference _this) {
            // One-element argument array matching the single parameter.
            object[] results = this.Invoke("ProfileExportProfile", new object[] {
                        _this});
            // The reply is cast to string. A missing or empty returnval is passed back as null or
            // as an empty string, not as an error.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous export. Retrieve the string with EndProfileExportProfile.
        /// </summary>
        public System.IAsyncResult BeginProfileExportProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ProfileExportProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any export failure, then returns the string from slot 0.
        /// </summary>
        public string EndProfileExportProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void ProfileExportProfileAsync(ManagedObjectReference _this) {
            this.ProfileExportProfileAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based export. The string arrives through ProfileExportProfileCompleted.
        /// </summary>
        public void ProfileExportProfileAsync(ManagedObjectReference _this, object userState) {
            if ((this.ProfileExportProfileOperationCompleted == null)) {
                this.ProfileExportProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnProfileExportProfileOperationCompleted);
            }
            this.InvokeAsync("ProfileExportProfile", new object[] {
                        _this}, this.ProfileExportProfileOperationCompleted, userState);
        }
        
        private void OnProfileExportProfileOperationCompleted(object arg) {
            if ((this.ProfileExportProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the Results array holding the exported string to the typed arguments.
                this.ProfileExportProfileCompleted(this, new ProfileExportProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// createSpec is serialized as one element named after the parameter. The returned
        /// reference comes from the returnval element.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CreateProfile(ManagedObjectReference _this, ProfileProfileCreateSpec createSpec) {
            // Argument order _this, createSpec must match the parameter list.
            object[] results = this.Invoke("CreateProfile", new object[] {
                        _this,
                        createSpec});
            // A single reference is cast from slot 0. A fault would already have been thrown by
            // Invoke.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous create. EndCreateProfile returns the reference or rethrows the failure.
        /// </summary>
        public System.IAsyncResult BeginCreateProfile(ManagedObjectReference _this, ProfileProfileCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateProfile", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, rethrows any error, and returns the reference from slot 0.
        /// </summary>
        public ManagedObjectReference EndCreateProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Calls the userState overload with null.
        /// </summary>
        public void CreateProfileAsync(ManagedObjectReference _this, ProfileProfileCreateSpec createSpec) {
            this.CreateProfileAsync(_this, createSpec, null);
        }
        
        /// <summary>
        /// Event-based create. The reference is delivered through CreateProfileCompleted on the
        /// captured context.
        /// </summary>
        public void CreateProfileAsync(ManagedObjectReference _this, ProfileProfileCreateSpec createSpec, object userState) {
            if ((this.CreateProfileOperationCompleted == null)) {
                this.CreateProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateProfileOperationCompleted);
            }
            this.InvokeAsync("CreateProfile", new object[] {
                        _this,
                        createSpec}, this.CreateProfileOperationCompleted, userState);
        }
        
        private void OnCreateProfileOperationCompleted(object arg) {
            if ((this.CreateProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the Results array holding the new reference to the typed arguments.
                this.CreateProfileCompleted(this, new CreateProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Only the event-based form of UpdateOptions appears here. It calls the userState overload
        /// with null.
        /// </summary>
        public void UpdateOptionsAsync(ManagedObjectReference _this, OptionValue[] changedValue) {
            this.UpdateOptionsAsync(_this, changedValue, null);
        }
        
        /// <summary>
        /// InvokeAsync resolves the operation name against the SOAP-attributed methods of this
        /// class. changedValue is sent after _this in that positional order.
        /// </summary>
        public void UpdateOptionsAsync(ManagedObjectReference _this, OptionValue[] changedValue, object userState) {
            if ((this.UpdateOptionsOperationCompleted == null)) {
                this.UpdateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOptionsOperationCompleted);
            }
            // Uses the operation name UpdateOptions with the same lazily created callback pattern
            // as the other operations.
            this.InvokeAsync("UpdateOptions", new object[] {
                        _this,
                        changedValue}, this.UpdateOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the update completes, and raises UpdateOptionsCompleted only if a handler is
        /// attached.
        /// </summary>
        private void OnUpdateOptionsOperationCompleted(object arg) {
            if ((this.UpdateOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards status only, since no reply value is read for this operation.
                this.UpdateOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
