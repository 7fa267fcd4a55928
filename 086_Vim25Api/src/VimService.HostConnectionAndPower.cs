/*
 * Sends host connection, maintenance-mode, reboot, shutdown and standby requests as SOAP calls
 * through the SoapHttpClientProtocol base class, each wrapped in a request element in the
 * urn:vim25 namespace with the action urn:vim25/4.0. Each operation comes as a blocking method, a
 * Begin/End pair and event-based Async overloads, and all of them pass the same operation-name
 * string to the base class. Only the blocking method carries the SOAP attributes, and the base
 * class finds it through that string to serialize arguments for every form, so the string and the
 * method name must stay identical. The _Task variants return a ManagedObjectReference read from
 * the returnval element, while the plain variants return nothing. The Async forms share
 * per-operation state: a callback field that is created once and reused, and a completion event
 * raised on the caller's captured context.
 */
using System;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Vim25Api
{
public partial class VimService : SoapHttpClientProtocol
{
    /// <summary>
    /// Fixes the SOAPAction and the wrapped literal style for ReconnectHost_Task; the Begin and
    /// Async methods below carry no attributes and use this metadata through the shared name
    /// string. The return attribute binds the response's returnval element to the method's result.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec)
    {
        // The base class matches array entries to this method's parameters by position, so the
        // order must follow the signature; swapping _this and cnxSpec would serialize each value
        // under the other's element name. A SOAP fault from the server is thrown as a
        // SoapException instead of producing results.
        object[] results = Invoke("ReconnectHost_Task", new object[] {
                    _this,
                    cnxSpec});
        // The wrapped response carries one value, returnval, which the base class places at index
        // 0 already deserialized as a ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Starts the same request without blocking; callback runs when the response arrives and
    /// asyncState comes back unchanged as IAsyncResult.AsyncState. Pair every call with
    /// EndReconnectHost_Task, because only the End call yields the reference or the error.
    /// </summary>
    public System.IAsyncResult BeginReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ReconnectHost_Task", new object[] {
                    _this,
                    cnxSpec}, callback, asyncState);
    }

    /// <summary>
    /// EndInvoke blocks if the request is still running and then rethrows any transport error or
    /// SOAP fault, so failures of a Begin call surface here rather than in the callback.
    /// </summary>
    public ManagedObjectReference EndReconnectHost_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Passes null as userState, so the completion event's UserState is null and concurrent calls
    /// cannot be told apart by it.
    /// </summary>
    public void ReconnectHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec)
    {
        ReconnectHost_TaskAsync(_this, cnxSpec, null);
    }

    /// <summary>
    /// Returns at once and reports through the ReconnectHost_TaskCompleted event instead of a
    /// return value; userState is handed to the event args and is the token
    /// HttpWebClientProtocol.CancelAsync takes to cancel this call.
    /// </summary>
    public void ReconnectHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, object userState)
    {
        // The callback delegate is built on first use and kept in the field, so later calls reuse
        // one instance; the same pattern repeats for every operation below.
        if ((this.ReconnectHost_TaskOperationCompleted == null))
        {
            this.ReconnectHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconnectHost_TaskOperationCompleted);
        }
        // InvokeAsync captures the caller's synchronization context, so the callback below is
        // posted back to it, for example to the UI thread in a forms application.
        InvokeAsync("ReconnectHost_Task", new object[] {
                    _this,
                    cnxSpec}, this.ReconnectHost_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Runs on the context captured by InvokeAsync; arg is always the base class's
    /// InvokeCompletedEventArgs for this request.
    /// </summary>
    private void OnReconnectHost_TaskOperationCompleted(object arg)
    {
        // If no handler is attached when the call finishes, the result and any error are dropped
        // without trace.
        if ((this.ReconnectHost_TaskCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The raw Results array goes to the operation-specific args type so a handler can
            // reach the returned reference, while Error and Cancelled tell it whether the call
            // succeeded.
            this.ReconnectHost_TaskCompleted(this, new ReconnectHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// No return attribute: the response carries no value, so the only outcome a caller sees is
    /// normal return or a thrown fault.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void DisconnectHost(ManagedObjectReference _this)
    {
        // The array Invoke returns is ignored, since the wrapped response has no out values to
        // read.
        Invoke("DisconnectHost", new object[] {
                    _this});
    }

    /// <summary>
    /// Begin half of DisconnectHost; EndDisconnectHost must follow to learn whether the request
    /// failed.
    /// </summary>
    public System.IAsyncResult BeginDisconnectHost(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("DisconnectHost", new object[] {
                    _this}, callback, asyncState);
    }

    /// <summary>
    /// EndInvoke's result is discarded; the call exists to wait for completion and to rethrow a
    /// fault.
    /// </summary>
    public void EndDisconnectHost(System.IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Same as the overload below with a null userState.
    /// </summary>
    public void DisconnectHostAsync(ManagedObjectReference _this)
    {
        DisconnectHostAsync(_this, null);
    }

    /// <summary>
    /// Reports through DisconnectHostCompleted; the callback field is filled lazily as for
    /// ReconnectHost_Task.
    /// </summary>
    public void DisconnectHostAsync(ManagedObjectReference _this, object userState)
    {
        if ((this.DisconnectHostOperationCompleted == null))
        {
            this.DisconnectHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectHostOperationCompleted);
        }
        // The operation name must match DisconnectHost exactly, or the base class cannot find the
        // metadata for the single _this argument.
        InvokeAsync("DisconnectHost", new object[] {
                    _this}, this.DisconnectHostOperationCompleted, userState);
    }

    /// <summary>
    /// Posted back on the captured context once the request ends, whether it succeeded, failed or
    /// was cancelled.
    /// </summary>
    private void OnDisconnectHostOperationCompleted(object arg)
    {
        if ((this.DisconnectHostCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs is enough because there is no result; handlers read
            // only Error, Cancelled and UserState.
            this.DisconnectHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Sends the same single _this argument as DisconnectHost but under its own operation name, and
    /// reads a reference from returnval in reply.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference DisconnectHost_Task(ManagedObjectReference _this)
    {
        // One-element array because the request wraps only _this.
        object[] results = Invoke("DisconnectHost_Task", new object[] {
                    _this});
        // Index 0 holds the deserialized returnval; the cast is the only step between response and
        // caller.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Start of the non-blocking form; EndDisconnectHost_Task returns the reference or rethrows the
    /// error.
    /// </summary>
    public System.IAsyncResult BeginDisconnectHost_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("DisconnectHost_Task", new object[] {
                    _this}, callback, asyncState);
    }

    /// <summary>
    /// Blocks until the response arrives if called early, then casts the first result as the
    /// blocking form does.
    /// </summary>
    public ManagedObjectReference EndDisconnectHost_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Delegates with a null userState.
    /// </summary>
    public void DisconnectHost_TaskAsync(ManagedObjectReference _this)
    {
        DisconnectHost_TaskAsync(_this, null);
    }

    /// <summary>
    /// Same lazy callback setup as the other Async methods, keyed to the DisconnectHost_Task
    /// fields.
    /// </summary>
    public void DisconnectHost_TaskAsync(ManagedObjectReference _this, object userState)
    {
        if ((this.DisconnectHost_TaskOperationCompleted == null))
        {
            this.DisconnectHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectHost_TaskOperationCompleted);
        }
        InvokeAsync("DisconnectHost_Task", new object[] {
                    _this}, this.DisconnectHost_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards completion only when DisconnectHost_TaskCompleted has a subscriber.
    /// </summary>
    private void OnDisconnectHost_TaskOperationCompleted(object arg)
    {
        if ((this.DisconnectHost_TaskCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results on so the handler's args can expose the returned reference.
            this.DisconnectHost_TaskCompleted(this, new DisconnectHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// timeout is always written because an int has no companion flag, but evacuatePoweredOffVms is
    /// written only when evacuatePoweredOffVmsSpecified is true, following XmlSerializer's
    /// Specified convention; XmlIgnore keeps the flag itself off the wire. Example: (host, 60,
    /// true, false) sends _this and timeout and no evacuatePoweredOffVms element at all.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void EnterMaintenanceMode(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, [XmlIgnore()] bool evacuatePoweredOffVmsSpecified)
    {
        // The flag must stay in the array even though it is never sent: the base class maps
        // entries by position onto all four parameters and needs it to decide whether to emit
        // evacuatePoweredOffVms.
        Invoke("EnterMaintenanceMode", new object[] {
                    _this,
                    timeout,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified});
    }

    /// <summary>
    /// This signature has no XmlIgnore on the flag, which does not matter: serialization follows
    /// the EnterMaintenanceMode method's metadata, looked up by name.
    /// </summary>
    public System.IAsyncResult BeginEnterMaintenanceMode(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("EnterMaintenanceMode", new object[] {
                    _this,
                    timeout,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, callback, asyncState);
    }

    /// <summary>
    /// Waits for completion and rethrows any fault; there is no value to return.
    /// </summary>
    public void EndEnterMaintenanceMode(System.IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Forwards all four request values with a null userState.
    /// </summary>
    public void EnterMaintenanceModeAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified)
    {
        EnterMaintenanceModeAsync(_this, timeout, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, null);
    }

    /// <summary>
    /// Reports through EnterMaintenanceModeCompleted after the request ends.
    /// </summary>
    public void EnterMaintenanceModeAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, object userState)
    {
        if ((this.EnterMaintenanceModeOperationCompleted == null))
        {
            this.EnterMaintenanceModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnterMaintenanceModeOperationCompleted);
        }
        // Same four values in the same order as the blocking call, so the Specified flag still
        // controls whether evacuatePoweredOffVms is sent.
        InvokeAsync("EnterMaintenanceMode", new object[] {
                    _this,
                    timeout,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, this.EnterMaintenanceModeOperationCompleted, userState);
    }

    /// <summary>
    /// Runs on the captured context; it raises nothing if no handler is attached.
    /// </summary>
    private void OnEnterMaintenanceModeOperationCompleted(object arg)
    {
        if ((this.EnterMaintenanceModeCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No result to carry, so only Error, Cancelled and UserState are forwarded.
            this.EnterMaintenanceModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same request shape as EnterMaintenanceMode, including the Specified rule for
    /// evacuatePoweredOffVms, but a reference comes back in returnval.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference EnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, [XmlIgnore()] bool evacuatePoweredOffVmsSpecified)
    {
        // Order must match the signature: _this, timeout, evacuatePoweredOffVms, then the flag.
        object[] results = Invoke("EnterMaintenanceMode_Task", new object[] {
                    _this,
                    timeout,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified});
        // The returned reference is taken from index 0 as in the other _Task calls.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking form; the flag behaves as in the blocking call because both share the same
    /// operation name.
    /// </summary>
    public System.IAsyncResult BeginEnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("EnterMaintenanceMode_Task", new object[] {
                    _this,
                    timeout,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, callback, asyncState);
    }

    /// <summary>
    /// Collects the reference or rethrows the error from the Begin call.
    /// </summary>
    public ManagedObjectReference EndEnterMaintenanceMode_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Uses a null userState.
    /// </summary>
    public void EnterMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified)
    {
        EnterMaintenanceMode_TaskAsync(_this, timeout, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, null);
    }

    /// <summary>
    /// Lazily creates the EnterMaintenanceMode_Task callback, then starts the request.
    /// </summary>
    public void EnterMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, object userState)
    {
        if ((this.EnterMaintenanceMode_TaskOperationCompleted == null))
        {
            this.EnterMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnterMaintenanceMode_TaskOperationCompleted);
        }
        InvokeAsync("EnterMaintenanceMode_Task", new object[] {
                    _this,
                    timeout,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, this.EnterMaintenanceMode_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Drops the outcome if EnterMaintenanceMode_TaskCompleted has no handler.
    /// </summary>
    private void OnEnterMaintenanceMode_TaskOperationCompleted(object arg)
    {
        if ((this.EnterMaintenanceMode_TaskCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results are forwarded so the handler can read the returned reference.
            this.EnterMaintenanceMode_TaskCompleted(this, new EnterMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Only _this and timeout are sent; there is no optional element and so no Specified flag.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ExitMaintenanceMode(ManagedObjectReference _this, int timeout)
    {
        // Two entries in signature order; timeout is serialized as given, including zero or
        // negative values, since nothing here checks it.
        Invoke("ExitMaintenanceMode", new object[] {
                    _this,
                    timeout});
    }

    /// <summary>
    /// Begin half of ExitMaintenanceMode; EndExitMaintenanceMode reports success or rethrows.
    /// </summary>
    public System.IAsyncResult BeginExitMaintenanceMode(ManagedObjectReference _this, int timeout, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ExitMaintenanceMode", new object[] {
                    _this,
                    timeout}, callback, asyncState);
    }

    /// <summary>
    /// Used only to wait and to surface a fault.
    /// </summary>
    public void EndExitMaintenanceMode(System.IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Null userState variant.
    /// </summary>
    public void ExitMaintenanceModeAsync(ManagedObjectReference _this, int timeout)
    {
        ExitMaintenanceModeAsync(_this, timeout, null);
    }

    /// <summary>
    /// Reports through ExitMaintenanceModeCompleted once the request finishes.
    /// </summary>
    public void ExitMaintenanceModeAsync(ManagedObjectReference _this, int timeout, object userState)
    {
        if ((this.ExitMaintenanceModeOperationCompleted == null))
        {
            this.ExitMaintenanceModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitMaintenanceModeOperationCompleted);
        }
        InvokeAsync("ExitMaintenanceMode", new object[] {
                    _this,
                    timeout}, this.ExitMaintenanceModeOperationCompleted, userState);
    }

    /// <summary>
    /// Completion dispatch for ExitMaintenanceMode on the captured context.
    /// </summary>
    private void OnExitMaintenanceModeOperationCompleted(object arg)
    {
        if ((this.ExitMaintenanceModeCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No result, so plain AsyncCompletedEventArgs suffices.
            this.ExitMaintenanceModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same two arguments as ExitMaintenanceMode; the reply's returnval becomes the result.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout)
    {
        object[] results = Invoke("ExitMaintenanceMode_Task", new object[] {
                    _this,
                    timeout});
        // Cast of the single deserialized result.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Start of the non-blocking ExitMaintenanceMode_Task request.
    /// </summary>
    public System.IAsyncResult BeginExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ExitMaintenanceMode_Task", new object[] {
                    _this,
                    timeout}, callback, asyncState);
    }

    /// <summary>
    /// Yields the reference, or rethrows what went wrong during the request.
    /// </summary>
    public ManagedObjectReference EndExitMaintenanceMode_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Null userState variant.
    /// </summary>
    public void ExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout)
    {
        ExitMaintenanceMode_TaskAsync(_this, timeout, null);
    }

    /// <summary>
    /// Lazy callback setup, then the same two-argument request as the blocking form.
    /// </summary>
    public void ExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, object userState)
    {
        if ((this.ExitMaintenanceMode_TaskOperationCompleted == null))
        {
            this.ExitMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitMaintenanceMode_TaskOperationCompleted);
        }
        InvokeAsync("ExitMaintenanceMode_Task", new object[] {
                    _this,
                    timeout}, this.ExitMaintenanceMode_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Raises ExitMaintenanceMode_TaskCompleted only when a handler is attached.
    /// </summary>
    private void OnExitMaintenanceMode_TaskOperationCompleted(object arg)
    {
        if ((this.ExitMaintenanceMode_TaskCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results carried through for the returned reference.
            this.ExitMaintenanceMode_TaskCompleted(this, new ExitMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// force is a plain bool with no Specified companion, so it is always sent, false included.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void RebootHost(ManagedObjectReference _this, bool force)
    {
        // _this then force, matching the signature order.
        Invoke("RebootHost", new object[] {
                    _this,
                    force});
    }

    /// <summary>
    /// Non-blocking RebootHost; pair with EndRebootHost.
    /// </summary>
    public System.IAsyncResult BeginRebootHost(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("RebootHost", new object[] {
                    _this,
                    force}, callback, asyncState);
    }

    /// <summary>
    /// Waits and rethrows; no value comes back.
    /// </summary>
    public void EndRebootHost(System.IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Null userState variant.
    /// </summary>
    public void RebootHostAsync(ManagedObjectReference _this, bool force)
    {
        RebootHostAsync(_this, force, null);
    }

    /// <summary>
    /// Reports through RebootHostCompleted.
    /// </summary>
    public void RebootHostAsync(ManagedObjectReference _this, bool force, object userState)
    {
        if ((this.RebootHostOperationCompleted == null))
        {
            this.RebootHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootHostOperationCompleted);
        }
        InvokeAsync("RebootHost", new object[] {
                    _this,
                    force}, this.RebootHostOperationCompleted, userState);
    }

    /// <summary>
    /// Completion dispatch for RebootHost.
    /// </summary>
    private void OnRebootHostOperationCompleted(object arg)
    {
        if ((this.RebootHostCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only status fields are forwarded since there is no result.
            this.RebootHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same arguments as RebootHost, with the response's returnval read as a reference.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference RebootHost_Task(ManagedObjectReference _this, bool force)
    {
        object[] results = Invoke("RebootHost_Task", new object[] {
                    _this,
                    force});
        // Index 0 holds the deserialized returnval.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking RebootHost_Task; EndRebootHost_Task returns the reference.
    /// </summary>
    public System.IAsyncResult BeginRebootHost_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("RebootHost_Task", new object[] {
                    _this,
                    force}, callback, asyncState);
    }

    /// <summary>
    /// Blocks if needed, then casts the first result.
    /// </summary>
    public ManagedObjectReference EndRebootHost_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Null userState variant.
    /// </summary>
    public void RebootHost_TaskAsync(ManagedObjectReference _this, bool force)
    {
        RebootHost_TaskAsync(_this, force, null);
    }

    /// <summary>
    /// Lazy RebootHost_Task callback, then the request with _this and force.
    /// </summary>
    public void RebootHost_TaskAsync(ManagedObjectReference _this, bool force, object userState)
    {
        if ((this.RebootHost_TaskOperationCompleted == null))
        {
            this.RebootHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootHost_TaskOperationCompleted);
        }
        InvokeAsync("RebootHost_Task", new object[] {
                    _this,
                    force}, this.RebootHost_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// No handler attached means the outcome is dropped.
    /// </summary>
    private void OnRebootHost_TaskOperationCompleted(object arg)
    {
        if ((this.RebootHost_TaskCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results forwarded to the RebootHost_Task args type.
            this.RebootHost_TaskCompleted(this, new RebootHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same argument shape as RebootHost: force is always written.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void ShutdownHost(ManagedObjectReference _this, bool force)
    {
        // Array order follows the signature.
        Invoke("ShutdownHost", new object[] {
                    _this,
                    force});
    }

    /// <summary>
    /// Non-blocking ShutdownHost; pair with EndShutdownHost.
    /// </summary>
    public System.IAsyncResult BeginShutdownHost(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ShutdownHost", new object[] {
                    _this,
                    force}, callback, asyncState);
    }

    /// <summary>
    /// Waits for the response and rethrows any fault.
    /// </summary>
    public void EndShutdownHost(System.IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Null userState variant.
    /// </summary>
    public void ShutdownHostAsync(ManagedObjectReference _this, bool force)
    {
        ShutdownHostAsync(_this, force, null);
    }

    /// <summary>
    /// Reports through ShutdownHostCompleted.
    /// </summary>
    public void ShutdownHostAsync(ManagedObjectReference _this, bool force, object userState)
    {
        if ((this.ShutdownHostOperationCompleted == null))
        {
            this.ShutdownHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownHostOperationCompleted);
        }
        InvokeAsync("ShutdownHost", new object[] {
                    _this,
                    force}, this.ShutdownHostOperationCompleted, userState);
    }

    /// <summary>
    /// Completion dispatch for ShutdownHost.
    /// </summary>
    private void OnShutdownHostOperationCompleted(object arg)
    {
        if ((this.ShutdownHostCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only Error, Cancelled and UserState apply here.
            this.ShutdownHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same arguments as ShutdownHost, returning the returnval reference.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference ShutdownHost_Task(ManagedObjectReference _this, bool force)
    {
        object[] results = Invoke("ShutdownHost_Task", new object[] {
                    _this,
                    force});
        // Cast of the single deserialized result.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking ShutdownHost_Task; EndShutdownHost_Task returns the reference.
    /// </summary>
    public System.IAsyncResult BeginShutdownHost_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("ShutdownHost_Task", new object[] {
                    _this,
                    force}, callback, asyncState);
    }

    /// <summary>
    /// Blocks if the request is still running, then casts.
    /// </summary>
    public ManagedObjectReference EndShutdownHost_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Null userState variant.
    /// </summary>
    public void ShutdownHost_TaskAsync(ManagedObjectReference _this, bool force)
    {
        ShutdownHost_TaskAsync(_this, force, null);
    }

    /// <summary>
    /// Lazy ShutdownHost_Task callback, then the request.
    /// </summary>
    public void ShutdownHost_TaskAsync(ManagedObjectReference _this, bool force, object userState)
    {
        if ((this.ShutdownHost_TaskOperationCompleted == null))
        {
            this.ShutdownHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownHost_TaskOperationCompleted);
        }
        InvokeAsync("ShutdownHost_Task", new object[] {
                    _this,
                    force}, this.ShutdownHost_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Dispatches only when ShutdownHost_TaskCompleted has a handler.
    /// </summary>
    private void OnShutdownHost_TaskOperationCompleted(object arg)
    {
        if ((this.ShutdownHost_TaskCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results forwarded for the returned reference.
            this.ShutdownHost_TaskCompleted(this, new ShutdownHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same optional-element rule as EnterMaintenanceMode: evacuatePoweredOffVms is sent only when
    /// its Specified flag is true, while timeoutSec is always sent.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public void PowerDownHostToStandBy(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, [XmlIgnore()] bool evacuatePoweredOffVmsSpecified)
    {
        // All four values in signature order; the flag is needed in the array though it is never
        // written.
        Invoke("PowerDownHostToStandBy", new object[] {
                    _this,
                    timeoutSec,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified});
    }

    /// <summary>
    /// Non-blocking form; serialization follows the blocking method's metadata by name, so the flag
    /// still governs the optional element.
    /// </summary>
    public System.IAsyncResult BeginPowerDownHostToStandBy(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("PowerDownHostToStandBy", new object[] {
                    _this,
                    timeoutSec,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, callback, asyncState);
    }

    /// <summary>
    /// Waits and rethrows; no value to return.
    /// </summary>
    public void EndPowerDownHostToStandBy(System.IAsyncResult asyncResult)
    {
        EndInvoke(asyncResult);
    }

    /// <summary>
    /// Forwards all four values with a null userState.
    /// </summary>
    public void PowerDownHostToStandByAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified)
    {
        PowerDownHostToStandByAsync(_this, timeoutSec, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, null);
    }

    /// <summary>
    /// Reports through PowerDownHostToStandByCompleted.
    /// </summary>
    public void PowerDownHostToStandByAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, object userState)
    {
        if ((this.PowerDownHostToStandByOperationCompleted == null))
        {
            this.PowerDownHostToStandByOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerDownHostToStandByOperationCompleted);
        }
        // Same order as the blocking call, so the base class maps the flag onto the optional
        // element correctly.
        InvokeAsync("PowerDownHostToStandBy", new object[] {
                    _this,
                    timeoutSec,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, this.PowerDownHostToStandByOperationCompleted, userState);
    }

    /// <summary>
    /// Completion dispatch for PowerDownHostToStandBy on the captured context.
    /// </summary>
    private void OnPowerDownHostToStandByOperationCompleted(object arg)
    {
        if ((this.PowerDownHostToStandByCompleted != null))
        {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Status fields only, since no result comes back.
            this.PowerDownHostToStandByCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same four arguments and Specified rule as PowerDownHostToStandBy, with a reference read from
    /// returnval.
    /// </summary>
    [SoapDocumentMethod("urn:vim25/4.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    [return: XmlElement("returnval")]
    public ManagedObjectReference PowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, [XmlIgnore()] bool evacuatePoweredOffVmsSpecified)
    {
        // Positional order must match the signature for the flag to reach evacuatePoweredOffVms.
        object[] results = Invoke("PowerDownHostToStandBy_Task", new object[] {
                    _this,
                    timeoutSec,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified});
        // Index 0 holds the deserialized returnval.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking PowerDownHostToStandBy_Task; EndPowerDownHostToStandBy_Task collects the
    /// reference.
    /// </summary>
    public System.IAsyncResult BeginPowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, System.AsyncCallback callback, object asyncState)
    {
        return BeginInvoke("PowerDownHostToStandBy_Task", new object[] {
                    _this,
                    timeoutSec,
                    evacuatePoweredOffVms,
                    evacuatePoweredOffVmsSpecified}, callback, asyncState);
    }

    /// <summary>
    /// Blocks if the request is still running, then casts, or rethrows the request's error.
    /// </summary>
    public ManagedObjectReference EndPowerDownHostToStandBy_Task(System.IAsyncResult asyncResult)
    {
        object[] results = EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Event-based form that forwards all four request values with a null userState, so the
    /// completion event's UserState is null.
    /// </summary>
    public void PowerDownHostToStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified)
    {
        PowerDownHostToStandBy_TaskAsync(_this, timeoutSec, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, null);
    }
}
}
