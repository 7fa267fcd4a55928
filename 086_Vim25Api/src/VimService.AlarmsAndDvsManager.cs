/*
 * Wraps a group of remote SOAP operations on alarms, a port group and a distributed switch manager
 * as methods on a partial web-service client proxy. Each operation comes in four forms: a blocking
 * call, a Begin/End pair, and an event-based Async call whose private callback raises a Completed
 * event. Every form passes the same operation-name string to the inherited protocol methods, which
 * find the SOAP metadata on the synchronous method of that name. The first parameter, _this, is
 * always sent first and names the server-side object that receives the call. Value-returning
 * operations take their result from element 0 of the returned object array and cast it to the
 * declared type.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Event-based start of the RemoveAlarm call: InvokeAsync returns at once, and when the
        /// reply arrives the stored callback runs and raises RemoveAlarmCompleted with the given
        /// userState, so a handler can tell apart calls that share one event.
        /// </summary>
        public void RemoveAlarmAsync(ManagedObjectReference _this, object userState) {
            // The callback delegate is created on the first Async call only and kept in the field,
            // so later calls reuse one delegate instead of allocating a new one each time.
            if ((this.RemoveAlarmOperationCompleted == null)) {
                this.RemoveAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAlarmOperationCompleted);
            }
            // The name string must equal the synchronous method name, because the protocol looks
            // up that method's SOAP attributes to build the request; the array holds the arguments
            // in the same order as that method's parameters.
            this.InvokeAsync("RemoveAlarm", new object[] {
                        _this}, this.RemoveAlarmOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that InvokeAsync runs once the call has ended, with success, an error
        /// or cancellation all reported through the same argument.
        /// </summary>
        private void OnRemoveAlarmOperationCompleted(object arg) {
            // With no subscriber the result is dropped, and any error the call produced is never
            // seen by the caller.
            if ((this.RemoveAlarmCompleted != null)) {
                // The framework always hands this callback an InvokeCompletedEventArgs, so the
                // cast is what gives access to Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RemoveAlarm returns nothing, so plain AsyncCompletedEventArgs carries only the
                // error, the cancel flag and the caller's userState, not any results array.
                this.RemoveAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SOAPAction is urn:vim25/4.0 and both the request and reply live in the urn:vim25
        /// namespace; Wrapped style puts the parameters inside one element named after the
        /// operation, and Literal use serializes them by their XML schema without SOAP encoding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureAlarm(ManagedObjectReference _this, AlarmSpec spec) {
            // Blocks until the server replies; a SOAP fault comes back as an exception from
            // Invoke, and the returned array is ignored because the operation has no return value.
            this.Invoke("ReconfigureAlarm", new object[] {
                        _this,
                        spec});
        }
        
        /// <summary>
        /// Starts the call in the Begin/End pattern; callback runs on completion, and the returned
        /// IAsyncResult must later be passed to EndReconfigureAlarm to finish the call.
        /// </summary>
        public System.IAsyncResult BeginReconfigureAlarm(ManagedObjectReference _this, AlarmSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureAlarm", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call has not finished and rethrows any error the call produced,
        /// so a failure of a Begin call only surfaces here.
        /// </summary>
        public void EndReconfigureAlarm(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so a handler cannot tell this call
        /// apart from others started the same way.
        /// </summary>
        public void ReconfigureAlarmAsync(ManagedObjectReference _this, AlarmSpec spec) {
            this.ReconfigureAlarmAsync(_this, spec, null);
        }
        
        /// <summary>
        /// Same lazy-callback and InvokeAsync steps as RemoveAlarmAsync, but the argument array
        /// carries both the target reference and the alarm spec in parameter order.
        /// </summary>
        public void ReconfigureAlarmAsync(ManagedObjectReference _this, AlarmSpec spec, object userState) {
            if ((this.ReconfigureAlarmOperationCompleted == null)) {
                this.ReconfigureAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureAlarmOperationCompleted);
            }
            this.InvokeAsync("ReconfigureAlarm", new object[] {
                        _this,
                        spec}, this.ReconfigureAlarmOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ReconfigureAlarmCompleted with non-generic args because this operation has no
        /// return value to pass on.
        /// </summary>
        private void OnReconfigureAlarmOperationCompleted(object arg) {
            if ((this.ReconfigureAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute maps the reply element named returnval onto this method's return
        /// value; without it the serializer would look for a different element name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateAlarm(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec) {
            // Arguments go out in the order _this, entity, spec, which must match the parameter
            // order of this method since the protocol binds the array to its parameters by
            // position.
            object[] results = this.Invoke("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec});
            // The wrapped reply has one output, so the new alarm's reference sits at index 0; for
            // example a reply holding one returnval element yields a one-item array and that item
            // is returned.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The array passed here must have the same order as the synchronous CreateAlarm, because
        /// the Begin form reuses that method's metadata by name.
        /// </summary>
        public System.IAsyncResult BeginCreateAlarm(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke gives back the same results array the blocking call would, so element 0 is
        /// cast to the reference type here too; errors are rethrown before the cast.
        /// </summary>
        public ManagedObjectReference EndCreateAlarm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Delegates to the userState overload with null, keeping a single code path for starting
        /// the event-based call.
        /// </summary>
        public void CreateAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec) {
            this.CreateAlarmAsync(_this, entity, spec, null);
        }
        
        /// <summary>
        /// Starts CreateAlarm without blocking; the result is delivered later through
        /// CreateAlarmCompleted rather than returned.
        /// </summary>
        public void CreateAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, AlarmSpec spec, object userState) {
            if ((this.CreateAlarmOperationCompleted == null)) {
                this.CreateAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateAlarmOperationCompleted);
            }
            this.InvokeAsync("CreateAlarm", new object[] {
                        _this,
                        entity,
                        spec}, this.CreateAlarmOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the void operations, this callback keeps the results array so the event args can
        /// hand the new reference to the handler.
        /// </summary>
        private void OnCreateAlarmOperationCompleted(object arg) {
            if ((this.CreateAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged to the
                // typed event args, which read the reference from the results array.
                this.CreateAlarmCompleted(this, new CreateAlarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as the other operations; the reply's returnval elements deserialize into an
        /// array of references.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] GetAlarm(ManagedObjectReference _this, ManagedObjectReference entity) {
            object[] results = this.Invoke("GetAlarm", new object[] {
                        _this,
                        entity});
            // The cast expects the deserializer to have produced an array of
            // ManagedObjectReference at index 0; every returnval element in the reply becomes one
            // item.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAlarm(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAlarm", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginGetAlarm call; the cast matches the synchronous form so both return the
        /// same shape.
        /// </summary>
        public ManagedObjectReference[] EndGetAlarm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void GetAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            this.GetAlarmAsync(_this, entity, null);
        }
        
        public void GetAlarmAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            if ((this.GetAlarmOperationCompleted == null)) {
                this.GetAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmOperationCompleted);
            }
            this.InvokeAsync("GetAlarm", new object[] {
                        _this,
                        entity}, this.GetAlarmOperationCompleted, userState);
        }
        
        private void OnGetAlarmOperationCompleted(object arg) {
            if ((this.GetAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results in typed args so a handler can read the array without
                // casting element 0 itself.
                this.GetAlarmCompleted(this, new GetAlarmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the queried entity reference and receives a single boolean in the returnval
        /// element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool GetAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity) {
            object[] results = this.Invoke("GetAlarmActionsEnabled", new object[] {
                        _this,
                        entity});
            // The unboxing cast needs index 0 to hold a boxed bool; a reply holding true for the
            // entity yields true here.
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAlarmActionsEnabled", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        public bool EndGetAlarmActionsEnabled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as the blocking form; EndInvoke rethrows any call failure before the
            // cast is reached.
            return ((bool)(results[0]));
        }
        
        public void GetAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            this.GetAlarmActionsEnabledAsync(_this, entity, null);
        }
        
        public void GetAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            if ((this.GetAlarmActionsEnabledOperationCompleted == null)) {
                this.GetAlarmActionsEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmActionsEnabledOperationCompleted);
            }
            this.InvokeAsync("GetAlarmActionsEnabled", new object[] {
                        _this,
                        entity}, this.GetAlarmActionsEnabledOperationCompleted, userState);
        }
        
        private void OnGetAlarmActionsEnabledOperationCompleted(object arg) {
            if ((this.GetAlarmActionsEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAlarmActionsEnabledCompleted(this, new GetAlarmActionsEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Write counterpart of GetAlarmActionsEnabled: the bool is sent as the third wrapped
        /// parameter and nothing comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled) {
            this.Invoke("SetAlarmActionsEnabled", new object[] {
                        _this,
                        entity,
                        enabled});
        }
        
        /// <summary>
        /// The boxed enabled value travels in the array at position 2, after _this and entity,
        /// matching the synchronous signature.
        /// </summary>
        public System.IAsyncResult BeginSetAlarmActionsEnabled(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetAlarmActionsEnabled", new object[] {
                        _this,
                        entity,
                        enabled}, callback, asyncState);
        }
        
        public void EndSetAlarmActionsEnabled(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled) {
            this.SetAlarmActionsEnabledAsync(_this, entity, enabled, null);
        }
        
        /// <summary>
        /// The enabled flag is captured in the argument array at call time, so changing the
        /// caller's variable later does not affect the request.
        /// </summary>
        public void SetAlarmActionsEnabledAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool enabled, object userState) {
            if ((this.SetAlarmActionsEnabledOperationCompleted == null)) {
                this.SetAlarmActionsEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetAlarmActionsEnabledOperationCompleted);
            }
            this.InvokeAsync("SetAlarmActionsEnabled", new object[] {
                        _this,
                        entity,
                        enabled}, this.SetAlarmActionsEnabledOperationCompleted, userState);
        }
        
        private void OnSetAlarmActionsEnabledOperationCompleted(object arg) {
            if ((this.SetAlarmActionsEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetAlarmActionsEnabledCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an array of AlarmState values, one per returnval element in the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public AlarmState[] GetAlarmState(ManagedObjectReference _this, ManagedObjectReference entity) {
            object[] results = this.Invoke("GetAlarmState", new object[] {
                        _this,
                        entity});
            // Index 0 holds the whole deserialized array, not its first item, because the wrapped
            // reply has one output that repeats.
            return ((AlarmState[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAlarmState(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAlarmState", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        public AlarmState[] EndGetAlarmState(System.IAsyncResult asyncResult) {
            // Finishes a BeginGetAlarmState call and casts the same way as the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            return ((AlarmState[])(results[0]));
        }
        
        public void GetAlarmStateAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            this.GetAlarmStateAsync(_this, entity, null);
        }
        
        public void GetAlarmStateAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            if ((this.GetAlarmStateOperationCompleted == null)) {
                this.GetAlarmStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAlarmStateOperationCompleted);
            }
            this.InvokeAsync("GetAlarmState", new object[] {
                        _this,
                        entity}, this.GetAlarmStateOperationCompleted, userState);
        }
        
        private void OnGetAlarmStateOperationCompleted(object arg) {
            if ((this.GetAlarmStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results on in typed args, from which a handler reads the state
                // array.
                this.GetAlarmStateCompleted(this, new GetAlarmStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes two references besides _this: the alarm first, then the entity, and the order in
        /// the argument array must match this.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AcknowledgeAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            // Blocks until the acknowledgement completes; only a SOAP fault, raised as an
            // exception, reports failure since there is no return value.
            this.Invoke("AcknowledgeAlarm", new object[] {
                        _this,
                        alarm,
                        entity});
        }
        
        public System.IAsyncResult BeginAcknowledgeAlarm(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcknowledgeAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, callback, asyncState);
        }
        
        public void EndAcknowledgeAlarm(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null userState overload; forwards alarm and entity in the same order as the full
        /// overload expects.
        /// </summary>
        public void AcknowledgeAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity) {
            this.AcknowledgeAlarmAsync(_this, alarm, entity, null);
        }
        
        public void AcknowledgeAlarmAsync(ManagedObjectReference _this, ManagedObjectReference alarm, ManagedObjectReference entity, object userState) {
            if ((this.AcknowledgeAlarmOperationCompleted == null)) {
                this.AcknowledgeAlarmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcknowledgeAlarmOperationCompleted);
            }
            this.InvokeAsync("AcknowledgeAlarm", new object[] {
                        _this,
                        alarm,
                        entity}, this.AcknowledgeAlarmOperationCompleted, userState);
        }
        
        private void OnAcknowledgeAlarmOperationCompleted(object arg) {
            if ((this.AcknowledgeAlarmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AcknowledgeAlarmCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a port-group config spec to the object named by _this; no value comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DVPortgroupReconfigure(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
            // The spec is serialized as the second wrapped parameter; fields left unset in it are
            // serialized or omitted according to the XmlSerializer rules for its type.
            this.Invoke("DVPortgroupReconfigure", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginDVPortgroupReconfigure(ManagedObjectReference _this, DVPortgroupConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVPortgroupReconfigure", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public void EndDVPortgroupReconfigure(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DVPortgroupReconfigureAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
            this.DVPortgroupReconfigureAsync(_this, spec, null);
        }
        
        public void DVPortgroupReconfigureAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec, object userState) {
            if ((this.DVPortgroupReconfigureOperationCompleted == null)) {
                this.DVPortgroupReconfigureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVPortgroupReconfigureOperationCompleted);
            }
            this.InvokeAsync("DVPortgroupReconfigure", new object[] {
                        _this,
                        spec}, this.DVPortgroupReconfigureOperationCompleted, userState);
        }
        
        private void OnDVPortgroupReconfigureOperationCompleted(object arg) {
            if ((this.DVPortgroupReconfigureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVPortgroupReconfigureCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference and returns an array of product specs from the returnval
        /// elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchProductSpec[] DVSManagerQueryAvailableSwitchSpec(ManagedObjectReference _this) {
            // The argument array has a single item because the operation has no parameters besides
            // _this.
            object[] results = this.Invoke("DVSManagerQueryAvailableSwitchSpec", new object[] {
                        _this});
            // The cast at index 0 gives the whole product-spec array produced by the deserializer.
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginDVSManagerQueryAvailableSwitchSpec(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerQueryAvailableSwitchSpec", new object[] {
                        _this}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchProductSpec[] EndDVSManagerQueryAvailableSwitchSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public void DVSManagerQueryAvailableSwitchSpecAsync(ManagedObjectReference _this) {
            this.DVSManagerQueryAvailableSwitchSpecAsync(_this, null);
        }
        
        public void DVSManagerQueryAvailableSwitchSpecAsync(ManagedObjectReference _this, object userState) {
            // Callback delegate field is set once per proxy instance and shared by every later
            // call of this Async method.
            if ((this.DVSManagerQueryAvailableSwitchSpecOperationCompleted == null)) {
                this.DVSManagerQueryAvailableSwitchSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerQueryAvailableSwitchSpecOperationCompleted);
            }
            this.InvokeAsync("DVSManagerQueryAvailableSwitchSpec", new object[] {
                        _this}, this.DVSManagerQueryAvailableSwitchSpecOperationCompleted, userState);
        }
        
        private void OnDVSManagerQueryAvailableSwitchSpecOperationCompleted(object arg) {
            if ((this.DVSManagerQueryAvailableSwitchSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSManagerQueryAvailableSwitchSpecCompleted(this, new DVSManagerQueryAvailableSwitchSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four wrapped parameters: _this, a container reference, a bool and a product spec; the
        /// reply is an array of host references.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] DVSManagerQueryCompatibleHost(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec productSpec) {
            // The bool recursive is boxed into the array at position 2 and sent unchanged; order
            // must match the method's parameters for the binding to be right.
            object[] results = this.Invoke("DVSManagerQueryCompatibleHost", new object[] {
                        _this,
                        container,
                        recursive,
                        productSpec});
            // Each returnval element in the reply becomes one reference in the array taken from
            // index 0.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginDVSManagerQueryCompatibleHost(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec productSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerQueryCompatibleHost", new object[] {
                        _this,
                        container,
                        recursive,
                        productSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndDVSManagerQueryCompatibleHost(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <summary>
        /// Forwards all four inputs with a null userState to the full overload.
        /// </summary>
        public void DVSManagerQueryCompatibleHostAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec productSpec) {
            this.DVSManagerQueryCompatibleHostAsync(_this, container, recursive, productSpec, null);
        }
        
        public void DVSManagerQueryCompatibleHostAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec productSpec, object userState) {
            if ((this.DVSManagerQueryCompatibleHostOperationCompleted == null)) {
                this.DVSManagerQueryCompatibleHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerQueryCompatibleHostOperationCompleted);
            }
            this.InvokeAsync("DVSManagerQueryCompatibleHost", new object[] {
                        _this,
                        container,
                        recursive,
                        productSpec}, this.DVSManagerQueryCompatibleHostOperationCompleted, userState);
        }
        
        private void OnDVSManagerQueryCompatibleHostOperationCompleted(object arg) {
            if ((this.DVSManagerQueryCompatibleHostCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSManagerQueryCompatibleHostCompleted(this, new DVSManagerQueryCompatibleHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one product spec and gets back an array of product specs in the returnval
        /// elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchProductSpec[] DVSManagerQueryCompatibleHostSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec productSpec) {
            object[] results = this.Invoke("DVSManagerQueryCompatibleHostSpec", new object[] {
                        _this,
                        productSpec});
            // Index 0 holds the deserialized array; the cast fails if the reply's element type
            // does not match.
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginDVSManagerQueryCompatibleHostSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec productSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerQueryCompatibleHostSpec", new object[] {
                        _this,
                        productSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginDVSManagerQueryCompatibleHostSpec call, rethrowing any error first,
        /// then casting index 0.
        /// </summary>
        public DistributedVirtualSwitchProductSpec[] EndDVSManagerQueryCompatibleHostSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public void DVSManagerQueryCompatibleHostSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec productSpec) {
            this.DVSManagerQueryCompatibleHostSpecAsync(_this, productSpec, null);
        }
        
        public void DVSManagerQueryCompatibleHostSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec productSpec, object userState) {
            if ((this.DVSManagerQueryCompatibleHostSpecOperationCompleted == null)) {
                this.DVSManagerQueryCompatibleHostSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerQueryCompatibleHostSpecOperationCompleted);
            }
            this.InvokeAsync("DVSManagerQueryCompatibleHostSpec", new object[] {
                        _this,
                        productSpec}, this.DVSManagerQueryCompatibleHostSpecOperationCompleted, userState);
        }
        
        private void OnDVSManagerQueryCompatibleHostSpecOperationCompleted(object arg) {
            if ((this.DVSManagerQueryCompatibleHostSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSManagerQueryCompatibleHostSpecCompleted(this, new DVSManagerQueryCompatibleHostSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The uuid goes out as a plain string element; the reply's single returnval element
        /// becomes one reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSManagerQuerySwitchByUuid(ManagedObjectReference _this, string uuid) {
            // The uuid string is sent as given, with no checking or trimming in this method.
            object[] results = this.Invoke("DVSManagerQuerySwitchByUuid", new object[] {
                        _this,
                        uuid});
            // A reply with one returnval element yields that one reference from index 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDVSManagerQuerySwitchByUuid(ManagedObjectReference _this, string uuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerQuerySwitchByUuid", new object[] {
                        _this,
                        uuid}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDVSManagerQuerySwitchByUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DVSManagerQuerySwitchByUuidAsync(ManagedObjectReference _this, string uuid) {
            this.DVSManagerQuerySwitchByUuidAsync(_this, uuid, null);
        }
        
        /// <summary>
        /// Starts the lookup without blocking; the found reference arrives later through
        /// DVSManagerQuerySwitchByUuidCompleted.
        /// </summary>
        public void DVSManagerQuerySwitchByUuidAsync(ManagedObjectReference _this, string uuid, object userState) {
            if ((this.DVSManagerQuerySwitchByUuidOperationCompleted == null)) {
                this.DVSManagerQuerySwitchByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerQuerySwitchByUuidOperationCompleted);
            }
            this.InvokeAsync("DVSManagerQuerySwitchByUuid", new object[] {
                        _this,
                        uuid}, this.DVSManagerQuerySwitchByUuidOperationCompleted, userState);
        }
        
        private void OnDVSManagerQuerySwitchByUuidOperationCompleted(object arg) {
            if ((this.DVSManagerQuerySwitchByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args carry the results array so a handler can read the switch reference,
                // along with any error and the caller's userState.
                this.DVSManagerQuerySwitchByUuidCompleted(this, new DVSManagerQuerySwitchByUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
