/*
 * Wraps a set of remote SOAP operations as client methods. Each operation comes in up to three
 * call styles: a blocking method, a Begin/End pair, and an event-based Async method. All of them
 * pack their arguments into an object array and pass it to the SoapHttpClientProtocol base class
 * with the operation's name as a string. The base class finds the operation's serialization
 * settings under that name, so the name and the array order must match the attributed blocking
 * method. Every Async method shares one pattern: it fills a callback field on first use, and a
 * private handler later raises a public completion event.
 */
namespace Vim25Api {
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Starts the RemoveLicenseLabel call without blocking the caller. The three values are placed
    /// in the array in the same order as the operation's parameters, because the base class matches
    /// array entries to parameters by position. Swapping licenseKey and labelKey here would send
    /// each value under the other's element.
    /// </summary>
    public void RemoveLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, object userState) {
        // The SendOrPostCallback is created on the first Async call and stored in the field, so
        // later calls reuse the same delegate instead of allocating a new one.
        if ((this.RemoveLicenseLabelOperationCompleted == null)) {
            this.RemoveLicenseLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveLicenseLabelOperationCompleted);
        }
        // InvokeAsync returns at once. When the call finishes, the base class posts the stored
        // callback through the synchronization context that was current at this moment, such as a
        // UI thread, and passes an InvokeCompletedEventArgs as its argument.
        this.InvokeAsync("RemoveLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey}, this.RemoveLicenseLabelOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured when the Async call started. It turns the base class's
    /// completion data into the public RemoveLicenseLabelCompleted event.
    /// </summary>
    private void OnRemoveLicenseLabelOperationCompleted(object arg) {
        // If no handler is attached when the call completes, the outcome is dropped silently, and
        // that includes any exception carried in Error.
        if ((this.RemoveLicenseLabelCompleted != null)) {
            // The cast is valid because InvokeAsync always hands this callback an
            // InvokeCompletedEventArgs.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation has no return value, so plain AsyncCompletedEventArgs is enough.
            // Handlers must check Error and Cancelled before they treat the call as successful,
            // because failures arrive here instead of being thrown.
            this.RemoveLicenseLabelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The attribute sets the SOAPAction to urn:vim25/4.0 and puts request and response elements in
    /// the urn:vim25 namespace. It also selects document/literal wrapped style, where one element
    /// named after the operation wraps one child element per parameter. Every operation in this
    /// class uses the same settings.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Reload(ManagedObjectReference _this) {
        // Invoke blocks until the response arrives and throws if the server returns a SOAP fault
        // or the transport fails. The returned array is ignored because Reload yields nothing.
        this.Invoke("Reload", new object[] {
                    _this});
    }
    
    /// <summary>
    /// Returns an IAsyncResult right away. The callback runs when the response arrives, and the
    /// caller must then pass that IAsyncResult to EndReload to finish the call and see any error.
    /// </summary>
    public System.IAsyncResult BeginReload(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Reload", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke blocks if the call is still running, and it rethrows any failure from the remote
    /// call at this point.
    /// </summary>
    public void EndReload(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    /// <summary>
    /// Forwards with a null userState, so completion handlers cannot tell apart several Reload
    /// calls started through this overload.
    /// </summary>
    public void ReloadAsync(ManagedObjectReference _this) {
        this.ReloadAsync(_this, null);
    }
    /// <summary>
    /// userState is not sent to the server. It comes back unchanged in the completion event's
    /// UserState, so callers can match results to requests.
    /// </summary>
    public void ReloadAsync(ManagedObjectReference _this, object userState) {
        if ((this.ReloadOperationCompleted == null)) {
            this.ReloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReloadOperationCompleted);
        }
        // The array holds only the target reference; the stored ReloadOperationCompleted callback
        // is what routes the result to OnReloadOperationCompleted.
        this.InvokeAsync("Reload", new object[] {
                    _this}, this.ReloadOperationCompleted, userState);
    }
    
    private void OnReloadOperationCompleted(object arg) {
        // Handlers are read when the call completes, not when it starts, so a handler attached
        // after ReloadAsync was called still receives the result.
        if ((this.ReloadCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReloadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Rename(ManagedObjectReference _this, string newName) {
        // Sends the target reference and the new name as two child elements of the Rename wrapper,
        // in that order, and blocks until the reply arrives.
        this.Invoke("Rename", new object[] {
                    _this,
                    newName});
    }
    
    /// <summary>
    /// The asynchronous twin of Rename. The values travel the same way; the outcome, including any
    /// fault, is only observed by calling EndRename.
    /// </summary>
    public System.IAsyncResult BeginRename(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Rename", new object[] {
                    _this,
                    newName}, callback, asyncState);
    }
    
    public void EndRename(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    /// <summary>
    /// Shorthand that passes a null userState to the full overload.
    /// </summary>
    public void RenameAsync(ManagedObjectReference _this, string newName) {
        this.RenameAsync(_this, newName, null);
    }
    /// <summary>
    /// Shares one RenameOperationCompleted callback across all concurrent RenameAsync calls; the
    /// userState of each call is what keeps them apart in the event.
    /// </summary>
    public void RenameAsync(ManagedObjectReference _this, string newName, object userState) {
        if ((this.RenameOperationCompleted == null)) {
            this.RenameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameOperationCompleted);
        }
        this.InvokeAsync("Rename", new object[] {
                    _this,
                    newName}, this.RenameOperationCompleted, userState);
    }
    
    private void OnRenameOperationCompleted(object arg) {
        // As with the other void operations, a missing subscriber means the result and any error
        // are lost.
        if ((this.RenameCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RenameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference Rename_Task(ManagedObjectReference _this, string newName) {
        // Invoke returns the deserialized return values as an array, and the single return value
        // sits at index zero.
        object[] results = this.Invoke("Rename_Task", new object[] {
                    _this,
                    newName});
        // The cast passes a null entry through unchanged, so callers should be ready for a null
        // reference if the response carries no value.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begins Rename_Task; the returned reference is only available from EndRename_Task.
    /// </summary>
    public System.IAsyncResult BeginRename_Task(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Rename_Task", new object[] {
                    _this,
                    newName}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke rethrows any remote fault before the cast. When it returns normally, index zero
    /// holds the deserialized returnval.
    /// </summary>
    public ManagedObjectReference EndRename_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    public void Rename_TaskAsync(ManagedObjectReference _this, string newName) {
        this.Rename_TaskAsync(_this, newName, null);
    }
    /// <summary>
    /// Same lazy-callback pattern as RenameAsync, but with its own field and handler, so results of
    /// Rename and Rename_Task never mix.
    /// </summary>
    public void Rename_TaskAsync(ManagedObjectReference _this, string newName, object userState) {
        if ((this.Rename_TaskOperationCompleted == null)) {
            this.Rename_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRename_TaskOperationCompleted);
        }
        this.InvokeAsync("Rename_Task", new object[] {
                    _this,
                    newName}, this.Rename_TaskOperationCompleted, userState);
    }
    
    private void OnRename_TaskOperationCompleted(object arg) {
        if ((this.Rename_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Because this operation returns a value, the handler builds
            // Rename_TaskCompletedEventArgs from the whole Results array instead of plain
            // AsyncCompletedEventArgs, which carries no result.
            this.Rename_TaskCompleted(this, new Rename_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Destroy(ManagedObjectReference _this) {
        // Sends only the target reference and blocks until the reply arrives; a server fault
        // becomes an exception here.
        this.Invoke("Destroy", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginDestroy(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Destroy", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndDestroy(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    public void DestroyAsync(ManagedObjectReference _this) {
        this.DestroyAsync(_this, null);
    }
    /// <summary>
    /// userState comes back in DestroyCompleted, which is how callers can match results when
    /// several Destroy calls are pending on the same shared callback.
    /// </summary>
    public void DestroyAsync(ManagedObjectReference _this, object userState) {
        if ((this.DestroyOperationCompleted == null)) {
            this.DestroyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyOperationCompleted);
        }
        this.InvokeAsync("Destroy", new object[] {
                    _this}, this.DestroyOperationCompleted, userState);
    }
    
    private void OnDestroyOperationCompleted(object arg) {
        // The completion event carries only error, cancellation and user state, since Destroy
        // returns nothing.
        if ((this.DestroyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DestroyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference Destroy_Task(ManagedObjectReference _this) {
        // The reply's returnval element is deserialized into index zero of the results array.
        object[] results = this.Invoke("Destroy_Task", new object[] {
                    _this});
        // A null entry passes through the cast unchanged, so a null reference reaches the caller
        // as it is.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginDestroy_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Destroy_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes a BeginDestroy_Task call; any failure of the remote call is thrown here, before
    /// the result is read.
    /// </summary>
    public ManagedObjectReference EndDestroy_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    public void Destroy_TaskAsync(ManagedObjectReference _this) {
        this.Destroy_TaskAsync(_this, null);
    }
    /// <summary>
    /// Reuses one stored callback for every Destroy_TaskAsync call on this instance.
    /// </summary>
    public void Destroy_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.Destroy_TaskOperationCompleted == null)) {
            this.Destroy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroy_TaskOperationCompleted);
        }
        this.InvokeAsync("Destroy_Task", new object[] {
                    _this}, this.Destroy_TaskOperationCompleted, userState);
    }
    
    private void OnDestroy_TaskOperationCompleted(object arg) {
        if ((this.Destroy_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes the Results array to Destroy_TaskCompletedEventArgs so the handler can reach
            // the returned reference.
            this.Destroy_TaskCompleted(this, new Destroy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void updateNetworkIpConfig(ManagedObjectReference _this, NetworkIpConfigInfo ipConfig) {
        // ipConfig is serialized as the second child element of the updateNetworkIpConfig wrapper,
        // after the target reference.
        this.Invoke("updateNetworkIpConfig", new object[] {
                    _this,
                    ipConfig});
    }
    
    public System.IAsyncResult BeginupdateNetworkIpConfig(ManagedObjectReference _this, NetworkIpConfigInfo ipConfig, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("updateNetworkIpConfig", new object[] {
                    _this,
                    ipConfig}, callback, asyncState);
    }
    
    /// <summary>
    /// Void completion: EndInvoke is called only so that errors surface and the call is finished.
    /// </summary>
    public void EndupdateNetworkIpConfig(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void updateNetworkIpConfigAsync(ManagedObjectReference _this, NetworkIpConfigInfo ipConfig) {
        this.updateNetworkIpConfigAsync(_this, ipConfig, null);
    }
    
    /// <summary>
    /// The callback field, the handler and the event all keep the lowercase operation name, so
    /// renaming one of them means renaming the others that refer to it.
    /// </summary>
    public void updateNetworkIpConfigAsync(ManagedObjectReference _this, NetworkIpConfigInfo ipConfig, object userState) {
        if ((this.updateNetworkIpConfigOperationCompleted == null)) {
            this.updateNetworkIpConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateNetworkIpConfigOperationCompleted);
        }
        this.InvokeAsync("updateNetworkIpConfig", new object[] {
                    _this,
                    ipConfig}, this.updateNetworkIpConfigOperationCompleted, userState);
    }
    
    private void OnupdateNetworkIpConfigOperationCompleted(object arg) {
        if ((this.updateNetworkIpConfigCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No result is returned, so the event uses plain AsyncCompletedEventArgs.
            this.updateNetworkIpConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DestroyNetwork(ManagedObjectReference _this) {
        // Sends only the target reference; the blocking call throws if the server answers with a
        // fault.
        this.Invoke("DestroyNetwork", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginDestroyNetwork(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DestroyNetwork", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndDestroyNetwork(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    public void DestroyNetworkAsync(ManagedObjectReference _this) {
        this.DestroyNetworkAsync(_this, null);
    }
    /// <summary>
    /// Follows the shared Async pattern: create the callback once, then start the call with the
    /// caller's userState.
    /// </summary>
    public void DestroyNetworkAsync(ManagedObjectReference _this, object userState) {
        if ((this.DestroyNetworkOperationCompleted == null)) {
            this.DestroyNetworkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyNetworkOperationCompleted);
        }
        this.InvokeAsync("DestroyNetwork", new object[] {
                    _this}, this.DestroyNetworkOperationCompleted, userState);
    }
    
    private void OnDestroyNetworkOperationCompleted(object arg) {
        if ((this.DestroyNetworkCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raises DestroyNetworkCompleted only when a handler is attached; otherwise the
            // outcome is dropped.
            this.DestroyNetworkCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public OvfValidateHostResult ValidateHost(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp) {
        // Array order must follow the parameter list. Moving host before ovfDescriptor would bind
        // the values to the wrong elements.
        object[] results = this.Invoke("ValidateHost", new object[] {
                    _this,
                    ovfDescriptor,
                    host,
                    vhp});
        return ((OvfValidateHostResult)(results[0]));
    }
    
    public System.IAsyncResult BeginValidateHost(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ValidateHost", new object[] {
                    _this,
                    ovfDescriptor,
                    host,
                    vhp}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any failure from BeginValidateHost, then casts index zero to the result type.
    /// </summary>
    public OvfValidateHostResult EndValidateHost(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((OvfValidateHostResult)(results[0]));
    }
    public void ValidateHostAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp) {
        this.ValidateHostAsync(_this, ovfDescriptor, host, vhp, null);
    }
    /// <summary>
    /// Starts ValidateHost without blocking; all four values and userState follow the same order as
    /// the blocking version.
    /// </summary>
    public void ValidateHostAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp, object userState) {
        if ((this.ValidateHostOperationCompleted == null)) {
            this.ValidateHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHostOperationCompleted);
        }
        this.InvokeAsync("ValidateHost", new object[] {
                    _this,
                    ovfDescriptor,
                    host,
                    vhp}, this.ValidateHostOperationCompleted, userState);
    }
    
    private void OnValidateHostOperationCompleted(object arg) {
        if ((this.ValidateHostCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // ValidateHostCompletedEventArgs gets the full Results array, so the handler can read
            // the returned OvfValidateHostResult.
            this.ValidateHostCompleted(this, new ValidateHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public OvfParseDescriptorResult ParseDescriptor(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp) {
        // Sends the target, the descriptor string and the parse parameters, then blocks until the
        // OvfParseDescriptorResult arrives.
        object[] results = this.Invoke("ParseDescriptor", new object[] {
                    _this,
                    ovfDescriptor,
                    pdp});
        return ((OvfParseDescriptorResult)(results[0]));
    }
    
    public System.IAsyncResult BeginParseDescriptor(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ParseDescriptor", new object[] {
                    _this,
                    ovfDescriptor,
                    pdp}, callback, asyncState);
    }
    
    /// <summary>
    /// The result comes from index zero of the array returned by EndInvoke, after any error has
    /// been thrown.
    /// </summary>
    public OvfParseDescriptorResult EndParseDescriptor(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((OvfParseDescriptorResult)(results[0]));
    }
    public void ParseDescriptorAsync(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp) {
        this.ParseDescriptorAsync(_this, ovfDescriptor, pdp, null);
    }
    /// <summary>
    /// Same lazy callback and userState handling as the other Async methods, with its own field so
    /// ParseDescriptor results are routed only to ParseDescriptorCompleted.
    /// </summary>
    public void ParseDescriptorAsync(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp, object userState) {
        if ((this.ParseDescriptorOperationCompleted == null)) {
            this.ParseDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnParseDescriptorOperationCompleted);
        }
        this.InvokeAsync("ParseDescriptor", new object[] {
                    _this,
                    ovfDescriptor,
                    pdp}, this.ParseDescriptorOperationCompleted, userState);
    }
    
    private void OnParseDescriptorOperationCompleted(object arg) {
        if ((this.ParseDescriptorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results through to ParseDescriptorCompletedEventArgs, which is how the parsed
            // result reaches the handler.
            this.ParseDescriptorCompleted(this, new ParseDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public OvfCreateImportSpecResult CreateImportSpec(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, string datastore, OvfCreateImportSpecParams cisp) {
        // Five values are sent in this order: the target, the descriptor text, the resourcePool
        // reference, the datastore string and the parameter object. The OvfCreateImportSpecResult
        // is read back from returnval.
        object[] results = this.Invoke("CreateImportSpec", new object[] {
                    _this,
                    ovfDescriptor,
                    resourcePool,
                    datastore,
                    cisp});
        return ((OvfCreateImportSpecResult)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous twin of CreateImportSpec with the same five values. The callback and asyncState
    /// are for the caller only and are not sent.
    /// </summary>
    public System.IAsyncResult BeginCreateImportSpec(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, string datastore, OvfCreateImportSpecParams cisp, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateImportSpec", new object[] {
                    _this,
                    ovfDescriptor,
                    resourcePool,
                    datastore,
                    cisp}, callback, asyncState);
    }
    
    public OvfCreateImportSpecResult EndCreateImportSpec(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((OvfCreateImportSpecResult)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState to the full overload.
    /// </summary>
    public void CreateImportSpecAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, string datastore, OvfCreateImportSpecParams cisp) {
        this.CreateImportSpecAsync(_this, ovfDescriptor, resourcePool, datastore, cisp, null);
    }
    
    /// <summary>
    /// userState is returned unchanged in CreateImportSpecCompleted and is never serialized into
    /// the request.
    /// </summary>
    public void CreateImportSpecAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, string datastore, OvfCreateImportSpecParams cisp, object userState) {
        if ((this.CreateImportSpecOperationCompleted == null)) {
            this.CreateImportSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateImportSpecOperationCompleted);
        }
        this.InvokeAsync("CreateImportSpec", new object[] {
                    _this,
                    ovfDescriptor,
                    resourcePool,
                    datastore,
                    cisp}, this.CreateImportSpecOperationCompleted, userState);
    }
    
    private void OnCreateImportSpecOperationCompleted(object arg) {
        if ((this.CreateImportSpecCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Builds CreateImportSpecCompletedEventArgs from Results, so the import spec result
            // can be read in the handler.
            this.CreateImportSpecCompleted(this, new CreateImportSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public OvfCreateDescriptorResult CreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) {
        // obj is a second reference sent after the target, followed by the parameter object. The
        // OvfCreateDescriptorResult comes back in returnval.
        object[] results = this.Invoke("CreateDescriptor", new object[] {
                    _this,
                    obj,
                    cdp});
        return ((OvfCreateDescriptorResult)(results[0]));
    }
    
    public System.IAsyncResult BeginCreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateDescriptor", new object[] {
                    _this,
                    obj,
                    cdp}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke throws on failure; otherwise index zero holds the deserialized result.
    /// </summary>
    public OvfCreateDescriptorResult EndCreateDescriptor(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((OvfCreateDescriptorResult)(results[0]));
    }
    public void CreateDescriptorAsync(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) {
        this.CreateDescriptorAsync(_this, obj, cdp, null);
    }
    /// <summary>
    /// Shares the single CreateDescriptorOperationCompleted callback across all pending
    /// CreateDescriptorAsync calls.
    /// </summary>
    public void CreateDescriptorAsync(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp, object userState) {
        if ((this.CreateDescriptorOperationCompleted == null)) {
            this.CreateDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDescriptorOperationCompleted);
        }
        this.InvokeAsync("CreateDescriptor", new object[] {
                    _this,
                    obj,
                    cdp}, this.CreateDescriptorOperationCompleted, userState);
    }
    
    private void OnCreateDescriptorOperationCompleted(object arg) {
        if ((this.CreateDescriptorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateDescriptorCompleted(this, new CreateDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public PerfProviderSummary QueryPerfProviderSummary(ManagedObjectReference _this, ManagedObjectReference entity) {
        // Sends the target and the entity reference, and returns the PerfProviderSummary
        // deserialized from returnval.
        object[] results = this.Invoke("QueryPerfProviderSummary", new object[] {
                    _this,
                    entity});
        return ((PerfProviderSummary)(results[0]));
    }
    
    public System.IAsyncResult BeginQueryPerfProviderSummary(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryPerfProviderSummary", new object[] {
                    _this,
                    entity}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes BeginQueryPerfProviderSummary; a fault from the server surfaces here as an
    /// exception.
    /// </summary>
    public PerfProviderSummary EndQueryPerfProviderSummary(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((PerfProviderSummary)(results[0]));
    }
    public void QueryPerfProviderSummaryAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
        this.QueryPerfProviderSummaryAsync(_this, entity, null);
    }
    /// <summary>
    /// Uses the same pattern as the other Async methods: create the callback once, then start the
    /// call with the given userState.
    /// </summary>
    public void QueryPerfProviderSummaryAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
        if ((this.QueryPerfProviderSummaryOperationCompleted == null)) {
            this.QueryPerfProviderSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfProviderSummaryOperationCompleted);
        }
        this.InvokeAsync("QueryPerfProviderSummary", new object[] {
                    _this,
                    entity}, this.QueryPerfProviderSummaryOperationCompleted, userState);
    }
    
    private void OnQueryPerfProviderSummaryOperationCompleted(object arg) {
        if ((this.QueryPerfProviderSummaryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps Results in QueryPerfProviderSummaryCompletedEventArgs so the handler can reach
            // the summary.
            this.QueryPerfProviderSummaryCompleted(this, new QueryPerfProviderSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/4.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public PerfMetricId[] QueryAvailablePerfMetric(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool beginTimeSpecified, System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool endTimeSpecified, int intervalId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool intervalIdSpecified) {
        // All eight values go in the array, including the three flags, because the array must line
        // up with the full parameter list. The serializer, not this code, is what drops the flags
        // and any unspecified values.
        object[] results = this.Invoke("QueryAvailablePerfMetric", new object[] {
                    _this,
                    entity,
                    beginTime,
                    beginTimeSpecified,
                    endTime,
                    endTimeSpecified,
                    intervalId,
                    intervalIdSpecified});
        // The flat array of PerfMetricId items is read from index zero. If that entry is null, the
        // cast yields null rather than an empty array, so callers should test for null before
        // looping.
        return ((PerfMetricId[])(results[0]));
    }
    
    /// <summary>
    /// These bool parameters carry no XmlIgnore attribute, but the base class takes serialization
    /// settings from the attributed blocking method with the same operation name. The same omission
    /// rules therefore apply to values started here.
    /// </summary>
    public System.IAsyncResult BeginQueryAvailablePerfMetric(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryAvailablePerfMetric", new object[] {
                    _this,
                    entity,
                    beginTime,
                    beginTimeSpecified,
                    endTime,
                    endTimeSpecified,
                    intervalId,
                    intervalIdSpecified}, callback, asyncState);
    }
    
    /// <summary>
    /// Any remote failure is thrown here, before the metric array is read from index zero.
    /// </summary>
    public PerfMetricId[] EndQueryAvailablePerfMetric(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((PerfMetricId[])(results[0]));
    }
    /// <summary>
    /// Forwards all eight values with a null userState to the overload that also takes userState.
    /// </summary>
    public void QueryAvailablePerfMetricAsync(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified) {
        this.QueryAvailablePerfMetricAsync(_this, entity, beginTime, beginTimeSpecified, endTime, endTimeSpecified, intervalId, intervalIdSpecified, null);
    }
}
}
