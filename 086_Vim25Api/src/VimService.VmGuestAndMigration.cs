/*
 * Wraps a set of virtual-machine SOAP operations in the urn:vim25 namespace as client methods,
 * offering each operation as a blocking call, a Begin/End pair and an event-based Async call.
 * Every style packs its arguments into an object array in the blocking method's parameter order
 * and hands it, with the operation name, to the SoapHttpClientProtocol base, which serializes the
 * request and parses the reply. Operations whose reply carries a returnval element cast the first
 * result slot to ManagedObjectReference, while the others ignore the reply body. For the
 * event-based style, each operation keeps a lazily created SendOrPostCallback field that the base
 * class calls on completion, and that callback raises the matching Completed event. A Begin call
 * must be finished by its own End call, which receives the IAsyncResult that Begin returned.
 */
namespace Vim25Api {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public ManagedObjectReference EndPowerOffVM_Task(System.IAsyncResult asyncResult) {
        // EndInvoke blocks until the call started by BeginPowerOffVM_Task has finished and
        // rethrows any SOAP fault or transport error here, so failures surface in End rather than
        // in Begin.
        object[] results = this.EndInvoke(asyncResult);
        // The reply has a single out value, the returnval element, so slot 0 is the only entry
        // read; it is cast to the reference the server sent back, and a null there passes through
        // unchanged.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void PowerOffVM_TaskAsync(ManagedObjectReference _this) {
        // Forwards with a null userState, so handlers see UserState as null and this call cannot
        // be told apart from others by its state object, for example when passed to CancelAsync.
        this.PowerOffVM_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void PowerOffVM_TaskAsync(ManagedObjectReference _this, object userState) {
        // The delegate is created on the first async call and stored in the field, so every later
        // PowerOffVM_TaskAsync call reuses that one instance.
        if ((this.PowerOffVM_TaskOperationCompleted == null)) {
            this.PowerOffVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVM_TaskOperationCompleted);
        }
        // InvokeAsync returns at once; when the reply arrives, the base class posts the stored
        // callback through the synchronization context captured here, so the completion handler
        // runs, for example, on the UI thread if the call was started from one.
        this.InvokeAsync("PowerOffVM_Task", new object[] {
                    _this}, this.PowerOffVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// The base class passes an InvokeCompletedEventArgs as the object argument, which is why the
    /// cast below is made without a type check.
    /// </summary>
    private void OnPowerOffVM_TaskOperationCompleted(object arg) {
        // With no subscriber nothing happens, so the returned reference and any error from the
        // server are not reported anywhere.
        if ((this.PowerOffVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The whole Results array goes to the typed event args so handlers can reach the
            // returned reference; the void operations in this class use plain
            // AsyncCompletedEventArgs and carry no result.
            this.PowerOffVM_TaskCompleted(this, new PowerOffVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SuspendVM(ManagedObjectReference _this) {
        // Blocks until the server replies; SuspendVM has no returnval, so the array Invoke returns
        // is not used, and a SOAP fault surfaces as an exception thrown from this call.
        this.Invoke("SuspendVM", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSuspendVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // The name string must match the blocking SuspendVM method, because the base class looks
        // up that method's SOAP metadata by name to serialize this one-element argument array.
        return this.BeginInvoke("SuspendVM", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSuspendVM(System.IAsyncResult asyncResult) {
        // Waits for the operation to finish and rethrows any error it produced; there is no value
        // to return.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SuspendVMAsync(ManagedObjectReference _this) {
        // Same forwarding as the other single-argument Async overloads: a null userState means
        // UserState is null in the completion event.
        this.SuspendVMAsync(_this, null);
    }
    
    /// <remarks/>
    public void SuspendVMAsync(ManagedObjectReference _this, object userState) {
        // The callback field is filled once, on the first SuspendVMAsync call, and shared by all
        // later ones.
        if ((this.SuspendVMOperationCompleted == null)) {
            this.SuspendVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSuspendVMOperationCompleted);
        }
        // The callback passed here is the stored delegate, not a new one, so
        // OnSuspendVMOperationCompleted handles every SuspendVM completion.
        this.InvokeAsync("SuspendVM", new object[] {
                    _this}, this.SuspendVMOperationCompleted, userState);
    }
    
    private void OnSuspendVMOperationCompleted(object arg) {
        // Without a SuspendVMCompleted subscriber, completion is dropped, including any fault.
        if ((this.SuspendVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // AsyncCompletedEventArgs is used because SuspendVM returns nothing;
            // invokeArgs.Results is not passed on.
            this.SuspendVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference SuspendVM_Task(ManagedObjectReference _this) {
        // Differs from SuspendVM in the operation name and in reading the reply: the return
        // attribute above maps the response's returnval element to results[0].
        object[] results = this.Invoke("SuspendVM_Task", new object[] {
                    _this});
        // With one returnval in the reply, results has one entry; slot 0 is cast directly, and a
        // null element yields null.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSuspendVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // BeginInvoke starts the request and returns immediately; callback, if not null, is called
        // when it finishes, and asyncState is available on the returned IAsyncResult.
        return this.BeginInvoke("SuspendVM_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndSuspendVM_Task(System.IAsyncResult asyncResult) {
        // Must be given the IAsyncResult returned by BeginSuspendVM_Task; EndInvoke waits for
        // completion and rethrows any fault before the cast below.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void SuspendVM_TaskAsync(ManagedObjectReference _this) {
        // Forwards with userState null; the completion event still fires, only without a state
        // object.
        this.SuspendVM_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void SuspendVM_TaskAsync(ManagedObjectReference _this, object userState) {
        // Lazily creates the completion delegate for this operation, separate from the one used by
        // SuspendVMAsync.
        if ((this.SuspendVM_TaskOperationCompleted == null)) {
            this.SuspendVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSuspendVM_TaskOperationCompleted);
        }
        // The argument array layout matches the blocking SuspendVM_Task so the base class can
        // serialize it against that method's metadata.
        this.InvokeAsync("SuspendVM_Task", new object[] {
                    _this}, this.SuspendVM_TaskOperationCompleted, userState);
    }
    
    private void OnSuspendVM_TaskOperationCompleted(object arg) {
        // Nothing is raised unless a handler is attached to SuspendVM_TaskCompleted.
        if ((this.SuspendVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results along with Error, Cancelled and UserState so the typed args can
            // expose the reference returned in slot 0.
            this.SuspendVM_TaskCompleted(this, new SuspendVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ResetVM(ManagedObjectReference _this) {
        // Blocking reset request with one argument; the empty reply is discarded and errors
        // surface as exceptions from Invoke.
        this.Invoke("ResetVM", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResetVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts ResetVM without waiting; EndResetVM must be called with the returned IAsyncResult
        // to learn whether it failed.
        return this.BeginInvoke("ResetVM", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndResetVM(System.IAsyncResult asyncResult) {
        // Any fault from the server is rethrown here; a successful call returns with no value.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ResetVMAsync(ManagedObjectReference _this) {
        // A null userState is passed, so ResetVMCompleted handlers get UserState null.
        this.ResetVMAsync(_this, null);
    }
    
    /// <remarks/>
    public void ResetVMAsync(ManagedObjectReference _this, object userState) {
        // The field stays null until the first ResetVMAsync call, after which the same delegate is
        // reused.
        if ((this.ResetVMOperationCompleted == null)) {
            this.ResetVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetVMOperationCompleted);
        }
        // The stored callback is posted back through the caller's synchronization context once the
        // reply arrives.
        this.InvokeAsync("ResetVM", new object[] {
                    _this}, this.ResetVMOperationCompleted, userState);
    }
    
    private void OnResetVMOperationCompleted(object arg) {
        // Skips raising the event when no handler is attached.
        if ((this.ResetVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No result is carried, since ResetVM returns nothing; only Error, Cancelled and
            // UserState reach the handler.
            this.ResetVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ResetVM_Task(ManagedObjectReference _this) {
        // Same request as ResetVM under the ResetVM_Task name, but the reply's returnval element
        // is read back as the result.
        object[] results = this.Invoke("ResetVM_Task", new object[] {
                    _this});
        // Slot 0 holds the deserialized returnval, cast to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResetVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Pairs with EndResetVM_Task; the operation name must match the blocking ResetVM_Task for
        // serialization.
        return this.BeginInvoke("ResetVM_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndResetVM_Task(System.IAsyncResult asyncResult) {
        // Waits for the call and rethrows any failure, then reads slot 0 like the blocking
        // version.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ResetVM_TaskAsync(ManagedObjectReference _this) {
        // Forwards with userState null.
        this.ResetVM_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void ResetVM_TaskAsync(ManagedObjectReference _this, object userState) {
        // Creates the ResetVM_Task completion delegate once and keeps it for later calls.
        if ((this.ResetVM_TaskOperationCompleted == null)) {
            this.ResetVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetVM_TaskOperationCompleted);
        }
        this.InvokeAsync("ResetVM_Task", new object[] {
                    _this}, this.ResetVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured by InvokeAsync and turns the base class's completion data into
    /// the ResetVM_TaskCompleted event.
    /// </summary>
    private void OnResetVM_TaskOperationCompleted(object arg) {
        if ((this.ResetVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed over so handlers can read the returned reference; check Error and
            // Cancelled before relying on it.
            this.ResetVM_TaskCompleted(this, new ResetVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ShutdownGuest(ManagedObjectReference _this) {
        // Blocking call with only the target reference; nothing is returned and any fault becomes
        // an exception here.
        this.Invoke("ShutdownGuest", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginShutdownGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // The one-element array follows the blocking ShutdownGuest parameter order, which the base
        // class uses to build the request body.
        return this.BeginInvoke("ShutdownGuest", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndShutdownGuest(System.IAsyncResult asyncResult) {
        // Completes the asynchronous ShutdownGuest and rethrows its error, if any.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ShutdownGuestAsync(ManagedObjectReference _this) {
        // Null userState: the completion event carries no caller state.
        this.ShutdownGuestAsync(_this, null);
    }
    
    /// <remarks/>
    public void ShutdownGuestAsync(ManagedObjectReference _this, object userState) {
        // The delegate is created on first use and then shared by every ShutdownGuestAsync call.
        if ((this.ShutdownGuestOperationCompleted == null)) {
            this.ShutdownGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownGuestOperationCompleted);
        }
        this.InvokeAsync("ShutdownGuest", new object[] {
                    _this}, this.ShutdownGuestOperationCompleted, userState);
    }
    
    private void OnShutdownGuestOperationCompleted(object arg) {
        // No subscriber means the completion, and any error in it, goes unreported.
        if ((this.ShutdownGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A void operation, so plain AsyncCompletedEventArgs are raised without the Results
            // array.
            this.ShutdownGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RebootGuest(ManagedObjectReference _this) {
        // Sends RebootGuest for the given reference and waits; the reply body is not used.
        this.Invoke("RebootGuest", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRebootGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start of RebootGuest; the callback and asyncState are handed to the base
        // class unchanged.
        return this.BeginInvoke("RebootGuest", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRebootGuest(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult from BeginRebootGuest; it rethrows any failure of that
        // call.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RebootGuestAsync(ManagedObjectReference _this) {
        // Forwards with a null userState.
        this.RebootGuestAsync(_this, null);
    }
    
    /// <remarks/>
    public void RebootGuestAsync(ManagedObjectReference _this, object userState) {
        // Lazily creates the RebootGuest completion delegate and caches it in the field.
        if ((this.RebootGuestOperationCompleted == null)) {
            this.RebootGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootGuestOperationCompleted);
        }
        this.InvokeAsync("RebootGuest", new object[] {
                    _this}, this.RebootGuestOperationCompleted, userState);
    }
    
    private void OnRebootGuestOperationCompleted(object arg) {
        // Raises RebootGuestCompleted only if a handler is attached.
        if ((this.RebootGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Result data is dropped because RebootGuest has no return value.
            this.RebootGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void StandbyGuest(ManagedObjectReference _this) {
        // Blocking StandbyGuest request; like the other void operations, errors arrive as
        // exceptions from Invoke.
        this.Invoke("StandbyGuest", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStandbyGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Begins StandbyGuest; pair it with EndStandbyGuest.
        return this.BeginInvoke("StandbyGuest", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndStandbyGuest(System.IAsyncResult asyncResult) {
        // Waits for the StandbyGuest call and surfaces its error, if any.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void StandbyGuestAsync(ManagedObjectReference _this) {
        // Null userState is forwarded.
        this.StandbyGuestAsync(_this, null);
    }
    
    /// <remarks/>
    public void StandbyGuestAsync(ManagedObjectReference _this, object userState) {
        // One delegate per operation, created the first time StandbyGuestAsync runs.
        if ((this.StandbyGuestOperationCompleted == null)) {
            this.StandbyGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStandbyGuestOperationCompleted);
        }
        this.InvokeAsync("StandbyGuest", new object[] {
                    _this}, this.StandbyGuestOperationCompleted, userState);
    }
    
    private void OnStandbyGuestOperationCompleted(object arg) {
        // Without a StandbyGuestCompleted handler the result of the call is silently dropped.
        if ((this.StandbyGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.StandbyGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AnswerVM(ManagedObjectReference _this, string questionId, string answerChoice) {
        // Three arguments go into the array in the order _this, questionId, answerChoice; the
        // wrapped document style writes them as child elements of the request in that order, so
        // the order must follow the method signature.
        this.Invoke("AnswerVM", new object[] {
                    _this,
                    questionId,
                    answerChoice});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAnswerVM(ManagedObjectReference _this, string questionId, string answerChoice, System.AsyncCallback callback, object asyncState) {
        // Same three-slot layout as the blocking AnswerVM, followed by the callback and state that
        // the base class keeps for completion.
        return this.BeginInvoke("AnswerVM", new object[] {
                    _this,
                    questionId,
                    answerChoice}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndAnswerVM(System.IAsyncResult asyncResult) {
        // Completes an AnswerVM started with BeginAnswerVM and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice) {
        // Forwards both strings unchanged and adds a null userState.
        this.AnswerVMAsync(_this, questionId, answerChoice, null);
    }
    
    /// <remarks/>
    public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice, object userState) {
        // The AnswerVM completion delegate is created only once and reused.
        if ((this.AnswerVMOperationCompleted == null)) {
            this.AnswerVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnswerVMOperationCompleted);
        }
        // The argument array matches the blocking AnswerVM so the request is serialized the same
        // way in every calling style.
        this.InvokeAsync("AnswerVM", new object[] {
                    _this,
                    questionId,
                    answerChoice}, this.AnswerVMOperationCompleted, userState);
    }
    
    private void OnAnswerVMOperationCompleted(object arg) {
        // Nothing is raised when no handler is attached to AnswerVMCompleted.
        if ((this.AnswerVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // AnswerVM returns nothing, so only error, cancellation and user state are reported.
            this.AnswerVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CustomizeVM(ManagedObjectReference _this, CustomizationSpec spec) {
        // The CustomizationSpec object is serialized by XmlSerializer as the spec child element
        // after _this; the call returns nothing and errors surface as exceptions.
        this.Invoke("CustomizeVM", new object[] {
                    _this,
                    spec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCustomizeVM(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
        // Two-slot array in the blocking method's order, then the callback and state for
        // BeginInvoke.
        return this.BeginInvoke("CustomizeVM", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCustomizeVM(System.IAsyncResult asyncResult) {
        // Waits for CustomizeVM to finish and rethrows any failure it reported.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CustomizeVMAsync(ManagedObjectReference _this, CustomizationSpec spec) {
        // Forwards _this and spec with a null userState.
        this.CustomizeVMAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void CustomizeVMAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
        // Creates the completion delegate on the first CustomizeVMAsync call.
        if ((this.CustomizeVMOperationCompleted == null)) {
            this.CustomizeVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizeVMOperationCompleted);
        }
        this.InvokeAsync("CustomizeVM", new object[] {
                    _this,
                    spec}, this.CustomizeVMOperationCompleted, userState);
    }
    
    private void OnCustomizeVMOperationCompleted(object arg) {
        // Skipped when there is no CustomizeVMCompleted subscriber.
        if ((this.CustomizeVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No Results are passed because CustomizeVM has no return value.
            this.CustomizeVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec) {
        // Sends the same two arguments as CustomizeVM under the CustomizeVM_Task name and reads
        // the returnval element back.
        object[] results = this.Invoke("CustomizeVM_Task", new object[] {
                    _this,
                    spec});
        // The only result slot is cast to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
        // Begins CustomizeVM_Task; EndCustomizeVM_Task yields the returned reference.
        return this.BeginInvoke("CustomizeVM_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCustomizeVM_Task(System.IAsyncResult asyncResult) {
        // EndInvoke waits and rethrows any error, so the cast below runs only after a successful
        // reply.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CustomizeVM_TaskAsync(ManagedObjectReference _this, CustomizationSpec spec) {
        // Forwards with userState null.
        this.CustomizeVM_TaskAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void CustomizeVM_TaskAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
        // Lazily builds and caches the CustomizeVM_Task completion delegate.
        if ((this.CustomizeVM_TaskOperationCompleted == null)) {
            this.CustomizeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizeVM_TaskOperationCompleted);
        }
        this.InvokeAsync("CustomizeVM_Task", new object[] {
                    _this,
                    spec}, this.CustomizeVM_TaskOperationCompleted, userState);
    }
    
    private void OnCustomizeVM_TaskOperationCompleted(object arg) {
        // The event is raised only if someone subscribed.
        if ((this.CustomizeVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results are handed to the typed args so the returned reference reaches the handler.
            this.CustomizeVM_TaskCompleted(this, new CustomizeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CheckCustomizationSpec(ManagedObjectReference _this, CustomizationSpec spec) {
        // Sends the spec for checking against the target reference; nothing is returned, so any
        // problem the server reports arrives as an exception from this call.
        this.Invoke("CheckCustomizationSpec", new object[] {
                    _this,
                    spec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCheckCustomizationSpec(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
        // Starts the check asynchronously with the same two-slot argument layout.
        return this.BeginInvoke("CheckCustomizationSpec", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCheckCustomizationSpec(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the check; returning normally means no error was reported.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CheckCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpec spec) {
        // Null userState is forwarded to the full overload.
        this.CheckCustomizationSpecAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void CheckCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
        // The completion delegate is created on first use and reused afterwards.
        if ((this.CheckCustomizationSpecOperationCompleted == null)) {
            this.CheckCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCustomizationSpecOperationCompleted);
        }
        this.InvokeAsync("CheckCustomizationSpec", new object[] {
                    _this,
                    spec}, this.CheckCustomizationSpecOperationCompleted, userState);
    }
    
    private void OnCheckCustomizationSpecOperationCompleted(object arg) {
        // With no CheckCustomizationSpecCompleted handler, the outcome of the check is lost.
        if ((this.CheckCustomizationSpecCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error is the only outcome a handler can inspect, since the operation returns no
            // result.
            this.CheckCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MigrateVM(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified) {
        // stateSpecified follows the XmlSerializer Specified convention: it is tied to state by
        // its name and is XmlIgnore, so it is never sent itself but decides whether state is; for
        // example, {vm, pool, host, priority, state, false} sends no state element even though
        // state holds an enum value.
        this.Invoke("MigrateVM", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMigrateVM(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, System.AsyncCallback callback, object asyncState) {
        // Although these parameters carry no XmlIgnore attribute, the base class serializes
        // against the blocking MigrateVM found by name, so stateSpecified is handled the same way
        // here.
        return this.BeginInvoke("MigrateVM", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndMigrateVM(System.IAsyncResult asyncResult) {
        // Waits for the migration call to finish and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void MigrateVMAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified) {
        // All six arguments are forwarded unchanged, with a null userState added.
        this.MigrateVMAsync(_this, pool, host, priority, state, stateSpecified, null);
    }
    
    /// <remarks/>
    public void MigrateVMAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, object userState) {
        // The MigrateVM completion delegate is created once and shared by later calls.
        if ((this.MigrateVMOperationCompleted == null)) {
            this.MigrateVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMigrateVMOperationCompleted);
        }
        // Slot order must stay _this, pool, host, priority, state, stateSpecified to line up with
        // the blocking MigrateVM signature.
        this.InvokeAsync("MigrateVM", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified}, this.MigrateVMOperationCompleted, userState);
    }
    
    private void OnMigrateVMOperationCompleted(object arg) {
        // No event is raised unless MigrateVMCompleted has a handler.
        if ((this.MigrateVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // MigrateVM returns nothing, so only Error, Cancelled and UserState are delivered.
            this.MigrateVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MigrateVM_Task(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified) {
        // Same six-slot request as MigrateVM, including the stateSpecified switch for state, but
        // under the MigrateVM_Task name and with the reply's returnval read back.
        object[] results = this.Invoke("MigrateVM_Task", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified});
        // The reply's single returnval value sits in slot 0 and is cast to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMigrateVM_Task(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, System.AsyncCallback callback, object asyncState) {
        // Begins MigrateVM_Task with the same argument layout; pair it with EndMigrateVM_Task.
        return this.BeginInvoke("MigrateVM_Task", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndMigrateVM_Task(System.IAsyncResult asyncResult) {
        // Rethrows any failure before the returned reference is read.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void MigrateVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified) {
        // Forwards with a null userState.
        this.MigrateVM_TaskAsync(_this, pool, host, priority, state, stateSpecified, null);
    }
    
    /// <remarks/>
    public void MigrateVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, object userState) {
        // Lazily creates the MigrateVM_Task completion delegate.
        if ((this.MigrateVM_TaskOperationCompleted == null)) {
            this.MigrateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMigrateVM_TaskOperationCompleted);
        }
        this.InvokeAsync("MigrateVM_Task", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified}, this.MigrateVM_TaskOperationCompleted, userState);
    }
    
    private void OnMigrateVM_TaskOperationCompleted(object arg) {
        // The event is raised only when a handler is attached.
        if ((this.MigrateVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results go to the typed args so the handler can read the returned reference after
            // checking Error.
            this.MigrateVM_TaskCompleted(this, new MigrateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RelocateVM(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, [System.Xml.Serialization.XmlIgnoreAttribute()] bool prioritySpecified) {
        // prioritySpecified works like stateSpecified in MigrateVM: it is never sent, and when
        // false the priority element is left out of the request; for example, {vm, spec, priority,
        // false} sends only _this and spec.
        this.Invoke("RelocateVM", new object[] {
                    _this,
                    spec,
                    priority,
                    prioritySpecified});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRelocateVM(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, System.AsyncCallback callback, object asyncState) {
        // Serialization follows the blocking RelocateVM found by name, so prioritySpecified is not
        // sent here either.
        return this.BeginInvoke("RelocateVM", new object[] {
                    _this,
                    spec,
                    priority,
                    prioritySpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRelocateVM(System.IAsyncResult asyncResult) {
        // Waits for RelocateVM and rethrows any fault it produced.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RelocateVMAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified) {
        // Forwards all four arguments and a null userState, so RelocateVMCompleted handlers see
        // UserState null.
        this.RelocateVMAsync(_this, spec, priority, prioritySpecified, null);
    }
}
    }
