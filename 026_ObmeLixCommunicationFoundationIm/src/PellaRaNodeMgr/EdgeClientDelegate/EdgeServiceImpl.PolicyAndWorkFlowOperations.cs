/*
 * Calls a group of remote SOAP operations for backup policies, source groups, workflows and
 * workflow steps, plus connect, server-type and manage-status operations, as methods on a
 * SoapHttpClientProtocol subclass. Each operation comes in several forms: a blocking method over
 * Invoke, a Begin/End pair over BeginInvoke and EndInvoke, an event-based ...Async pair over
 * InvokeAsync, and a private On...Completed handler that turns the library's
 * InvokeCompletedEventArgs into the operation's own completed event. The blocking and End forms
 * read the reply from the object array the library returns, with the return value at index 0 and
 * any out value after it. The event-based forms store a SendOrPostCallback per operation in a
 * field that is built on first use and reused by later calls. Each operation's name string,
 * argument array order, method signature and attributes must agree, because the library matches
 * them to build the request and parse the reply.
 */
namespace ObmeLix.CommunicationFoundation.Impl.PellaRaNodeMgr.EdgeClientDelegate
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Xml.Schema;
    using ObmeLix.CommunicationFoundation.Impl;
    using System.Windows;

    public partial class EdgeServiceImpl : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Document/literal wrapped: the arguments travel as children of one wrapper element in
        /// RequestNamespace, and the reply's wrapper is read in ResponseNamespace. Unqualified form
        /// means child elements such as arg0 and return carry no namespace prefix.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public backupPolicy[] getBackupPolicies([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool arg0) {
            // Invoke finds the operation by this string, which must equal this method's own name.
            // It serializes arg0 into the request and blocks the calling thread until the reply
            // arrives. A SOAP fault is thrown here as a SoapException, and a transport failure as
            // a WebException.
            object[] results = this.Invoke("getBackupPolicies", new object[] {
                        arg0});
            // The result array holds the return value first and then any out values. This
            // operation has no out parameters, so only index 0 is read.
            return ((backupPolicy[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. The library calls callback on a worker thread,
        /// not on the caller's context, once the reply or an error is in, and hands asyncState back
        /// through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BegingetBackupPolicies(bool arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBackupPolicies", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass only the IAsyncResult that BegingetBackupPolicies returned. EndInvoke waits if the
        /// call is still running, and any fault or transport error surfaces here instead of in the
        /// callback.
        /// </summary>
        public backupPolicy[] EndgetBackupPolicies(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((backupPolicy[])(results[0]));
        }
        
        /// <summary>
        /// Uses null as userState, so overlapping calls made through this overload can't be told
        /// apart by UserState in the completed event.
        /// </summary>
        public void getBackupPoliciesAsync(bool arg0) {
            this.getBackupPoliciesAsync(arg0, null);
        }
        
        /// <summary>
        /// Event-based form: the method returns at once, and the result arrives through
        /// getBackupPoliciesCompleted. A non-null userState also identifies the pending call to
        /// CancelAsync, so each overlapping call needs its own value.
        /// </summary>
        public void getBackupPoliciesAsync(bool arg0, object userState) {
            // The callback delegate is built on the first call and kept in the field, so later
            // calls reuse it instead of allocating a new one.
            if ((this.getBackupPoliciesOperationCompleted == null)) {
                this.getBackupPoliciesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBackupPoliciesOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, for example a WPF UI
            // thread. The stored callback is then posted back to that context when the call ends.
            this.InvokeAsync("getBackupPolicies", new object[] {
                        arg0}, this.getBackupPoliciesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync, with arg being the library's
        /// InvokeCompletedEventArgs for this call.
        /// </summary>
        private void OngetBackupPoliciesOperationCompleted(object arg) {
            // When nothing has subscribed, the reply is dropped, and so is any Error it carries.
            if ((this.getBackupPoliciesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results, Error, Cancelled and UserState unchanged, so a handler must
                // check Error and Cancelled before it uses the result.
                this.getBackupPoliciesCompleted(this, new getBackupPoliciesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapper pattern as getBackupPolicies, but it takes an int identifier and returns an
        /// array of policies.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public backupPolicy[] getBackupPolicyByWorkFlowId([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int arg0) {
            // The int is boxed into the argument array. Its position must match arg0's position in
            // the signature.
            object[] results = this.Invoke("getBackupPolicyByWorkFlowId", new object[] {
                        arg0});
            return ((backupPolicy[])(results[0]));
        }
        
        public System.IAsyncResult BegingetBackupPolicyByWorkFlowId(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBackupPolicyByWorkFlowId", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// As with the other End methods, errors from the remote call are thrown here.
        /// </summary>
        public backupPolicy[] EndgetBackupPolicyByWorkFlowId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((backupPolicy[])(results[0]));
        }
        
        public void getBackupPolicyByWorkFlowIdAsync(int arg0) {
            this.getBackupPolicyByWorkFlowIdAsync(arg0, null);
        }
        
        /// <summary>
        /// Follows the same lazy-callback and InvokeAsync sequence as getBackupPoliciesAsync, using
        /// this operation's own field and event.
        /// </summary>
        public void getBackupPolicyByWorkFlowIdAsync(int arg0, object userState) {
            if ((this.getBackupPolicyByWorkFlowIdOperationCompleted == null)) {
                this.getBackupPolicyByWorkFlowIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBackupPolicyByWorkFlowIdOperationCompleted);
            }
            this.InvokeAsync("getBackupPolicyByWorkFlowId", new object[] {
                        arg0}, this.getBackupPolicyByWorkFlowIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only passes the reply on when getBackupPolicyByWorkFlowIdCompleted has a handler.
        /// </summary>
        private void OngetBackupPolicyByWorkFlowIdOperationCompleted(object arg) {
            if ((this.getBackupPolicyByWorkFlowIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBackupPolicyByWorkFlowIdCompleted(this, new getBackupPolicyByWorkFlowIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the two operations above, this one returns a single backupPolicy rather than an
        /// array.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public backupPolicy getBackupPolicyByWorkFlowStepId([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int arg0) {
            object[] results = this.Invoke("getBackupPolicyByWorkFlowStepId", new object[] {
                        arg0});
            // Index 0 holds the single deserialized policy. A reply without a return element
            // leaves it null.
            return ((backupPolicy)(results[0]));
        }
        
        public System.IAsyncResult BegingetBackupPolicyByWorkFlowStepId(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBackupPolicyByWorkFlowStepId", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// The cast must match the blocking form's return type. Changing one without the other
        /// makes the End call throw an InvalidCastException.
        /// </summary>
        public backupPolicy EndgetBackupPolicyByWorkFlowStepId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((backupPolicy)(results[0]));
        }
        
        public void getBackupPolicyByWorkFlowStepIdAsync(int arg0) {
            this.getBackupPolicyByWorkFlowStepIdAsync(arg0, null);
        }
        
        /// <summary>
        /// Same lazy callback plus InvokeAsync sequence, keyed to the ...ByWorkFlowStepId field and
        /// event.
        /// </summary>
        public void getBackupPolicyByWorkFlowStepIdAsync(int arg0, object userState) {
            if ((this.getBackupPolicyByWorkFlowStepIdOperationCompleted == null)) {
                this.getBackupPolicyByWorkFlowStepIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBackupPolicyByWorkFlowStepIdOperationCompleted);
            }
            this.InvokeAsync("getBackupPolicyByWorkFlowStepId", new object[] {
                        arg0}, this.getBackupPolicyByWorkFlowStepIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Discards the reply when no handler is attached to
        /// getBackupPolicyByWorkFlowStepIdCompleted.
        /// </summary>
        private void OngetBackupPolicyByWorkFlowStepIdOperationCompleted(object arg) {
            if ((this.getBackupPolicyByWorkFlowStepIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBackupPolicyByWorkFlowStepIdCompleted(this, new getBackupPolicyByWorkFlowStepIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Also returns a single policy for an int argument, through its own operation name and
        /// wrapper element.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public backupPolicy getBackupPolicy([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int arg0) {
            object[] results = this.Invoke("getBackupPolicy", new object[] {
                        arg0});
            // Index 0 is the return element. This operation has no out values after it.
            return ((backupPolicy)(results[0]));
        }
        
        public System.IAsyncResult BegingetBackupPolicy(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getBackupPolicy", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for and unpacks a call started by BegingetBackupPolicy, and throws its error if it
        /// failed.
        /// </summary>
        public backupPolicy EndgetBackupPolicy(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((backupPolicy)(results[0]));
        }
        
        public void getBackupPolicyAsync(int arg0) {
            this.getBackupPolicyAsync(arg0, null);
        }
        
        /// <summary>
        /// Reuses one SendOrPostCallback for all calls made through this instance, built the first
        /// time this runs.
        /// </summary>
        public void getBackupPolicyAsync(int arg0, object userState) {
            if ((this.getBackupPolicyOperationCompleted == null)) {
                this.getBackupPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBackupPolicyOperationCompleted);
            }
            this.InvokeAsync("getBackupPolicy", new object[] {
                        arg0}, this.getBackupPolicyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the library's result in getBackupPolicyCompletedEventArgs, keeping Error,
        /// Cancelled and UserState.
        /// </summary>
        private void OngetBackupPolicyOperationCompleted(object arg) {
            if ((this.getBackupPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBackupPolicyCompleted(this, new getBackupPolicyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments, so the request carries only the empty wrapper element.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sourceGroup[] getSourceGroups() {
            // An empty array, not null, tells Invoke that there are no parameters. It must stay
            // length 0 to match the empty parameter list.
            object[] results = this.Invoke("getSourceGroups", new object[0]);
            return ((sourceGroup[])(results[0]));
        }
        
        /// <summary>
        /// With no arguments, only the callback and state are passed on to BeginInvoke.
        /// </summary>
        public System.IAsyncResult BegingetSourceGroups(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getSourceGroups", new object[0], callback, asyncState);
        }
        
        public sourceGroup[] EndgetSourceGroups(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((sourceGroup[])(results[0]));
        }
        
        public void getSourceGroupsAsync() {
            this.getSourceGroupsAsync(null);
        }
        
        /// <summary>
        /// Same pattern as the other Async methods, with new object[0] standing in for the absent
        /// arguments.
        /// </summary>
        public void getSourceGroupsAsync(object userState) {
            if ((this.getSourceGroupsOperationCompleted == null)) {
                this.getSourceGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSourceGroupsOperationCompleted);
            }
            this.InvokeAsync("getSourceGroups", new object[0], this.getSourceGroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber on getSourceGroupsCompleted means the result is dropped.
        /// </summary>
        private void OngetSourceGroupsOperationCompleted(object arg) {
            if ((this.getSourceGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSourceGroupsCompleted(this, new getSourceGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an array of workFlowStep for one int argument.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public workFlowStep[] getWorkFlowStepByWorkFlowId([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int arg0) {
            object[] results = this.Invoke("getWorkFlowStepByWorkFlowId", new object[] {
                        arg0});
            // The array is taken from index 0, the return slot.
            return ((workFlowStep[])(results[0]));
        }
        
        public System.IAsyncResult BegingetWorkFlowStepByWorkFlowId(int arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getWorkFlowStepByWorkFlowId", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public workFlowStep[] EndgetWorkFlowStepByWorkFlowId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((workFlowStep[])(results[0]));
        }
        
        public void getWorkFlowStepByWorkFlowIdAsync(int arg0) {
            this.getWorkFlowStepByWorkFlowIdAsync(arg0, null);
        }
        
        /// <summary>
        /// Creates the completion callback once, then starts the call and returns without waiting.
        /// </summary>
        public void getWorkFlowStepByWorkFlowIdAsync(int arg0, object userState) {
            if ((this.getWorkFlowStepByWorkFlowIdOperationCompleted == null)) {
                this.getWorkFlowStepByWorkFlowIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetWorkFlowStepByWorkFlowIdOperationCompleted);
            }
            this.InvokeAsync("getWorkFlowStepByWorkFlowId", new object[] {
                        arg0}, this.getWorkFlowStepByWorkFlowIdOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured context, so a UI handler can update controls directly.
        /// </summary>
        private void OngetWorkFlowStepByWorkFlowIdOperationCompleted(object arg) {
            if ((this.getWorkFlowStepByWorkFlowIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getWorkFlowStepByWorkFlowIdCompleted(this, new getWorkFlowStepByWorkFlowIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a single bool and returns an array of workFlow objects.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public workFlow[] getWorkFlows([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool arg0) {
            object[] results = this.Invoke("getWorkFlows", new object[] {
                        arg0});
            return ((workFlow[])(results[0]));
        }
        
        public System.IAsyncResult BegingetWorkFlows(bool arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getWorkFlows", new object[] {
                        arg0}, callback, asyncState);
        }
        
        public workFlow[] EndgetWorkFlows(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((workFlow[])(results[0]));
        }
        
        public void getWorkFlowsAsync(bool arg0) {
            this.getWorkFlowsAsync(arg0, null);
        }
        
        /// <summary>
        /// The bool is boxed into the argument array exactly as in the blocking form.
        /// </summary>
        public void getWorkFlowsAsync(bool arg0, object userState) {
            if ((this.getWorkFlowsOperationCompleted == null)) {
                this.getWorkFlowsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetWorkFlowsOperationCompleted);
            }
            this.InvokeAsync("getWorkFlows", new object[] {
                        arg0}, this.getWorkFlowsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the reply through getWorkFlowsCompletedEventArgs only when a handler is
        /// present.
        /// </summary>
        private void OngetWorkFlowsOperationCompleted(object arg) {
            if ((this.getWorkFlowsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getWorkFlowsCompleted(this, new getWorkFlowsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A one-way-looking void operation: there is no return attribute, and no result is read.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void removeWorkFlow([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] workFlow arg0) {
            // Invoke still blocks until the reply comes back, so a fault from the remote side is
            // thrown here even though nothing is returned.
            this.Invoke("removeWorkFlow", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult BeginremoveWorkFlow(workFlow arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("removeWorkFlow", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Called only to wait for the call and rethrow any error. It is the one place a Begin/End
        /// caller learns that the call failed.
        /// </summary>
        public void EndremoveWorkFlow(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void removeWorkFlowAsync(workFlow arg0) {
            this.removeWorkFlowAsync(arg0, null);
        }
        
        /// <summary>
        /// The workFlow object is serialized when the request is written, so later changes to it
        /// don't affect a request already being sent.
        /// </summary>
        public void removeWorkFlowAsync(workFlow arg0, object userState) {
            if ((this.removeWorkFlowOperationCompleted == null)) {
                this.removeWorkFlowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveWorkFlowOperationCompleted);
            }
            this.InvokeAsync("removeWorkFlow", new object[] {
                        arg0}, this.removeWorkFlowOperationCompleted, userState);
        }
        
        /// <summary>
        /// Nothing is returned by this operation, so the handler carries no Results.
        /// </summary>
        private void OnremoveWorkFlowOperationCompleted(object arg) {
            if ((this.removeWorkFlowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs because there is no result to expose.
                // Subscribers still get Error, Cancelled and UserState.
                this.removeWorkFlowCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as removeWorkFlow: one workFlow in and nothing returned.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void updateWorkFlow([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] workFlow arg0) {
            this.Invoke("updateWorkFlow", new object[] {
                        arg0});
        }
        
        public System.IAsyncResult BeginupdateWorkFlow(workFlow arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("updateWorkFlow", new object[] {
                        arg0}, callback, asyncState);
        }
        
        /// <summary>
        /// Surfaces any error from BeginupdateWorkFlow. There is no result to unpack.
        /// </summary>
        public void EndupdateWorkFlow(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void updateWorkFlowAsync(workFlow arg0) {
            this.updateWorkFlowAsync(arg0, null);
        }
        
        public void updateWorkFlowAsync(workFlow arg0, object userState) {
            if ((this.updateWorkFlowOperationCompleted == null)) {
                this.updateWorkFlowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateWorkFlowOperationCompleted);
            }
            this.InvokeAsync("updateWorkFlow", new object[] {
                        arg0}, this.updateWorkFlowOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion through AsyncCompletedEventArgs, since updateWorkFlow returns
        /// nothing.
        /// </summary>
        private void OnupdateWorkFlowOperationCompleted(object arg) {
            if ((this.updateWorkFlowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateWorkFlowCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlIgnore bools arg3Specified and arg5Specified follow the XmlSerializer naming
        /// rule: they are not sent themselves, but when one is false the matching arg3 or arg5
        /// element is left out of the request. For example, passing arg3Specified false and
        /// arg5Specified true sends arg0, arg1, arg2, arg4 and arg5 only.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ConnectPellaRa([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg0, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg1, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg2, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ABFunc_AuthMode arg3, [XmlIgnoreAttribute()] [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool arg3Specified, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] int arg4, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] protocol arg5, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlIgnoreAttribute()] bool arg5Specified) {
            // The eight entries must keep the signature's order, Specified flags included, because
            // the library maps this array to the parameters by position.
            object[] results = this.Invoke("ConnectPellaRa", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3,
                        arg3Specified,
                        arg4,
                        arg5,
                        arg5Specified});
            // Index 0 is the string return element. A reply without one yields null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes the same eight values in the same order, followed by the callback and state.
        /// </summary>
        public System.IAsyncResult BeginConnectPellaRa(string arg0, string arg1, string arg2, ABFunc_AuthMode arg3, bool arg3Specified, int arg4, protocol arg5, bool arg5Specified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConnectPellaRa", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3,
                        arg3Specified,
                        arg4,
                        arg5,
                        arg5Specified}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the string result of a call started by BeginConnectPellaRa.
        /// </summary>
        public string EndConnectPellaRa(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards all eight values unchanged, with a null userState.
        /// </summary>
        public void ConnectPellaRaAsync(string arg0, string arg1, string arg2, ABFunc_AuthMode arg3, bool arg3Specified, int arg4, protocol arg5, bool arg5Specified) {
            this.ConnectPellaRaAsync(arg0, arg1, arg2, arg3, arg3Specified, arg4, arg5, arg5Specified, null);
        }
        
        /// <summary>
        /// Same lazy callback and InvokeAsync sequence. The argument array order must match the
        /// blocking form exactly.
        /// </summary>
        public void ConnectPellaRaAsync(string arg0, string arg1, string arg2, ABFunc_AuthMode arg3, bool arg3Specified, int arg4, protocol arg5, bool arg5Specified, object userState) {
            if ((this.ConnectPellaRaOperationCompleted == null)) {
                this.ConnectPellaRaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConnectPellaRaOperationCompleted);
            }
            // Built the same way as in ConnectPellaRa, so both forms send identical requests.
            this.InvokeAsync("ConnectPellaRa", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg3,
                        arg3Specified,
                        arg4,
                        arg5,
                        arg5Specified}, this.ConnectPellaRaOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the result in ConnectPellaRaCompletedEventArgs, keeping Error, Cancelled and
        /// UserState.
        /// </summary>
        private void OnConnectPellaRaOperationCompleted(object arg) {
            if ((this.ConnectPellaRaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConnectPellaRaCompleted(this, new ConnectPellaRaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void GetServerType([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg0, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ABFunc_ServerType @return, [XmlIgnoreAttribute()] [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out bool returnSpecified) {
            // Only arg0 is sent. The out parameters have no entries in the request array.
            object[] results = this.Invoke("GetServerType", new object[] {
                        arg0});
            // Index 0 holds the returned enum value. Treat it as meaningful only when
            // returnSpecified is true.
            @return = ((ABFunc_ServerType)(results[0]));
            // Index 1 is the presence flag for index 0. For a reply with a return element, results
            // is { value, true }.
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <summary>
        /// Only the input string goes to BeginInvoke. The out values come back through
        /// EndGetServerType.
        /// </summary>
        public System.IAsyncResult BeginGetServerType(string arg0, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetServerType", new object[] {
                        arg0}, callback, asyncState);
        }

        /// <summary>
        /// Same two-slot layout as the blocking form: the enum first, then whether the reply held
        /// it.
        /// </summary>
        public void EndGetServerType(System.IAsyncResult asyncResult, out ABFunc_ServerType @return, out bool returnSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            @return = ((ABFunc_ServerType)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        public void GetServerTypeAsync(string arg0) {
            this.GetServerTypeAsync(arg0, null);
        }
        
        /// <summary>
        /// Builds the callback once, then starts the call, and the reply arrives through
        /// GetServerTypeCompleted.
        /// </summary>
        public void GetServerTypeAsync(string arg0, object userState) {
            if ((this.GetServerTypeOperationCompleted == null)) {
                this.GetServerTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerTypeOperationCompleted);
            }
            this.InvokeAsync("GetServerType", new object[] {
                        arg0}, this.GetServerTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the two-slot Results array on to GetServerTypeCompletedEventArgs.
        /// </summary>
        private void OnGetServerTypeOperationCompleted(object arg) {
            if ((this.GetServerTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerTypeCompleted(this, new GetServerTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both arg2 and arg3 have Specified flags, so either value can be left out of the request
        /// by passing false for its flag.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MarkPellaraManageStatus([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg0, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg1, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool arg2, [XmlIgnoreAttribute()] [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] bool arg2Specified, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ABFunc_ManageStatus arg3, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlIgnoreAttribute()] bool arg3Specified) {
            // Six entries in signature order. The flags sit right after the value they control,
            // matching the parameter list.
            object[] results = this.Invoke("MarkPellaraManageStatus", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg2Specified,
                        arg3,
                        arg3Specified});
            // Index 0 is the string return element.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes the same six values in the same order, then the callback and state.
        /// </summary>
        public System.IAsyncResult BeginMarkPellaraManageStatus(string arg0, string arg1, bool arg2, bool arg2Specified, ABFunc_ManageStatus arg3, bool arg3Specified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkPellaraManageStatus", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg2Specified,
                        arg3,
                        arg3Specified}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the string result and rethrows any error from the call.
        /// </summary>
        public string EndMarkPellaraManageStatus(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void MarkPellaraManageStatusAsync(string arg0, string arg1, bool arg2, bool arg2Specified, ABFunc_ManageStatus arg3, bool arg3Specified) {
            this.MarkPellaraManageStatusAsync(arg0, arg1, arg2, arg2Specified, arg3, arg3Specified, null);
        }
        
        /// <summary>
        /// Same lazy callback and InvokeAsync sequence. Its argument array mirrors the blocking
        /// form.
        /// </summary>
        public void MarkPellaraManageStatusAsync(string arg0, string arg1, bool arg2, bool arg2Specified, ABFunc_ManageStatus arg3, bool arg3Specified, object userState) {
            if ((this.MarkPellaraManageStatusOperationCompleted == null)) {
                this.MarkPellaraManageStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkPellaraManageStatusOperationCompleted);
            }
            this.InvokeAsync("MarkPellaraManageStatus", new object[] {
                        arg0,
                        arg1,
                        arg2,
                        arg2Specified,
                        arg3,
                        arg3Specified}, this.MarkPellaraManageStatusOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the reply in MarkPellaraManageStatusCompletedEventArgs only when a handler is
        /// attached.
        /// </summary>
        private void OnMarkPellaraManageStatusOperationCompleted(object arg) {
            if ((this.MarkPellaraManageStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MarkPellaraManageStatusCompleted(this, new MarkPellaraManageStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends two strings and returns the status through out parameters, with returnSpecified
        /// marking whether the reply held a value.
        /// </summary>
        [SoapDocumentMethodAttribute("", RequestNamespace="http://webservice.edge.pellara.ca.com/", ResponseNamespace="http://webservice.edge.pellara.ca.com/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void GetPellaraManageStatus([XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg0, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string arg1, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out ABFunc_ManageStatus @return, [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlIgnoreAttribute()] out bool returnSpecified) {
            // Only the two input strings go into the request.
            object[] results = this.Invoke("GetPellaraManageStatus", new object[] {
                        arg0,
                        arg1});
            // Index 0 is the status value. Treat it as meaningful only when returnSpecified is
            // true.
            @return = ((ABFunc_ManageStatus)(results[0]));
            // Index 1 is the presence flag read from the reply.
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <summary>
        /// Starts the call with the two input strings. The out values are collected by
        /// EndGetPellaraManageStatus.
        /// </summary>
        public System.IAsyncResult BeginGetPellaraManageStatus(string arg0, string arg1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPellaraManageStatus", new object[] {
                        arg0,
                        arg1}, callback, asyncState);
        }
        
        /// <summary>
        /// This must receive the IAsyncResult from BeginGetPellaraManageStatus. Errors from the
        /// call are thrown here.
        /// </summary>
        public void EndGetPellaraManageStatus(System.IAsyncResult asyncResult, out ABFunc_ManageStatus @return, out bool returnSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            // The same slot layout as the blocking form: index 0 is the status, index 1 the flag.
            @return = ((ABFunc_ManageStatus)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <summary>
        /// Uses null as userState, like the other single-call overloads.
        /// </summary>
        public void GetPellaraManageStatusAsync(string arg0, string arg1) {
            this.GetPellaraManageStatusAsync(arg0, arg1, null);
        }
        
        /// <summary>
        /// The callback is created lazily and reused, as in the other Async methods. The completion
        /// target OnGetPellaraManageStatusOperationCompleted must exist in this class for this
        /// line to compile.
        /// </summary>
        public void GetPellaraManageStatusAsync(string arg0, string arg1, object userState) {
            if ((this.GetPellaraManageStatusOperationCompleted == null)) {
                this.GetPellaraManageStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPellaraManageStatusOperationCompleted);
            }
            // Returns right away. The reply later reaches the callback stored in
            // GetPellaraManageStatusOperationCompleted on the captured context.
            this.InvokeAsync("GetPellaraManageStatus", new object[] {
                        arg0,
                        arg1}, this.GetPellaraManageStatusOperationCompleted, userState);
        }
    }
}
