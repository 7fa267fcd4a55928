/*
 * Wraps a set of host storage SOAP operations so each can be called in three ways: blocking
 * through Invoke, as a Begin/End pair built on BeginInvoke and EndInvoke, or event-driven through
 * InvokeAsync. Every variant packs its arguments into an object array in the same order as the
 * blocking method's parameters. It passes the operation name as a string, which the base
 * SoapHttpClientProtocol uses to find the SOAP metadata of the method with that name. Operations
 * that return data read the first entry of the result array and cast it, and the rest ignore the
 * response body. The event-driven path creates one SendOrPostCallback per operation on first use
 * and keeps it in a field. On completion it turns the raw InvokeCompletedEventArgs into the
 * operation's own completed event, but only if a handler is subscribed.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;

namespace Vim25Api {
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <remarks/>
    public void RetrieveDiskPartitionInfoAsync(ManagedObjectReference _this, string[] devicePath, object userState) {
        // The callback is created on the first asynchronous call and kept in the field, so later
        // calls reuse the same delegate instead of allocating one each time.
        if ((this.RetrieveDiskPartitionInfoOperationCompleted == null)) {
            // Binding to the private handler means completion always passes through
            // OnRetrieveDiskPartitionInfoOperationCompleted, which builds the typed arguments
            // before the public event is raised.
            this.RetrieveDiskPartitionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDiskPartitionInfoOperationCompleted);
        }
        // The name string must match a web method of this class, because the base class looks up
        // the SOAP action and namespaces by that name. InvokeAsync returns at once and posts the
        // callback through the synchronization context captured when the call starts. userState
        // comes back in the event arguments so a caller can tell concurrent calls apart.
        this.InvokeAsync("RetrieveDiskPartitionInfo", new object[] {
                    _this,
                    devicePath}, this.RetrieveDiskPartitionInfoOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the asynchronous call finishes and turns the untyped argument into the typed
    /// RetrieveDiskPartitionInfoCompletedEventArgs.
    /// </summary>
    private void OnRetrieveDiskPartitionInfoOperationCompleted(object arg) {
        // With no subscribers the result, including any error, is dropped without notice; the
        // check also keeps the event invocation from throwing NullReferenceException.
        if ((this.RetrieveDiskPartitionInfoCompleted != null)) {
            // InvokeAsync supplies an InvokeCompletedEventArgs to this callback, so the direct
            // cast matches what the base class delivers.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the deserialized response values; Error, Cancelled and UserState are
            // forwarded unchanged so the handler can check them before reading a result.
            this.RetrieveDiskPartitionInfoCompleted(this, new RetrieveDiskPartitionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostDiskPartitionInfo ComputeDiskPartitionInfo(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout) {
        // Blocks until the response arrives; an error response from the server surfaces as an
        // exception from Invoke rather than as a return value. The arguments sit in parameter
        // order because the serializer maps array positions to the method's parameters.
        object[] results = this.Invoke("ComputeDiskPartitionInfo", new object[] {
                    _this,
                    devicePath,
                    layout});
        // The response element named returnval is deserialized as the first result and cast to the
        // declared return type.
        return ((HostDiskPartitionInfo)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginComputeDiskPartitionInfo(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking; the returned IAsyncResult must later go to
        // EndComputeDiskPartitionInfo to collect the result or the error.
        return this.BeginInvoke("ComputeDiskPartitionInfo", new object[] {
                    _this,
                    devicePath,
                    layout}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostDiskPartitionInfo EndComputeDiskPartitionInfo(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call is still running and rethrows any failure of the request, so
        // errors appear here rather than in the Begin call.
        object[] results = this.EndInvoke(asyncResult);
        // Same cast as the blocking form, since index 0 again holds the returnval element.
        return ((HostDiskPartitionInfo)(results[0]));
    }
    
    /// <remarks/>
    public void ComputeDiskPartitionInfoAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout) {
        // Passing null as userState means the completed event carries no caller-supplied marker
        // for this call.
        this.ComputeDiskPartitionInfoAsync(_this, devicePath, layout, null);
    }
    
    /// <remarks/>
    public void ComputeDiskPartitionInfoAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, object userState) {
        // Created on first use and reused by every later ComputeDiskPartitionInfoAsync call on
        // this instance.
        if ((this.ComputeDiskPartitionInfoOperationCompleted == null)) {
            this.ComputeDiskPartitionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComputeDiskPartitionInfoOperationCompleted);
        }
        // Operation name and argument order must match the blocking ComputeDiskPartitionInfo,
        // because the base class resolves the request layout from that method.
        this.InvokeAsync("ComputeDiskPartitionInfo", new object[] {
                    _this,
                    devicePath,
                    layout}, this.ComputeDiskPartitionInfoOperationCompleted, userState);
    }
    
    /// <summary>
    /// Translates the base class's completion notice into ComputeDiskPartitionInfoCompleted.
    /// </summary>
    private void OnComputeDiskPartitionInfoOperationCompleted(object arg) {
        // Skipping the event when nobody listens also means a failed call is never reported
        // anywhere.
        if ((this.ComputeDiskPartitionInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The whole Results array is handed on; a handler should check Error and Cancelled
            // before reading a result from it.
            this.ComputeDiskPartitionInfoCompleted(this, new ComputeDiskPartitionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostDiskPartitionInfo ComputeDiskPartitionInfoForResize(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange) {
        // The partition and block range travel as the second and third array elements; the
        // returned value comes entirely from the server's response, nothing is computed locally.
        object[] results = this.Invoke("ComputeDiskPartitionInfoForResize", new object[] {
                    _this,
                    partition,
                    blockRange});
        // Index 0 is the returnval element; if the response has no such element the deserialized
        // value, and so the return, is null.
        return ((HostDiskPartitionInfo)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginComputeDiskPartitionInfoForResize(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, System.AsyncCallback callback, object asyncState) {
        // The array must list the same three values in the same order as the blocking method, or
        // the request will not match its SOAP description.
        return this.BeginInvoke("ComputeDiskPartitionInfoForResize", new object[] {
                    _this,
                    partition,
                    blockRange}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostDiskPartitionInfo EndComputeDiskPartitionInfoForResize(System.IAsyncResult asyncResult) {
        // Rethrows any exception from the request started by
        // BeginComputeDiskPartitionInfoForResize.
        object[] results = this.EndInvoke(asyncResult);
        // Cast follows the declared return type of the blocking method, which drives
        // deserialization.
        return ((HostDiskPartitionInfo)(results[0]));
    }
    
    /// <remarks/>
    public void ComputeDiskPartitionInfoForResizeAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange) {
        // Forwards with null userState to the four-argument overload so both share one code path.
        this.ComputeDiskPartitionInfoForResizeAsync(_this, partition, blockRange, null);
    }
    
    /// <remarks/>
    public void ComputeDiskPartitionInfoForResizeAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, object userState) {
        // One delegate per operation: this field is used only for
        // ComputeDiskPartitionInfoForResize completions.
        if ((this.ComputeDiskPartitionInfoForResizeOperationCompleted == null)) {
            this.ComputeDiskPartitionInfoForResizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComputeDiskPartitionInfoForResizeOperationCompleted);
        }
        // The completion delegate and userState go to InvokeAsync, which calls
        // OnComputeDiskPartitionInfoForResizeOperationCompleted when the response or an error
        // arrives.
        this.InvokeAsync("ComputeDiskPartitionInfoForResize", new object[] {
                    _this,
                    partition,
                    blockRange}, this.ComputeDiskPartitionInfoForResizeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the raw completion into ComputeDiskPartitionInfoForResizeCompleted for subscribers.
    /// </summary>
    private void OnComputeDiskPartitionInfoForResizeOperationCompleted(object arg) {
        if ((this.ComputeDiskPartitionInfoForResizeCompleted != null)) {
            // Cast is to the base class's completion type; the typed arguments are built from its
            // fields below.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed whole, so the typed arguments read the returned partition info
            // from it.
            this.ComputeDiskPartitionInfoForResizeCompleted(this, new ComputeDiskPartitionInfoForResizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateDiskPartitions(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec) {
        // No result is read: the operation declares no return value, so the array from Invoke is
        // discarded and only an exception signals failure.
        this.Invoke("UpdateDiskPartitions", new object[] {
                    _this,
                    devicePath,
                    spec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateDiskPartitions(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec, System.AsyncCallback callback, object asyncState) {
        // Callers still need EndUpdateDiskPartitions with the returned IAsyncResult, because that
        // is where a failed update is reported.
        return this.BeginInvoke("UpdateDiskPartitions", new object[] {
                    _this,
                    devicePath,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateDiskPartitions(System.IAsyncResult asyncResult) {
        // Only waits for completion and surfaces errors; there is nothing to return.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateDiskPartitionsAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec) {
        // Forwards with null userState to the full overload.
        this.UpdateDiskPartitionsAsync(_this, devicePath, spec, null);
    }
    
    /// <remarks/>
    public void UpdateDiskPartitionsAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec, object userState) {
        // Same lazy creation as the other operations, kept in its own field.
        if ((this.UpdateDiskPartitionsOperationCompleted == null)) {
            this.UpdateDiskPartitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDiskPartitionsOperationCompleted);
        }
        // devicePath and spec follow the managed object reference in the same order as the
        // blocking UpdateDiskPartitions parameters.
        this.InvokeAsync("UpdateDiskPartitions", new object[] {
                    _this,
                    devicePath,
                    spec}, this.UpdateDiskPartitionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Reports completion of an UpdateDiskPartitions call started with UpdateDiskPartitionsAsync.
    /// </summary>
    private void OnUpdateDiskPartitionsOperationCompleted(object arg) {
        if ((this.UpdateDiskPartitionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Operations with no return value raise a plain AsyncCompletedEventArgs, so only
            // error, cancellation and userState reach the handler.
            this.UpdateDiskPartitionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostVmfsVolume FormatVmfs(ManagedObjectReference _this, HostVmfsSpec createSpec) {
        // createSpec is the only argument besides the managed object reference.
        object[] results = this.Invoke("FormatVmfs", new object[] {
                    _this,
                    createSpec});
        // The returnval element is cast to HostVmfsVolume, the declared return type used to
        // deserialize it.
        return ((HostVmfsVolume)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginFormatVmfs(ManagedObjectReference _this, HostVmfsSpec createSpec, System.AsyncCallback callback, object asyncState) {
        // Pair with EndFormatVmfs to get the volume or the exception.
        return this.BeginInvoke("FormatVmfs", new object[] {
                    _this,
                    createSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostVmfsVolume EndFormatVmfs(System.IAsyncResult asyncResult) {
        // Waits for the request and rethrows its failure if it had one.
        object[] results = this.EndInvoke(asyncResult);
        // Same returnval cast as the blocking FormatVmfs.
        return ((HostVmfsVolume)(results[0]));
    }
    
    /// <remarks/>
    public void FormatVmfsAsync(ManagedObjectReference _this, HostVmfsSpec createSpec) {
        // Forwards with null userState.
        this.FormatVmfsAsync(_this, createSpec, null);
    }
    
    /// <remarks/>
    public void FormatVmfsAsync(ManagedObjectReference _this, HostVmfsSpec createSpec, object userState) {
        // The delegate is built once and reused for every FormatVmfsAsync call.
        if ((this.FormatVmfsOperationCompleted == null)) {
            this.FormatVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormatVmfsOperationCompleted);
        }
        // Hands the single spec argument and the completion delegate to InvokeAsync, which returns
        // without waiting.
        this.InvokeAsync("FormatVmfs", new object[] {
                    _this,
                    createSpec}, this.FormatVmfsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the raw completion into FormatVmfsCompleted, passing the response so the volume can be
    /// read from it.
    /// </summary>
    private void OnFormatVmfsOperationCompleted(object arg) {
        if ((this.FormatVmfsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results carries the returned volume; the typed arguments expose it together with
            // Error and Cancelled.
            this.FormatVmfsCompleted(this, new FormatVmfsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanVmfs(ManagedObjectReference _this) {
        // The request carries only the managed object reference and reads nothing back.
        this.Invoke("RescanVmfs", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRescanVmfs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // The IAsyncResult must be passed to EndRescanVmfs to learn whether the request failed.
        return this.BeginInvoke("RescanVmfs", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRescanVmfs(System.IAsyncResult asyncResult) {
        // Surfaces any failure from the request started by BeginRescanVmfs.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RescanVmfsAsync(ManagedObjectReference _this) {
        // Forwards with null userState.
        this.RescanVmfsAsync(_this, null);
    }
    
    /// <remarks/>
    public void RescanVmfsAsync(ManagedObjectReference _this, object userState) {
        // Stored per operation so RescanVmfs completions never go to another operation's handler.
        if ((this.RescanVmfsOperationCompleted == null)) {
            this.RescanVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanVmfsOperationCompleted);
        }
        // A one-element argument array, matching the single parameter of RescanVmfs.
        this.InvokeAsync("RescanVmfs", new object[] {
                    _this}, this.RescanVmfsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RescanVmfsCompleted when a RescanVmfsAsync request finishes.
    /// </summary>
    private void OnRescanVmfsOperationCompleted(object arg) {
        if ((this.RescanVmfsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No Results are forwarded because RescanVmfs returns nothing.
            this.RescanVmfsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AttachVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // vmfsPath and extent follow the managed object reference in the blocking method's
        // parameter order; failure arrives only as an exception.
        this.Invoke("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAttachVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, System.AsyncCallback callback, object asyncState) {
        // Same three values as AttachVmfsExtent, in the same order.
        return this.BeginInvoke("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndAttachVmfsExtent(System.IAsyncResult asyncResult) {
        // Waits for the request and rethrows its failure, if any.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void AttachVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Forwards with null userState.
        this.AttachVmfsExtentAsync(_this, vmfsPath, extent, null);
    }
    
    /// <remarks/>
    public void AttachVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, object userState) {
        // Created once and reused for later AttachVmfsExtentAsync calls.
        if ((this.AttachVmfsExtentOperationCompleted == null)) {
            this.AttachVmfsExtentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachVmfsExtentOperationCompleted);
        }
        // InvokeAsync returns immediately; completion arrives through
        // OnAttachVmfsExtentOperationCompleted.
        this.InvokeAsync("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, this.AttachVmfsExtentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the raw completion into AttachVmfsExtentCompleted.
    /// </summary>
    private void OnAttachVmfsExtentOperationCompleted(object arg) {
        if ((this.AttachVmfsExtentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only error, cancellation and userState are forwarded, as the operation returns
            // nothing.
            this.AttachVmfsExtentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ExpandVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Same argument shape as AttachVmfsExtent but sent under the ExpandVmfsExtent operation
        // name, so the server receives a different request.
        this.Invoke("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExpandVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, System.AsyncCallback callback, object asyncState) {
        // Keep the name and argument order in step with the blocking ExpandVmfsExtent.
        return this.BeginInvoke("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndExpandVmfsExtent(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the request started by BeginExpandVmfsExtent.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ExpandVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Forwards with null userState.
        this.ExpandVmfsExtentAsync(_this, vmfsPath, extent, null);
    }
    
    /// <remarks/>
    public void ExpandVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, object userState) {
        // Delegate for ExpandVmfsExtent completions, made on first use.
        if ((this.ExpandVmfsExtentOperationCompleted == null)) {
            this.ExpandVmfsExtentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpandVmfsExtentOperationCompleted);
        }
        // The extent and path travel in the same array positions as in the blocking call.
        this.InvokeAsync("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, this.ExpandVmfsExtentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ExpandVmfsExtentCompleted for a finished ExpandVmfsExtentAsync request.
    /// </summary>
    private void OnExpandVmfsExtentOperationCompleted(object arg) {
        if ((this.ExpandVmfsExtentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain completion arguments, since the operation has no return value.
            this.ExpandVmfsExtentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpgradeVmfs(ManagedObjectReference _this, string vmfsPath) {
        // Sends only the managed object reference and vmfsPath; success is signalled by returning
        // without an exception.
        this.Invoke("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpgradeVmfs(ManagedObjectReference _this, string vmfsPath, System.AsyncCallback callback, object asyncState) {
        // Pair with EndUpgradeVmfs to observe the outcome.
        return this.BeginInvoke("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpgradeVmfs(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure of the request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpgradeVmfsAsync(ManagedObjectReference _this, string vmfsPath) {
        // Forwards with null userState.
        this.UpgradeVmfsAsync(_this, vmfsPath, null);
    }
    
    /// <remarks/>
    public void UpgradeVmfsAsync(ManagedObjectReference _this, string vmfsPath, object userState) {
        // One delegate per instance for UpgradeVmfs completions.
        if ((this.UpgradeVmfsOperationCompleted == null)) {
            this.UpgradeVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVmfsOperationCompleted);
        }
        // Two-element argument array in parameter order.
        this.InvokeAsync("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath}, this.UpgradeVmfsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the raw completion into UpgradeVmfsCompleted.
    /// </summary>
    private void OnUpgradeVmfsOperationCompleted(object arg) {
        if ((this.UpgradeVmfsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error, Cancelled and UserState are all a handler receives for this operation.
            this.UpgradeVmfsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpgradeVmLayout(ManagedObjectReference _this) {
        // The request carries only the managed object reference.
        this.Invoke("UpgradeVmLayout", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpgradeVmLayout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Pair with EndUpgradeVmLayout to observe the outcome.
        return this.BeginInvoke("UpgradeVmLayout", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpgradeVmLayout(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure of the request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpgradeVmLayoutAsync(ManagedObjectReference _this) {
        // Forwards with null userState.
        this.UpgradeVmLayoutAsync(_this, null);
    }
    
    /// <remarks/>
    public void UpgradeVmLayoutAsync(ManagedObjectReference _this, object userState) {
        // Lazily created delegate for UpgradeVmLayout completions.
        if ((this.UpgradeVmLayoutOperationCompleted == null)) {
            this.UpgradeVmLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVmLayoutOperationCompleted);
        }
        // Single-element argument array, matching the blocking method.
        this.InvokeAsync("UpgradeVmLayout", new object[] {
                    _this}, this.UpgradeVmLayoutOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpgradeVmLayoutCompleted for a finished request.
    /// </summary>
    private void OnUpgradeVmLayoutOperationCompleted(object arg) {
        if ((this.UpgradeVmLayoutCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain completion arguments because nothing is returned.
            this.UpgradeVmLayoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanHba(ManagedObjectReference _this, string hbaDevice) {
        // hbaDevice is sent as the second element; failure arrives only as an exception.
        this.Invoke("RescanHba", new object[] {
                    _this,
                    hbaDevice});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRescanHba(ManagedObjectReference _this, string hbaDevice, System.AsyncCallback callback, object asyncState) {
        // Pair with EndRescanHba to learn whether the request failed.
        return this.BeginInvoke("RescanHba", new object[] {
                    _this,
                    hbaDevice}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRescanHba(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure of the request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RescanHbaAsync(ManagedObjectReference _this, string hbaDevice) {
        // Forwards with null userState.
        this.RescanHbaAsync(_this, hbaDevice, null);
    }
    
    /// <remarks/>
    public void RescanHbaAsync(ManagedObjectReference _this, string hbaDevice, object userState) {
        // Delegate for RescanHba completions, made on first use.
        if ((this.RescanHbaOperationCompleted == null)) {
            this.RescanHbaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanHbaOperationCompleted);
        }
        // The device string and reference travel in the blocking method's parameter order.
        this.InvokeAsync("RescanHba", new object[] {
                    _this,
                    hbaDevice}, this.RescanHbaOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the raw completion into RescanHbaCompleted.
    /// </summary>
    private void OnRescanHbaOperationCompleted(object arg) {
        if ((this.RescanHbaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only error, cancellation and userState are forwarded.
            this.RescanHbaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanAllHba(ManagedObjectReference _this) {
        // Takes no device argument, unlike RescanHba; only the managed object reference is sent.
        this.Invoke("RescanAllHba", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRescanAllHba(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Pair with EndRescanAllHba to observe the outcome.
        return this.BeginInvoke("RescanAllHba", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRescanAllHba(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure of the request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RescanAllHbaAsync(ManagedObjectReference _this) {
        // Forwards with null userState.
        this.RescanAllHbaAsync(_this, null);
    }
    
    /// <remarks/>
    public void RescanAllHbaAsync(ManagedObjectReference _this, object userState) {
        // Delegate for RescanAllHba completions, reused after the first call.
        if ((this.RescanAllHbaOperationCompleted == null)) {
            this.RescanAllHbaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanAllHbaOperationCompleted);
        }
        // One-element argument array, as in the blocking call.
        this.InvokeAsync("RescanAllHba", new object[] {
                    _this}, this.RescanAllHbaOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RescanAllHbaCompleted when the request finishes.
    /// </summary>
    private void OnRescanAllHbaOperationCompleted(object arg) {
        if ((this.RescanAllHbaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain completion arguments since nothing is returned.
            this.RescanAllHbaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateSoftwareInternetScsiEnabled(ManagedObjectReference _this, bool enabled) {
        // The bool is boxed into the argument array and serialized as an XML boolean element; both
        // true and false are sent as given.
        this.Invoke("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateSoftwareInternetScsiEnabled(ManagedObjectReference _this, bool enabled, System.AsyncCallback callback, object asyncState) {
        // Pair with EndUpdateSoftwareInternetScsiEnabled to observe the outcome.
        return this.BeginInvoke("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateSoftwareInternetScsiEnabled(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure of the request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateSoftwareInternetScsiEnabledAsync(ManagedObjectReference _this, bool enabled) {
        // Forwards with null userState.
        this.UpdateSoftwareInternetScsiEnabledAsync(_this, enabled, null);
    }
    
    /// <remarks/>
    public void UpdateSoftwareInternetScsiEnabledAsync(ManagedObjectReference _this, bool enabled, object userState) {
        // Delegate for this operation's completions, made on first use.
        if ((this.UpdateSoftwareInternetScsiEnabledOperationCompleted == null)) {
            this.UpdateSoftwareInternetScsiEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSoftwareInternetScsiEnabledOperationCompleted);
        }
        // The flag keeps its second position in the argument array.
        this.InvokeAsync("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled}, this.UpdateSoftwareInternetScsiEnabledOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the raw completion into UpdateSoftwareInternetScsiEnabledCompleted.
    /// </summary>
    private void OnUpdateSoftwareInternetScsiEnabledOperationCompleted(object arg) {
        if ((this.UpdateSoftwareInternetScsiEnabledCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only error, cancellation and userState reach the handler.
            this.UpdateSoftwareInternetScsiEnabledCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateInternetScsiDiscoveryProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties) {
        // iScsiHbaDevice and discoveryProperties follow the managed object reference in parameter
        // order; nothing is returned.
        this.Invoke("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateInternetScsiDiscoveryProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties, System.AsyncCallback callback, object asyncState) {
        // Same three values as the blocking call, in the same order.
        return this.BeginInvoke("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateInternetScsiDiscoveryProperties(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure of the request.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateInternetScsiDiscoveryPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties) {
        // Forwards with null userState.
        this.UpdateInternetScsiDiscoveryPropertiesAsync(_this, iScsiHbaDevice, discoveryProperties, null);
    }
    
    /// <remarks/>
    public void UpdateInternetScsiDiscoveryPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties, object userState) {
        // Delegate for this operation's completions, kept for reuse.
        if ((this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted == null)) {
            this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted);
        }
        // InvokeAsync returns at once; the result is reported through
        // OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted.
        this.InvokeAsync("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties}, this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdateInternetScsiDiscoveryPropertiesCompleted for a finished request.
    /// </summary>
    private void OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted(object arg) {
        if ((this.UpdateInternetScsiDiscoveryPropertiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain completion arguments, as the operation returns nothing.
            this.UpdateInternetScsiDiscoveryPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
}
